using UnityEngine;
using UnityEngine.Playables;

/// <summary>
/// Persistent singleton that starts the Timeline after a frame-counted delay and then accumulates
/// play time.
/// </summary>
public class GameManager : MonoBehaviour
{
    public static GameManager instance;

    public int fps = 60;

    public int wait_time = 120;

    public int DimMode;

    public GameObject Player;

    public int stage;

    public PlayableDirector playableDirector;

    public float time = 0;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
            // Kept across scene loads; a duplicate from a reloaded scene destroys itself so
            // instance stays the first one.
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
        Application.targetFrameRate = fps;
    }

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        Debug.Log(wait_time);
        // wait_time counts frames, not seconds; at 60 fps, 120 frames is about two seconds.
        if (wait_time <= 0)
        {
            time += Time.deltaTime;
        }
        else
        {
            wait_time--;
        }

        // Zero is reached once when counting down; wait_time then steps past it, so Play runs a
        // single time and time only starts on the next frame.
        if (wait_time == 0)
        {
            playableDirector.Play();
            wait_time--;
        }
    }

    void PlayTimeline()
    {
        playableDirector.Play();
    }
}
