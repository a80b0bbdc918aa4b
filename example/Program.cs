// The example: it does the engine's part for the scripts in src/ on the stand-in engine. It
// builds each scene in code, reads the input script from standard input (lines "FRAME KEY...",
// the keys held during that frame only) and runs frames 0 up to the last frame named.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.UI;
using UnityEngine.VFX;

public static class Program
{
    // The result screen's button, which the engine's UI clicks with the left mouse button.
    private static ButtonClick button;

    public static int Main()
    {
        Dictionary<int, List<KeyCode>> input = new Dictionary<int, List<KeyCode>>();
        // Starts below 0 so that with no input lines the frame loop runs no frames, though the
        // title scene is still loaded and printed.
        int last = -1;
        int lineNumber = 0;
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            lineNumber++;
            // Runs of spaces give no empty words, so a blank or all-space line has no words and is
            // skipped below.
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                continue;
            }
            // A frame must be a non-negative whole number; any bad line stops the run with exit
            // code 1 before any scene is loaded, and lines may come in any order.
            if (!int.TryParse(words[0], out int frame) || frame < 0)
            {
                Console.Error.WriteLine("line " + lineNumber + ": not a frame number: " + line);
                return 1;
            }
            List<KeyCode> keys = new List<KeyCode>();
            for (int i = 1; i < words.Length; i++)
            {
                // The round trip through ToString turns away a key given as a number, such as 3,
                // which Enum.TryParse alone would take as DownArrow.
                if (!Enum.TryParse(words[i], out KeyCode key) || key.ToString() != words[i])
                {
                    Console.Error.WriteLine("line " + lineNumber + ": not a key: " + words[i]);
                    return 1;
                }
                keys.Add(key);
            }
            // A second line for the same frame adds its keys to the first, so "3 A" and "3 D" hold
            // both keys on frame 3; a key named twice is listed twice, which the engine's key set
            // folds into one.
            if (!input.TryAdd(frame, keys))
            {
                input[frame].AddRange(keys);
            }
            last = Math.Max(last, frame);
        }

        // The builder must be set before the first Load, which calls it after clearing the old
        // objects; every later scene load goes through it too.
        Engine.sceneBuilder = Build;
        Engine.Load("Title");
        // Frames run from 0 to the last one named, inclusive; with lines for frames 2 and 5 six
        // frames run, and 0, 1, 3 and 4 have no key held.
        for (int frame = 0; frame <= last; frame++)
        {
            List<KeyCode> keys = input.GetValueOrDefault(frame, new List<KeyCode>());
            // Build clears the button on every load, so only a result screen's button gets
            // clicked, and the click comes before the frame's Start and Update calls; Mouse0 is
            // still passed on as a held key.
            if (keys.Contains(KeyCode.Mouse0) && button != null)
            {
                button.OnClickButton();
            }
            Engine.RunFrame(keys);
        }
        return 0;
    }

    /// <summary>
    /// Called by Engine.Load once the old scene's objects are gone; a name other than Title or
    /// Battle, such as WinRed, WinBlue or Draw, builds the result screen.
    /// </summary>
    private static void Build(string scene)
    {
        button = null;
        if (scene == "Title")
        {
            new GameObject("BGM").AddComponent<BGM>();
            // The title's scene changer is told to load Battle next, set by field name as the
            // inspector would.
            Set(new GameObject("ChangeScene").AddComponent<ChangeScene>(), "nextScene", "Battle");
        }
        else if (scene == "Battle")
        {
            BuildBattle();
        }
        else
        {
            button = new GameObject("Button").AddComponent<ButtonClick>();
            Set(button, "nextScene", "Title");
        }
    }

    private static void BuildBattle()
    {
        GameObject gameManager = new GameObject("GameManager");
        // The director sits on the same object and is handed to the manager through its public
        // field.
        gameManager.AddComponent<GameManager>().playableDirector = gameManager.AddComponent<PlayableDirector>();

        GameObject battleManager = new GameObject("BattleManager");
        BattleManager btm = battleManager.AddComponent<BattleManager>();

        // The hit plane is a thin box at x -8, left of the first slot at -7; their boxes do not
        // touch, since the gap of 1 doubled is 2, more than the summed widths 1.1.
        GameObject hitPlane = Body("HitPlane", -8, 0.1f);
        HitPlane hpl = hitPlane.AddComponent<HitPlane>();

        for (int k = 0; k < 8; k++)
        {
            // Slots sit at x = 2k - 7, from -7 for k 0 to 7 for k 7, each one wide; neighbours are
            // 2 apart, and 2 doubled is 4, not under 1 + 1, so no two slots touch.
            GameObject slot = Body("Judge" + k, 2 * k - 7, 1);
            slot.tag = "Judge";
            slot.AddComponent<JudgeNotes>().number = k;
        }

        GameObject notesControler = new GameObject("NotesControler");
        notesControler.AddComponent<AudioSource>();
        NotesControler nc = notesControler.AddComponent<NotesControler>();
        // Made as a prefab: it stays out of the scene, gets no Awake or Start, and only its clones
        // join the scene.
        GameObject effect = new GameObject("Effect", true);
        effect.AddComponent<FlashDestroy>();
        Set(nc, "destroy", Clip("destroy"));
        Set(nc, "effectPrefab", effect);
        // Four note prefabs, tagged Note, with vector 0 to 3 in the order up, right, down, left.
        nc.NoteUp = Note("NoteUp", 0);
        nc.NoteRight = Note("NoteRight", 1);
        nc.NoteDown = Note("NoteDown", 2);
        nc.NoteLeft = Note("NoteLeft", 3);
        Notes_turn turn = notesControler.AddComponent<Notes_turn>();

        // A thin box far to the right at x 100, clear of the slots and the hit plane.
        GameObject notesBreaker = Body("NotesBreaker", 100, 0.1f);
        NotesBreaker breaker = notesBreaker.AddComponent<NotesBreaker>();

        GameObject se = new GameObject("SE");
        se.AddComponent<AudioSource>();
        SE sounds = se.AddComponent<SE>();
        foreach (string direction in new[] { "up", "down", "left", "right" })
        {
            // The SE fields named up, down, left and right each get a clip of the same name, which
            // is what the printed sound lines show.
            Set(sounds, direction, Clip(direction));
        }

        GameObject flash = new GameObject("Flash");
        flash.AddComponent<VisualEffect>();
        flash.AddComponent<flash_play>();

        GameObject image = new GameObject("Image");
        image.AddComponent<Image>();
        ImageControl imageControl = image.AddComponent<ImageControl>();

        // Scripts are wired to the managers by field name; each list says which scripts hold that
        // field.
        foreach (object script in new object[] { nc, turn, breaker, imageControl })
        {
            Set(script, "BattleManager", battleManager);
        }
        foreach (object script in new object[] { btm, nc, breaker })
        {
            Set(script, "HitPlane", hitPlane);
        }
        Set(btm, "NoteControler", notesControler);
        Set(hpl, "BattleManager", battleManager);
        Set(hpl, "NotesControler", notesControler);

        // Two banners with turn set, red on TextRed only, then four countdown texts Count0 to
        // Count3 with turn off and beat 0 to 3.
        Text("TextRed", true, true, 0, battleManager, hitPlane);
        Text("TextBlue", true, false, 0, battleManager, hitPlane);
        for (int beat = 0; beat < 4; beat++)
        {
            Text("Count" + beat, false, false, beat, battleManager, hitPlane);
        }
    }

    // A scene object at x with a box collider of that width.
    private static GameObject Body(string name, float x, float width)
    {
        GameObject obj = new GameObject(name);
        obj.transform.position = new Vector3(x, 0, 0);
        // The box is width by 1 by 1 around the position, so width sets only the x extent used for
        // overlap.
        obj.AddComponent<Collider>().size = new Vector3(width, 1, 1);
        return obj;
    }

    private static GameObject Note(string name, int vector)
    {
        GameObject note = new GameObject(name, true);
        note.tag = "Note";
        note.AddComponent<Collider>();
        note.AddComponent<NoteData>().vector = vector;
        return note;
    }

    private static AudioClip Clip(string name)
    {
        // Only the name is set; it is what the printed sound line shows.
        AudioClip clip = new AudioClip();
        clip.name = name;
        return clip;
    }

    private static void Text(string name, bool turn, bool red, int beat, GameObject battleManager, GameObject hitPlane)
    {
        GameObject obj = new GameObject(name);
        obj.AddComponent<Text>();
        TextControl1 text = obj.AddComponent<TextControl1>();
        Set(text, "turn", turn);
        Set(text, "red", red);
        Set(text, "beat", beat);
        Set(text, "BattleManager", battleManager);
        Set(text, "HitPlane", hitPlane);
    }

    // Sets an inspector field, private [SerializeField] ones too, as the engine's inspector does.
    private static void Set(object script, string field, object value)
    {
        // Public and non-public instance fields of the script's type are searched; private fields
        // declared on a base class are not found.
        BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        // A field name that does not exist makes GetField return null and this call throw,
        // stopping the build.
        script.GetType().GetField(field, flags).SetValue(script, value);
    }
}
