using UnityEngine;

/// <summary>
/// Turns the object 180 degrees about Y while red attacks, and back to 0 otherwise.
/// </summary>
public class Notes_turn : MonoBehaviour
{
    [SerializeField]
    private GameObject BattleManager;
    private BattleManager btm;

    // Start is called before the first frame update
    void Start()
    {
        btm = BattleManager.GetComponent<BattleManager>();
    }

    // Update is called once per frame
    void Update()
    {
        if (btm.attack_player == true)
        {
            transform.eulerAngles = new Vector3(0, 180, 0);
            
        }
        else
        {
            transform.eulerAngles = new Vector3(0, 0, 0);
            
        }
    }
}
