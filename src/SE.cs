/*
 * Plays a direction sound for each arrow key or WASD key pressed this frame. An arrow key and its
 * letter key share a clip, so pressing both in the same frame plays that clip twice.
 */
using UnityEngine;

public class SE : MonoBehaviour
{
    private AudioSource audioSource;
    [SerializeField]
    private AudioClip up;
    [SerializeField]
    private AudioClip down;
    [SerializeField]
    private AudioClip left;
    [SerializeField]
    private AudioClip right;
    
    // Start is called before the first frame update
    void Start()
    {
        // The AudioSource must be on this same object, and PlayOneShot lets the clips overlap.
        audioSource = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.UpArrow))
        {
            audioSource.PlayOneShot(up);
        }

        if (Input.GetKeyDown(KeyCode.DownArrow))
        {
            audioSource.PlayOneShot(down);
        }

        if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
            audioSource.PlayOneShot(left);
        }

        if (Input.GetKeyDown(KeyCode.RightArrow))
        {
            audioSource.PlayOneShot(right);
        }
        
        // The letter keys repeat the arrow mapping, with W as up, S as down, A as left and D as
        // right, the same pairs HitPlane reads as directions.
        if (Input.GetKeyDown(KeyCode.W))
        {
            audioSource.PlayOneShot(up);
        }

        if (Input.GetKeyDown(KeyCode.S))
        {
            audioSource.PlayOneShot(down);
        }

        if (Input.GetKeyDown(KeyCode.A))
        {
            audioSource.PlayOneShot(left);
        }

        if (Input.GetKeyDown(KeyCode.D))
        {
            audioSource.PlayOneShot(right);
        }
    }
}
