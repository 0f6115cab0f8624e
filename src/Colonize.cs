/*
 * Holds an ingredient table, which Scene.Wire sizes 4 by 4.
 */
using UnityEngine;

public class Colonize : MonoBehaviour
{
    public int[,] ingredient;
}
