/*
 * Holds a resource-number table that Scene.Wire sizes 4 by 4.
 */
using UnityEngine;

public class Projects : MonoBehaviour
{
    public int[,] resourceNumber;
}
