using UnityEngine;

public class Market : MonoBehaviour
{
    // Column 0 is the current market resource, column 1 the upcoming one.
    public int[,] marketResourceInt;
}
