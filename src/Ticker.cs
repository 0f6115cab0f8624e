/*
 * Holds only public, Inspector-set state for a text ticker: the Text and objects it drives, a
 * speed and start point, three string arrays with an index and timer, and one bool per string
 * kind.
 */
using UnityEngine;
using UnityEngine.UI;

public class Ticker : MonoBehaviour {

	public Homebase homebase;
	public Planets planets;
	public Text tickerText;
	public GameObject tickerTextObject;
	public GameObject tickerObject;
	public bool tickerActiveBool;
	public float tickerSpeed;
	public Transform tickerStartLocation;
	public string[] tickerString;
	public string[] tickerStringRandom;
	public string[] tickerStringSituational;
	public int tickerStringInt;
	public float tickerCurrentTime;
	public int tempInt1;
	public int tempInt2;
	public int tempInt3;
	public float tempFloat1;
	public bool stringTypeRandomBool;
	public bool stringTypePriorityBool;
	public bool stringTypeSituationalBool;
}
