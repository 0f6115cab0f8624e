/*
 * Holds galaxies sold and prestige points, both saved and loaded by SaveLoad.
 */
using UnityEngine;

public class Prestige : MonoBehaviour
{
    public int galaxiesSold;
    public double prestigePointsEarned;
}
