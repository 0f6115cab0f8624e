/*
 * Shows a toggleable panel of statistics for the resource whose index is in
 * IntSelect.resourceSelectInt, refreshing it once per second while open. A button tap flips
 * between opening and closing, with a different sound for each. Opening shows the panel, sets the
 * open flag and starts a coroutine by name; that coroutine loops only while the flag is true.
 * Closing clears the flag and stops the coroutine. UpdateStart and UpdateStop control the same
 * coroutine without touching the panel or flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ResourceDetail : MonoBehaviour
{
    public Homebase homebase;
    public Planets planets;
    public UIManager uiManager;
    public Sounds sounds;
    public GameObject resourceDetailOpenButtonObject;
    public GameObject resourceDetailPanel;

    public bool resourceDetailPanelOpenBool;
    public Text[] statText;

    public Text gatheredTitleText;
    public Text resourceName;
    public Image resourceImage;
    public Text perHourText;

    public GameObject productionTile;



    /// <summary>
    /// Index last read from the selection, used for every per-resource array below.
    /// </summary>
    public int k;

    public void ResourceDetailButtonTap()
    {
        if (!resourceDetailPanelOpenBool)
        {
            ResourceDetailPanelOpen();
            sounds.Sound0();
        }

        else
        {
            ResourceDetailPanelClose();
            sounds.Sound1();
        }
    }

    public void ResourceDetailPanelOpen()
    {
        resourceDetailPanel.SetActive(true);
        resourceDetailPanelOpenBool = true;
        StartCoroutine("ResourceDetailPanelUpdateFunction");
    }

    /// <summary>
    /// Refreshes once immediately, then after each one-second wait, until the open flag is cleared.
    /// </summary>
    public IEnumerator ResourceDetailPanelUpdateFunction()

    {
        while (resourceDetailPanelOpenBool)
        {
            ResourceDetailPanelUpdate();
            yield return new WaitForSeconds(1f);
        }
    }

    public void ResourceDetailPanelUpdate()
    {

        k = IntSelect.resourceSelectInt;
        resourceName.text = homebase.resourceName[k];
        resourceImage.sprite = uiManager.resourceSpriteArray[k];

        // Index ranges pick the category: below 30 is collected, 30 to 69 smelted, 70 and up
        // crafted. For example k = 45 shows "Smelted" and hides the production tile, which only
        // collected resources show.
        if (k < 30)
        {
            gatheredTitleText.text = "Collected";
            productionTile.SetActive(true);
        }

        else if (k >= 30 && k < 70)
        {
            gatheredTitleText.text = "Smelted";
            productionTile.SetActive(false);
        }

        else
        {
            gatheredTitleText.text = "Crafted";
            productionTile.SetActive(false);
        }

            // Slots 4 and 5 are money values, so they get a "$" prefix.
            statText[0].text = Converter.Instance.GetNumberIntoString(homebase.resourceGatheredThisGalaxy[k],false,false);
            statText[1].text = Converter.Instance.GetNumberIntoString(homebase.resourceGatheredTotal[k], false, false);
            statText[2].text = Converter.Instance.GetNumberIntoString(homebase.resourceSoldThisGalaxy[k], false, false);
            statText[3].text = Converter.Instance.GetNumberIntoString(homebase.resourceSoldTotal[k], false, false);
            statText[4].text = "$"+Converter.Instance.GetNumberIntoString(homebase.resourceSoldValueThisGalaxy[k], false, false);
            statText[5].text = "$" + Converter.Instance.GetNumberIntoString(homebase.resourceSoldValueTotal[k], false, false);
            statText[6].text = Converter.Instance.GetNumberIntoString(homebase.resourceInPerSec[k], false, false);
            statText[7].text = Converter.Instance.GetNumberIntoString(homebase.resourceOutPerSec[k], false, false);
            statText[8].text = Converter.Instance.GetNumberIntoString(homebase.resourceInMinusOutPerSec[k], false, false);


    }

    public void ResourceDetailPanelClose()
    {
        resourceDetailPanel.SetActive(false);
        resourceDetailPanelOpenBool = false;
        StopCoroutine("ResourceDetailPanelUpdateFunction");
    }

    /// <summary>
    /// If the open flag is false, the loop never runs and the coroutine ends at once.
    /// </summary>
    public void UpdateStart()
    {
        StartCoroutine("ResourceDetailPanelUpdateFunction");
    }

    public void UpdateStop()
    {
        StopCoroutine("ResourceDetailPanelUpdateFunction");
    }

}
