using UnityEngine;
using UnityEngine.VFX;//エフェクト用のライブラリ

/// <summary>
/// Plays the attached Visual Effect each time Space is pressed.
/// </summary>
public class flash_play : MonoBehaviour
{
    private VisualEffect flash;

    // Start is called before the first frame update
    void Start()
    {
        flash = GetComponent<VisualEffect>();//Unity上部で、直接設定する代わりに「GetComponent<VisualEffect>()」と、書いても良い。
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space))
        {
            // The event name must match an event defined in the effect's graph, or nothing plays.
            flash.SendEvent("OnPlay");
        }
    }
}
