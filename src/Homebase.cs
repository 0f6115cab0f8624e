using UnityEngine;

public class Homebase : MonoBehaviour
{
    public double cash;
    public double darkMatter;
    // The ad-free purchase; it is bought outside these scripts, and nothing here sets it.
    public bool disableAdsUnlockedBool;

    public double oresSoldValueTotal;
    public double alloysSoldValueTotal;
    public double itemsSoldValueTotal;

    public string[] resourceName;
    public double[] resourceGatheredThisGalaxy;
    public double[] resourceGatheredTotal;
    public double[] resourceSoldThisGalaxy;
    public double[] resourceSoldTotal;
    public double[] resourceSoldValueThisGalaxy;
    public double[] resourceSoldValueTotal;
    public double[] resourceInPerSec;
    public double[] resourceOutPerSec;
    public double[] resourceInMinusOutPerSec;
    public bool[] resourceAutoSellBool;

    // Called by TapAndHold after a long press: toggles auto-sell of the pressed resource.
    public void ResourceAutoSellChange()
    {
        resourceAutoSellBool[IntSelect.resourceSelectLongHoldInt] = !resourceAutoSellBool[IntSelect.resourceSelectLongHoldInt];
    }
}
