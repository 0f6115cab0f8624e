/*
 * Holds two bonus tables, each sized 4 by 4 by Scene.Wire.
 */
using UnityEngine;

public class Rovers : MonoBehaviour
{
    public int[,] roverBonusInt;
    public int[,] roverMissionBonusInt;
}
