/*
 * Moves each unlocked planet's ship along its slider according to that planet's trip progress, and
 * tints the beam background behind each slider. In each Update, and in ShipSlidersMethod on a
 * short timer, the first half of a trip fills the slider from 0 to 1 with the ship facing outward.
 * The second half drains it back to 0 with the ship flipped. Start caches the background Images,
 * swaps ships for beams on planets past max speed, then starts BeamColorChange.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Spaceships : MonoBehaviour
{
	public Planets planets;

	public Homebase homebase;

	public Slider[] shipSlider;

	public float[] shipSliderValue;

	public RectTransform[] shipTransform;

	public GameObject[] shipSliderObject;

	public GameObject[] shipObject;

	/// <summary>
	/// Holds up to 60 entries, using the same indices as sliderBackgroundObject; Start fills it.
	/// </summary>
	private Image[] sliderBackgroundImage = new Image[60];

	public GameObject[] sliderBackgroundObject;

	public Color[] sliderBackgroundColor;

	/// <summary>
	/// Reused for every wait; 0.0167 seconds is roughly one frame at 60 fps.
	/// </summary>
	public WaitForSeconds timer0 = new WaitForSeconds(0.0167f);

	public int i = 0;

	private void Start()
	{
		for (int i = 0; i < sliderBackgroundObject.Length; i++)
		{
			sliderBackgroundImage[i] = sliderBackgroundObject[i].GetComponent<Image>();
		}
		// The bound is inclusive, so the planet at bestPlanetUnlocked is included.
		for (int i = 0; i <= planets.bestPlanetUnlocked; i++)
		{
			if (planets.planetSpeedPastMax[i] && planets.planetUnlocked[i])
			{
				shipObject[i].SetActive(false);
				sliderBackgroundObject[i].SetActive(true);
			}
		}
		StartCoroutine("BeamColorChange");
	}

	private void Update()
	{
		for (int i = 0; i < planets.planetUnlocked.Length; i++)
		{
			if (!planets.planetUnlocked[i])
			{
				continue;
			}
			// Example: a progress of 0.25 gives 0.5 on the outbound leg, while 0.75 gives (1 −
			// 0.75) × 2 = 0.5 with the ship turned 180° about Y.
			if (planets.tripPercentComplete[i] <= 0.5f)
			{
				shipTransform[i].localRotation = Quaternion.Euler(0f, 0f, -90f);
				shipSliderValue[i] = planets.tripPercentComplete[i] * 2f;
				// Only the outbound value is range-checked before it is assigned.
				if (shipSliderValue[i] <= 1f && shipSliderValue[i] >= 0f)
				{
					shipSlider[i].value = shipSliderValue[i];
				}
			}
			else
			{
				shipTransform[i].localRotation = Quaternion.Euler(0f, 180f, -90f);
				shipSliderValue[i] = (1f - planets.tripPercentComplete[i]) * 2f;
				shipSlider[i].value = shipSliderValue[i];
			}
		}
	}

	public IEnumerator ShipSlidersMethod()
	{
		yield return timer0;
		while (true)
		{
			for (int i = 0; i < planets.planetUnlocked.Length; i++)
			{
				if (!planets.planetUnlocked[i])
				{
					continue;
				}
				if (planets.tripPercentComplete[i] <= 0.5f)
				{
					shipTransform[i].localRotation = Quaternion.Euler(0f, 0f, -90f);
					shipSliderValue[i] = planets.tripPercentComplete[i] * 2f;
					if (shipSliderValue[i] <= 1f && shipSliderValue[i] >= 0f)
					{
						shipSlider[i].value = shipSliderValue[i];
					}
				}
				else
				{
					shipTransform[i].localRotation = Quaternion.Euler(0f, 180f, -90f);
					shipSliderValue[i] = (1f - planets.tripPercentComplete[i]) * 2f;
					shipSlider[i].value = shipSliderValue[i];
				}
			}
			yield return timer0;
		}
	}

	public IEnumerator BeamColorChange()
	{
		while (true)
		{
			for (int i = 0; i <= planets.bestPlanetUnlocked; i++)
			{
				if (planets.planetUnlocked[i])
				{
					// The planet's first-priority resource gives a resource id, and that id
					// indexes the colour table.
					sliderBackgroundImage[i].color = sliderBackgroundColor[planets.planetResource[i, planets.planetResourcePriority1[i]]];
				}
			}
			yield return new WaitForSeconds(2f);
		}
	}
}
