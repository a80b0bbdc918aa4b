/*
 * Runs the battle's turn cycle each frame. CountTurn counts a turn whenever the HitPlane sweep
 * wraps back to its left end, flips between attack and block, and from time to time inserts a
 * one-turn changing phase that hands attack to the other player. Outside changing, the HitPlane's
 * pending lane and note go to NotesControler, which places a note during attack or deletes one
 * during block. When all_turn reaches turn_limit, the sign of point picks the result scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BattleManager : MonoBehaviour
{
    public int bpm = 120;

    public int turn_limit = 16;
    public int turn_win = 4;

    public int start_rag;
    private int all_turn;

    public bool attack_player = true;
    public bool in_attack = true;

    public int number;

    public int change_turn = 4;
    private int change_turn_to = -1;

    public int point;

    public bool changing = false;
    public bool changing_assist = false;

    private bool assist = false;

    [SerializeField]
    private GameObject HitPlane;
    private HitPlane hpl;


    [SerializeField]
    private GameObject Player1;

    [SerializeField]
    private GameObject Player2;

    [SerializeField]
    private GameObject NoteControler;
    private NotesControler nc;



    private float hpl_memory;

    private void Start()
    {
        hpl = HitPlane.GetComponent<HitPlane>();

        nc = NoteControler.GetComponent<NotesControler>();

        hpl_memory = HitPlane.transform.position.x;
    }

    private void Update()
    {
        CountTurn();

        if (changing == false)
        {
            if (in_attack)
            {
                Attack();
            }
            else
            {
                Block();
            }
        }

        CountDown();
    }

    private void Attack()
    {
        // Early input (fast true) is ignored, and resetting lane and note to -1 stops one press
        // from acting again on the next frame.
        if (hpl.fast == false && hpl.input_number >= 0 && hpl.input_note >= 0)
        {
            nc.PutNotes(hpl.input_note, hpl.input_number);

            hpl.input_number = -1;
            hpl.input_note = -1;

        }
    }

    private void Block()
    {
        if (hpl.fast == false && hpl.input_number >= 0 && hpl.input_note >= 0)
        {
            nc.DeleteNote(hpl.input_note, hpl.input_number);

            hpl.input_number = -1;
            hpl.input_note = -1;
        }
    }

    private void CountTurn()
    {
        // A drop in x means the sweep has wrapped; with move_range 16 the plane jumps from near 8
        // back to near -8.
        if (HitPlane.transform.position.x < hpl_memory)
        {
            change_turn_to++;
            all_turn++;

            Debug.Log(change_turn_to);

            in_attack = !in_attack;

            // change_turn_to starts at -1, so with change_turn 4 the first change starts on the
            // sixth turn, when the count reaches 5, and each later one starts on the fifth turn
            // after the previous change ends.
            if (changing == false && change_turn < change_turn_to)
            {
                changing = true;
                change_turn_to = 0;
                
                //攻防交替会
                
            }

            // This is set before the end check below, so changing_assist stays true for one turn
            // longer than changing, which covers the turn right after the swap.
            changing_assist = changing;

            if (changing == true && 1 <= change_turn_to)
            {
                changing = false;
                change_turn_to = 0;

                attack_player = !attack_player;

                
                
            }

            // in_attack has just been flipped, so a true value here means a block turn has just
            // ended and the notes still present are scored.
            if (in_attack)
            {
                nc.CountPoints();
            }

        }
        hpl_memory = HitPlane.transform.position.x;
    }

    private void CountDown()
    {
        if (all_turn >= turn_limit)
        {
            // CountPoints raises point while attack_player is true and lowers it otherwise, so a
            // positive total loads WinRed, a negative one WinBlue, and zero Draw.
            if (point > 0)
            {
                Debug.Log("赤の勝ち！！");
                SceneManager.LoadScene("WinRed");
            }
            else if (point < 0)
            {
                Debug.Log("青の勝ち！！");
                SceneManager.LoadScene("WinBlue");
            }
            else
            {
                Debug.Log("引き分け！！");
                SceneManager.LoadScene("Draw");
            }
        }
    }
}
