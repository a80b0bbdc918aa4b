// Stand-in for the Unity engine, not the engine itself: sound, Timeline, UI and effects render
// and play nothing; each prints what the real engine would show or play.
namespace UnityEngine
{
    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip)
        {
            Engine.Print("sound " + clip.name);
        }
    }
}

namespace UnityEngine.Playables
{
    public class PlayableDirector : Behaviour
    {
        public void Play()
        {
            Engine.Print("timeline play");
        }
    }
}

namespace UnityEngine.UI
{
    /// <summary>
    /// Prints its object's name when it is shown or hidden.
    /// </summary>
    public class Graphic : Behaviour
    {
        public override bool enabled
        {
            get { return base.enabled; }
            set
            {
                if (value != base.enabled)
                {
                    Engine.Print((value ? "show " : "hide ") + gameObject.name);
                }
                base.enabled = value;
            }
        }
    }

    public class Image : Graphic
    {
    }

    public class Text : Graphic
    {
    }
}

namespace UnityEngine.VFX
{
    public class VisualEffect : Behaviour
    {
        public void SendEvent(string eventName)
        {
            Engine.Print("vfx " + eventName);
        }
    }
}
