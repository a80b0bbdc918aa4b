/*
 * Tags a judge trigger with the lane number that HitPlane reads on contact.
 */
using UnityEngine;

public class JudgeNotes : MonoBehaviour
{
    public int number;
    public bool front = true;
}
