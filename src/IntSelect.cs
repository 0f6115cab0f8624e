/*
 * Keeps the latest chosen index for each kind of selection in static fields that all code shares,
 * and lets each component instance publish its own preset number into one of them. Each method
 * copies numberSelect (for the tooltip, numberSelect2 too) into one static, so whichever instance
 * ran last sets the value. Nothing here resets or range-checks these values.
 */
using UnityEngine;

public class IntSelect : MonoBehaviour {
	/// <summary>
	/// Static, so there is one value for the whole program rather than one per instance; it stays 0
	/// until a setter runs.
	/// </summary>
	public static int planetSelectInt;
	public static int resourceSelectInt;
	public static int resourceSelectLongHoldInt;
	public static int smelterSelectInt;
	public static int recipeSelectInt;
	public static int achievementSelectInt;
	public static int roverSelectInt;
	public static int roverMissionSelectInt;
	public static int projectSelectInt;
	public static int managerSelectInt;
	public static int managerPromoteSelectInt;
	public static int managerDiscardSelectInt;
	public static int prestigeRewardSelectInt;
	public static int taskRewardSelectInt;
	public static int tooltipSelectInt;
	public static int tooltipSmelterInt;
	public static int beaconSelectInt;
	public static int beaconUpgradeSelectInt;
	public static int managerPackBonusSelectInt;

	/// <summary>
	/// Public, so the Unity Inspector can set it per instance; every setter publishes this number.
	/// </summary>
	public int numberSelect = 0;
	/// <summary>
	/// Only TooltipSelectFunction reads this.
	/// </summary>
	public int numberSelect2 = 0;

	/// <summary>
	/// Public and parameterless, so a UnityEvent such as a button click can call it.
	/// </summary>
	public void PlanetSelectIntFunction ()
	{
		planetSelectInt = numberSelect;
	}

	public void ResourceSelectIntFunction ()
	{
		resourceSelectInt = numberSelect;
	}

	public void SmelterSelectIntFunction ()
	{
		smelterSelectInt = numberSelect;
	}

	public void RecipeSelectIntFunction ()
	{
		recipeSelectInt = numberSelect;
	}

	public void AchievementSelectIntFunction ()
	{
		achievementSelectInt = numberSelect;
	}

	public void RoverSelectIntFunction ()
	{
		roverSelectInt = numberSelect;
	}

	public void RoverMissionSelectIntFunction ()
	{
		roverMissionSelectInt = numberSelect;
	}

	public void ProjectSelectIntFunction ()
	{
		projectSelectInt = numberSelect;
	}

	public void ManagerSelectIntFunction ()
	{
		managerSelectInt = numberSelect;
	}

	public void ManagerSelectPromoteFunction ()
	{
		managerPromoteSelectInt = numberSelect;
	}

	public void ManagerDiscardSelectFunction ()
	{
		managerDiscardSelectInt = numberSelect;
	}

	public void PrestigeRewardSelectFunction ()
	{
		prestigeRewardSelectInt = numberSelect;
	}

	public void TaskRewardSelectFunction ()
	{
		taskRewardSelectInt = numberSelect;
	}

	/// <summary>
	/// Sets both statics from one instance; for example, numberSelect 3 and numberSelect2 1 give 3
	/// and 1.
	/// </summary>
	public void TooltipSelectFunction ()
	{
		tooltipSelectInt = numberSelect;
		tooltipSmelterInt = numberSelect2;
	}

	public void BeaconSelectFunction (){
		beaconSelectInt = numberSelect;
	}
	public void BeaconUpgradeSelectFunction (){
		beaconUpgradeSelectInt = numberSelect;
	}

	public void ManagerPackBonusSelectFunction (){
		managerPackBonusSelectInt = numberSelect;
	}
}
