using UnityEngine;

public class Achievements : MonoBehaviour
{
    // Progress read from the cloud save by SaveLoad.CloudLoadInfo, compared with the game's own.
    public int cloudGalaxiesSold;
    public double cloudCredits;
    public double cloudOresSoldValueTotal;
    public double cloudAlloysSoldValueTotal;
    public double cloudItemsSoldValueTotal;
}
