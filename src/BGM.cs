/*
 * Keeps only the first loaded copy alive across scene loads; any later copy destroys itself in
 * Awake.
 */
using UnityEngine;

public class BGM : MonoBehaviour
{
    static bool isLoad = false;

    void Awake()
    {
        if (isLoad == true){
            Destroy(gameObject);
            return;
        }

        isLoad = true;
        DontDestroyOnLoad(gameObject);
    }
}
