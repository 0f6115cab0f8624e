/*
 * Holds recipe data: two int arrays and a table, all sized by Scene.Wire.
 */
using UnityEngine;

public class Smelting : MonoBehaviour
{
    public int[] product;
    public int[] recipeNumber;
    public int[,] ingredient;
}
