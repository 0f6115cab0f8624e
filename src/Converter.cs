using System;
using System.Globalization;
using UnityEngine;

public class Converter : MonoBehaviour
{
    public static Converter Instance;

    private static readonly string[] suffix = { "K", "M", "B", "T" };

    private void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Below 1,000 the number with at most two decimals (12.5); from 1,000 two decimals and K, M, B
    /// or T by size (1.50K, -2.35M). Every caller passes false for both flags, which change nothing.
    /// </summary>
    public string GetNumberIntoString(double number, bool flag1, bool flag2)
    {
        int power = 0;
        while (power < suffix.Length && Math.Abs(number) >= Math.Pow(1000, power + 1))
        {
            power++;
        }
        if (power == 0)
        {
            return number.ToString("0.##", CultureInfo.InvariantCulture);
        }
        return (number / Math.Pow(1000, power)).ToString("0.00", CultureInfo.InvariantCulture) + suffix[power - 1];
    }
}
