/*
 * Holds free boost counts; Scene.Wire gives the array three entries.
 */
using UnityEngine;

public class Boosts : MonoBehaviour
{
    public int[] freeBoostsRemaining;
}
