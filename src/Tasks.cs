/*
 * Holds completion flags, six entries as Scene.Wire makes them.
 */
using UnityEngine;

public class Tasks : MonoBehaviour
{
    public bool[] taskComplete;
}
