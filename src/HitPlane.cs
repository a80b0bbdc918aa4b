/*
 * Sweeps the plane across the lanes in a loop timed by GameManager's clock and records input for
 * BattleManager. Entering a Judge trigger sets input_number; while inside it, the first direction
 * key sets input_note; leaving the trigger clears both. OnTriggerStay also sets fast while the
 * plane has not yet reached the judge's centre, and it updates beat at judges 0, 2, 4 and 6.
 */
using UnityEngine;

public class HitPlane : MonoBehaviour
{
    [SerializeField]
    private GameObject BattleManager;
    private BattleManager btm;

    [SerializeField]
    private GameObject NotesControler;
    private NotesControler nc;

    private float move_time;
    public int move_range = 16;

    private bool can_put_note;
 
    public int input_number = -1;//入力したレーン
    public int input_note = -1;//入力したノーツ

    public bool fast;

    private bool metronome_test;

    public int beat;

    // Start is called before the first frame update
    void Start()
    {
        btm = BattleManager.GetComponent<BattleManager>();
        // One sweep lasts 240/bpm seconds, which is four beats; at bpm 120 that is 2 seconds.
        move_time = 240f / btm.bpm;
        nc = this.NotesControler.GetComponent<NotesControler>();
        
    }

    // Update is called once per frame
    void Update()
    {
        // The plane stays still until GameManager's time has begun counting.
        if (GameManager.instance.time != 0)
        {
            Vector3 pos = transform.position;
            // The fraction of the current sweep is scaled to move_range and centred on zero; at
            // move_time 2 and time 3, the fraction is 0.5, so x = 0.5*16 - 8 = 0.
            pos.x = (GameManager.instance.time / move_time) % 1 * move_range - (move_range / 2);

            transform.position = pos;

            if (can_put_note == true)
            {
                InputKeys();
            }
        }
    }

    private void OnTriggerEnter(Collider other)//当たったとき(入力判定)の処理
    {
        if (other.CompareTag("Judge"))
        {
            input_number = other.gameObject.GetComponent<JudgeNotes>().number;
            can_put_note = true;
        }
    }

    private void OnTriggerStay(Collider other)//当たった状態を保つ処理
    {
        if (other.CompareTag("Judge"))
        {
            // fast is true while the plane is still left of the judge's centre, which marks the
            // hit as early.
            if (other.gameObject.transform.position.x > transform.position.x)
            {
                fast = true;
            }
            else
            {
                fast = false;
            }
            
            // metronome_test holds the previous frame's fast, so a beat is set only on the frame
            // where fast turns from true to false, which is once for each crossing of the judge's
            // centre.
            if (other.GetComponent<JudgeNotes>().number == 0 && fast == false && metronome_test == true)
            {
                Debug.Log("１拍目！");
                beat = 0;
            }
            
            if (other.GetComponent<JudgeNotes>().number == 2 && fast == false && metronome_test == true)
            {
                Debug.Log("２拍目！");
                beat = 1;
            }
            
            if (other.GetComponent<JudgeNotes>().number == 4 && fast == false && metronome_test == true)
            {
                Debug.Log("３拍目！");
                beat = 2;
            }
            
            if (other.GetComponent<JudgeNotes>().number == 6 && fast == false && metronome_test == true)
            {
                Debug.Log("４拍目！");
                beat = 3;
            }

            metronome_test = fast;
        }
    }

    private void OnTriggerExit(Collider other)//入力判定から出たときの処理
    {
        if (other.CompareTag("Judge"))
        {
            input_number = -1;
            input_note = -1;
            can_put_note = false;
        }
    }

    private void InputKeys()//入力可能状態のキー入力を読み取る処理
    {
        if (Input.GetKeyDown(KeyCode.UpArrow) || Input.GetKeyDown(KeyCode.W))
        {
            input_note = 0;
            // Clearing can_put_note keeps the first key pressed in a lane, and later presses are
            // ignored until the next Judge trigger is entered.
            can_put_note = false;
        }
        if (Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKeyDown(KeyCode.D))
        {
            input_note = 1;
            can_put_note = false;
        }
        if (Input.GetKeyDown(KeyCode.DownArrow) || Input.GetKeyDown(KeyCode.S))
        {
            input_note = 2;
            can_put_note = false;
        }
        if (Input.GetKeyDown(KeyCode.LeftArrow) || Input.GetKeyDown(KeyCode.A))
        {
            input_note = 3;
            can_put_note = false;
        }
    }
}
