/*
 * Loads the scene named in nextScene whenever OnClickButton is invoked.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ButtonClick : MonoBehaviour
{
    [SerializeField]
    private string nextScene;

    public void OnClickButton()//ボタンを押しシーン移動
    {
        SceneManager.LoadScene(nextScene);
    }
}
