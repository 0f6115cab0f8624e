/*
 * Holds per-planet state; Scene.Wire sizes arrays by PlanetCount and the resource table
 * PlanetCount by TableSize.
 */
using UnityEngine;

public class Planets : MonoBehaviour
{
    public bool[] planetUnlocked;
    public bool[] planetSpeedPastMax;
    public int bestPlanetUnlocked;
    public float[] tripPercentComplete;
    public int[,] planetResource;
    public int[] planetResourcePriority1;
}
