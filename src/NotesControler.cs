/*
 * Places and removes note objects. BattleManager calls PutNotes during attack to create a child
 * note for the pressed direction at its lane, and calls DeleteNote during block to remove every
 * matching Note with a sound and an effect. When a new attack turn begins, CountPoints adds or
 * subtracts the number of all remaining notes to point and then destroys them. Update slides this
 * container opposite to the plane during attack and centres it during block.
 */
using UnityEngine;

public class NotesControler : MonoBehaviour
{
    private AudioSource audioSource;
    [SerializeField]
    private AudioClip destroy;

    [SerializeField]
    private GameObject effectPrefab;

    //BattleManager
    [SerializeField]
    private GameObject BattleManager;
    private BattleManager btm;

    //HitPlane
    [SerializeField]
    private GameObject HitPlane;

    public GameObject NoteUp;
    public GameObject NoteRight;
    public GameObject NoteDown;
    public GameObject NoteLeft;

    GameObject[] tagObjects;

    // Start is called before the first frame update
    void Start()
    {
        btm = BattleManager.GetComponent<BattleManager>();
        audioSource = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        Vector3 pos = transform.localPosition;
        
        if (btm.in_attack)
        {
            // This mirrors the plane: with the plane at x -8 the container sits at 16, and with
            // the plane at x 8 it sits at 0.
            pos.x = -HitPlane.transform.position.x + 8;
            transform.localPosition = pos;
        }
        else
        {
            pos.x = 0;
            transform.localPosition = pos;
        }
    }

    public void PutNotes(int input_note, int input_number)//選ばれたノーツをインスタンス化する処理
    {
        GameObject obj;

        Vector3 lp = transform.localPosition;

        if (input_note == 0)
        {
            obj = Instantiate(NoteUp);
        }
        else if (input_note == 1)
        {
            obj = Instantiate(NoteRight);
        }
        else if (input_note == 2)
        {
            obj = Instantiate(NoteDown);
        }
        else
        {
            obj = Instantiate(NoteLeft);
        }
        obj.transform.parent = transform;

        // Lane n is placed at x = 2n - 7, so lane 0 sits at -7 and lane 4 at 1.
        lp.x = input_number * 2 - 7;
        obj.transform.localPosition = lp;

        obj.transform.eulerAngles = new Vector3(0, 0, 0);

        obj.GetComponent<NoteData>().number = input_number;
    }

    public void CountPoints()//ノーツを削除し、スコアを加点する処理
    {
        tagObjects = GameObject.FindGameObjectsWithTag("Note");

        // The sign records who attacked: each remaining note raises point when attack_player is
        // true and lowers it otherwise.
        if (btm.attack_player)
        {
            btm.point += tagObjects.Length;
        }
        else
        {
            btm.point -= tagObjects.Length;
        }

        foreach (GameObject tagObject in tagObjects)
        {
            Destroy(tagObject);
        }
    }

    public void DeleteNote(int input_note, int input_number)//ノーツを削除する処理
    {
        tagObjects = GameObject.FindGameObjectsWithTag("Note");

        foreach (GameObject tagObject in tagObjects)
        {
            int NoteNumber = tagObject.GetComponent<NoteData>().number;
            int NoteVector = tagObject.GetComponent<NoteData>().vector;
            // Every match is removed, and each one plays the sound and spawns its own effect.
            if (NoteNumber == input_number && NoteVector == input_note)
            {
                //効果音を鳴らす
                audioSource.PlayOneShot(destroy);

                Vector3 position = tagObject.transform.position;

                Instantiate(effectPrefab, position, Quaternion.identity);

                Destroy(tagObject); 
            }
        }
    }
}
