/*
 * Loads the scene named in nextScene on any frame in which Return or the left mouse button is
 * held.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ChangeScene : MonoBehaviour
{
    [SerializeField]
    private string nextScene;
    
    void Update()
    {
        if (Input.GetKey(KeyCode.Return) || Input.GetMouseButton(0))
        {
            SceneManager.LoadScene (nextScene);
        }
    }
}
