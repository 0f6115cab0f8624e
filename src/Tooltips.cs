/*
 * Shows a short text tooltip beside the pointer for several panels. Each public handler first
 * calls CloseToolTip, then builds a display string, usually by indexing homebase.resourceName
 * through another component's arrays with the static IntSelect selections. It then sets pixel
 * offsets and starts TooltipFunction by name. That coroutine reads the shared string and offset
 * fields straight away, shows the tooltip and hides it three seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Tooltips : MonoBehaviour {
 	public Homebase homebase;
	public Planets planets;
	public Smelting smelting;
	public Crafting crafting;
	public UIManager uiManager;
	public Projects projects;
	public Rovers rovers;
	public Colonize colonize;
	public Market market;
	public GameObject toolTip;
	public Text toolTipText;
	/// <summary>
	/// Shared with TooltipFunction: each handler writes it before starting the coroutine. A handler
	/// that matches no case leaves the previous text in place.
	/// </summary>
	public string toolTipString;
	public Vector2 tapLocation;
	public RectTransform tooltipLocation;
	/// <summary>
	/// Pixel offset added to the pointer position. Handlers use (-60, 0) or (-100, 0) to place the
	/// tooltip left of the pointer and (0, 30) to place it above, since mouse y grows upward.
	/// </summary>
	public float xOffset;
	public float yOffset;

	public void PlanetPanelResourceTooltip () {
		// Stopping first keeps an older three-second timer from hiding this new tooltip early.
		CloseToolTip ();  
		// The planet's resource slot gives a resource index, which then selects the display name.
		toolTipString = homebase.resourceName [planets.planetResource [IntSelect.planetSelectInt, IntSelect.tooltipSelectInt]];
		xOffset = -60;
		yOffset = 00;
		StartCoroutine ("TooltipFunction");
	}

	public void SmeltPanelResourceTooltip () {
		CloseToolTip ();  
		// The same slots serve smelting and crafting, and the open-panel flag picks which recipe
		// tables to read. Slot 3 is the product and lower slots are ingredients. Example:
		// tooltipSmelterInt 1 with recipeNumber[1] = 4 and slot 0 reads ingredient[4, 0], then
		// that resource's name.
		if (uiManager.smeltSpecificPanelOpenBool == true) {
			if (IntSelect.tooltipSelectInt == 3) {
				toolTipString = homebase.resourceName [smelting.product [smelting.recipeNumber [IntSelect.tooltipSmelterInt]]];
			} else {
				toolTipString = homebase.resourceName [smelting.ingredient [smelting.recipeNumber [IntSelect.tooltipSmelterInt], IntSelect.tooltipSelectInt]];
			}
		} else {
			if (IntSelect.tooltipSelectInt == 3) {
				toolTipString = homebase.resourceName [crafting.product [crafting.recipeNumber [IntSelect.tooltipSmelterInt]]];
			} else {
				toolTipString = homebase.resourceName [crafting.ingredient [crafting.recipeNumber [IntSelect.tooltipSmelterInt], IntSelect.tooltipSelectInt]];
			}
		}
		xOffset = 00;
		yOffset = 30;
		StartCoroutine ("TooltipFunction");
	}

	public void ProjectPanelResourceTooltip () {
		CloseToolTip ();  
		toolTipString = homebase.resourceName [projects.resourceNumber [IntSelect.projectSelectInt, IntSelect.tooltipSelectInt]];
		xOffset = 00;
		yOffset = 30;
		StartCoroutine ("TooltipFunction");
	}

	public void RoverPanelResourceTooltip () {
		CloseToolTip ();  
		// Bonus codes map to names by range: 0–2 Dark Matter, 3–5 Planet Boost, 6–8 Cash Windfall,
		// 9–11 Time Warp, 12 and 13 the school managers, 14–16 Production Boost. A code of 7 shows
		// Cash Windfall. Negative codes also take the first branch, and 17 or above sets nothing.
		if (rovers.roverBonusInt [0, IntSelect.tooltipSelectInt] < 3) {
			toolTipString = "Dark Matter";
		} else if (rovers.roverBonusInt [0, IntSelect.tooltipSelectInt] >= 3 && rovers.roverBonusInt [0, IntSelect.tooltipSelectInt] < 6) {
			toolTipString = "Planet Boost";
		} else if (rovers.roverBonusInt [0, IntSelect.tooltipSelectInt] >= 6 && rovers.roverBonusInt [0, IntSelect.tooltipSelectInt] < 9) {
			toolTipString = "Cash Windfall";
		} else if (rovers.roverBonusInt [0, IntSelect.tooltipSelectInt] >= 9 && rovers.roverBonusInt [0, IntSelect.tooltipSelectInt] < 12) {
			toolTipString = "Time Warp";
		} else if (rovers.roverBonusInt [0, IntSelect.tooltipSelectInt] == 12) {
			toolTipString = "Public School Manager";
		} else if (rovers.roverBonusInt [0, IntSelect.tooltipSelectInt] == 13) {
			toolTipString = "Private School Manager";
		} else if (rovers.roverBonusInt [0, IntSelect.tooltipSelectInt] >= 14 && rovers.roverBonusInt [0, IntSelect.tooltipSelectInt] < 17) {
			toolTipString = "Production Boost";
		}
		xOffset = 00;
		yOffset = 30;
		StartCoroutine ("TooltipFunction");
	}

	public void RoverMissionPanelTooltip () {
		CloseToolTip ();  
		// Uses the same code ranges as RoverPanelResourceTooltip, but reads mission row
		// tooltipSmelterInt instead of row 0.
		if (rovers.roverMissionBonusInt [IntSelect.tooltipSmelterInt, IntSelect.tooltipSelectInt] < 3) {
			toolTipString = "Dark Matter";
		} else if (rovers.roverMissionBonusInt [IntSelect.tooltipSmelterInt, IntSelect.tooltipSelectInt] >= 3 && rovers.roverMissionBonusInt [IntSelect.tooltipSmelterInt, IntSelect.tooltipSelectInt] < 6) {
			toolTipString = "Planet Boost";
		} else if (rovers.roverMissionBonusInt [IntSelect.tooltipSmelterInt, IntSelect.tooltipSelectInt] >= 6 && rovers.roverMissionBonusInt [IntSelect.tooltipSmelterInt, IntSelect.tooltipSelectInt] < 9) {
			toolTipString = "Cash Windfall";
		} else if (rovers.roverMissionBonusInt [IntSelect.tooltipSmelterInt, IntSelect.tooltipSelectInt] >= 9 && rovers.roverMissionBonusInt [IntSelect.tooltipSmelterInt, IntSelect.tooltipSelectInt] < 12) {
			toolTipString = "Time Warp";
		} else if (rovers.roverMissionBonusInt [IntSelect.tooltipSmelterInt, IntSelect.tooltipSelectInt] == 12) {
			toolTipString = "Public School Manager";
		} else if (rovers.roverMissionBonusInt [IntSelect.tooltipSmelterInt, IntSelect.tooltipSelectInt] == 13) {
			toolTipString = "Private School Manager";
		} else if (rovers.roverMissionBonusInt [IntSelect.tooltipSmelterInt, IntSelect.tooltipSelectInt] >= 14 && rovers.roverMissionBonusInt [IntSelect.tooltipSmelterInt, IntSelect.tooltipSelectInt] < 17) {
			toolTipString = "Production Boost";
		}
		xOffset = 00;
		yOffset = 30;
		StartCoroutine ("TooltipFunction");
	}

	public void ColonizeToolTip () {
		CloseToolTip ();  
		toolTipString = homebase.resourceName [colonize.ingredient [IntSelect.planetSelectInt, IntSelect.tooltipSelectInt]];
		xOffset = 00;
		yOffset = 30;
		StartCoroutine ("TooltipFunction");
	}

	public void AdMiningBoostToolTip () {
		CloseToolTip ();  
		toolTipString = "x1.2 Mine Boost";
		xOffset = -100;
		yOffset = 0;
		StartCoroutine ("TooltipFunction");
	}

	public void DailyGiftTooltip () {
		CloseToolTip ();  
		// Fixed mapping by gift slot: slots 0, 2, 4 and 6 show Dark Matter, and slots outside 0–6
		// keep the previous text.
		if (IntSelect.tooltipSelectInt == 0) {
			toolTipString = "Dark Matter";
		} else if (IntSelect.tooltipSelectInt == 1) {
			toolTipString = "Planet Boost";
		} else if (IntSelect.tooltipSelectInt == 2) {
			toolTipString = "Dark Matter";
		} else if (IntSelect.tooltipSelectInt == 3) {
			toolTipString = "Public School Manager";
		} else if (IntSelect.tooltipSelectInt == 4) {
			toolTipString = "Dark Matter";
		} else if (IntSelect.tooltipSelectInt == 5) {
			toolTipString = "Time Warp";
		} else if (IntSelect.tooltipSelectInt == 6) {
			toolTipString = "Dark Matter";
		}
		xOffset = 00;
		yOffset = 30;
		StartCoroutine ("TooltipFunction");
	}

	public void MarketTooltip () {
		CloseToolTip ();  
		// Column 0 of marketResourceInt holds the resource index shown here. MarketUpcomingTooltip
		// reads column 1 of the same row.
		toolTipString = homebase.resourceName [market.marketResourceInt [IntSelect.tooltipSelectInt, 0]];
		xOffset = -60;
		yOffset = 00;
		StartCoroutine ("TooltipFunction");
	}

	public void MarketUpcomingTooltip () {
		CloseToolTip ();  
		toolTipString = homebase.resourceName [market.marketResourceInt [IntSelect.tooltipSelectInt, 1]];
		xOffset = -60;
		yOffset = 00;
		StartCoroutine ("TooltipFunction");
	}
		
	/// <summary>
	/// The coroutine runs synchronously up to the yield when started, so the string and offsets are
	/// read at call time. It is started and stopped by its string name, which lets CloseToolTip
	/// cancel it without a stored handle.
	/// </summary>
	public IEnumerator TooltipFunction (){
		toolTip.SetActive (true);
		// The position is read once from the screen-space pointer plus the offset, so the tooltip
		// does not follow the pointer afterwards.
		tooltipLocation.position = new Vector2 (Input.mousePosition.x + xOffset, Input.mousePosition.y + yOffset);
		toolTipText.text = toolTipString;
		yield return new WaitForSeconds (3);
		toolTip.SetActive (false);
	}
		
	/// <summary>
	/// Hides the tooltip at once and cancels any pending hide. With nothing open, it has no other
	/// effect.
	/// </summary>
	public void CloseToolTip () {
		toolTip.SetActive (false);
		StopCoroutine ("TooltipFunction");
	}
}
