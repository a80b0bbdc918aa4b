/*
 * During block turns this object follows the HitPlane's x position and destroys the collider of a
 * touched Note whose lane and direction match HitPlane's pending input. During attack turns it is
 * moved out to x 100.
 */
using UnityEngine;

public class NotesBreaker : MonoBehaviour
{
    [SerializeField]
    private GameObject HitPlane;
    private HitPlane hpl;

    [SerializeField]
    private GameObject BattleManager;
    private BattleManager btm;

    // Start is called before the first frame update
    void Start()
    {
        hpl = HitPlane.GetComponent<HitPlane>();
        btm = BattleManager.GetComponent<BattleManager>();
    }

    // Update is called once per frame
    void Update()
    {
        Vector3 pos = transform.localPosition;
        
        if (btm.in_attack == false)
        {
            pos.x = HitPlane.transform.position.x;
            transform.localPosition = pos;
        }
        else
        {
            pos.x = 100;
            transform.localPosition = pos;
        }
    }

    private void OnTriggerStay(Collider other)//指定のノーツを動かす
    {
        if(btm.in_attack == false)
        {
            if (other.CompareTag("Note"))
            {
                // Only non-early hits can remove a note, and both the lane and the direction must
                // match.
                if (hpl.fast == false)
                {
                    NoteData nd = other.GetComponent<NoteData>();

                    if (hpl.input_number == nd.number && hpl.input_note == nd.vector)
                    {
                        Destroy(other);
                    }
                }
            }
        }
        
    }
}
