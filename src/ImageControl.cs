using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the image only while changing_assist is set, i.e. during a changeover sweep and the sweep
/// after it.
/// </summary>
public class ImageControl : MonoBehaviour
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
        if (btm.changing_assist == true)
        {
            gameObject.GetComponent<Image>().enabled = true;
        }
        else
        {
            gameObject.GetComponent<Image>().enabled = false;
        }
    }
}
