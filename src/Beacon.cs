/*
 * Holds a single token count as a plain public field.
 */
using UnityEngine;

public class Beacon : MonoBehaviour
{
    public int tokens;
}
