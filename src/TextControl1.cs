/*
 * Shows or hides this Text each frame based on BattleManager and HitPlane state. When turn is set,
 * the text appears during a changing phase only for the side whose red flag equals attack_player.
 * Otherwise it works as a beat label, shown in the turn after a swap only while HitPlane's beat
 * equals its own beat. blanc hides the beat labels from beat 3 of the changing phase until beat 0
 * of the next turn.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextControl1 : MonoBehaviour
{
    [SerializeField]
    private bool turn;//攻撃開始と終了
    [SerializeField]
    private bool red;//赤黒判定
    [SerializeField]
    private int beat;//拍判定
    
    [SerializeField]
    private GameObject BattleManager;
    private BattleManager btm;

    [SerializeField]
    private GameObject HitPlane;
    private HitPlane htp;

    private bool blanc = false;//転換中の見えない時間

    // Start is called before the first frame update
    void Start()
    {
        btm = BattleManager.GetComponent<BattleManager>();
        htp = HitPlane.GetComponent<HitPlane>();
    }

    // Update is called once per frame
    void Update()
    {
        if (btm.changing == true && htp.beat == 3)
        {
            blanc = true;
        }
        // changing_assist stays true for one turn after changing ends, and that turn is the only
        // time beat labels can show.
        if (btm.changing == false && btm.changing_assist == true && htp.beat == 0)
        {
            blanc = false;
        }

        if (turn == true)
        {
            if (btm.changing == true)
            {
                if (red == btm.attack_player)
                {
                    gameObject.GetComponent<Text>().enabled = true;
                }
                else
                {
                    gameObject.GetComponent<Text>().enabled = false;
                }
            }
            else
            {
                gameObject.GetComponent<Text>().enabled = false;
            }
        }
        else
        {
            if (btm.changing == false && btm.changing_assist == true && blanc == false)
            {
                if (beat == htp.beat)
                {
                    gameObject.GetComponent<Text>().enabled = true;
                }
                else
                {
                    gameObject.GetComponent<Text>().enabled = false;
                }
            }
            else
            {
                gameObject.GetComponent<Text>().enabled = false;
            }
        }
    }
}
