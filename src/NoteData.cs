/*
 * Holds a note's lane and direction, which are compared with HitPlane input when notes are
 * deleted.
 */
using UnityEngine;

public class NoteData : MonoBehaviour
{
    public int number;
    public int vector;
}
