using UnityEngine;

/// <summary>
/// Removes its own GameObject one second after it is created, so spawned effects clean themselves
/// up.
/// </summary>
public class FlashDestroy : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        Destroy(this.gameObject, 1.0f); //この機能がついているオブジェクトが生成されてから1秒後に消滅
    }
}
