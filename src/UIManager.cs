/*
 * Holds UI references; DarkMatterUpdate shows homebase.darkMatter in darkMatterText, formatted by
 * Converter.Instance, e.g. 1500 as 1.50K.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIManager : MonoBehaviour
{
    public Homebase homebase;
    public Text darkMatterText;

    public GameObject dailyGiftButtonObject;
    public GameObject[] dailyGiftCover;
    public Button dailyGiftClaimButton;

    public Sprite[] resourceSpriteArray;
    public bool smeltSpecificPanelOpenBool;

    public void DarkMatterUpdate()
    {
        darkMatterText.text = Converter.Instance.GetNumberIntoString(homebase.darkMatter, false, false);
    }
}
