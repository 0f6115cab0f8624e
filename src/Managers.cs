/*
 * Holds free-manager counts, one entry from Scene.Wire, and a hired total.
 */
using UnityEngine;

public class Managers : MonoBehaviour
{
    public int[] freeManagers;
    public int managersHiredTotal;
}
