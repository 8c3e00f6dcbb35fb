/*
 * Runs a level countdown. Its starting seconds are chosen in Start from the saved Level and
 * Environment. The clock only ticks while another script holds the static StopLevelTime at 1. Once
 * the remaining time drops below zero, GameManager.LevelfailedStatus is set to 1 on every later
 * frame. A Level and Environment pair not listed here leaves timeOfEach at its default of 0. In
 * that case the level fails on the first frame the clock ticks.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimeControl : MonoBehaviour {


	public static int StopLevelTime=0;
	public Text levelTime;
	int checkLevel;
	float timeOfEach;

	// Use this for initialization
	void Start () {
		// Cleared on each load so the countdown waits until it is started again.
		StopLevelTime = 0;
		checkLevel = PlayerPrefs.GetInt ("LevelCheck");

		if (PlayerPrefs.GetInt ("Level") == 1) {
			
			if (PlayerPrefs.GetInt ("Environment") == 3) {
				
				timeOfEach = 60f;
			} else if (PlayerPrefs.GetInt ("Environment") == 1) {
				
				timeOfEach = 150f;
			} else if (PlayerPrefs.GetInt ("Environment") == 2) {
				
				timeOfEach = 90f;
			} else if (PlayerPrefs.GetInt ("Environment") == 4) {
				
				timeOfEach = 150f;
			}

		}
		if (PlayerPrefs.GetInt ("Level") == 2) {

			if (PlayerPrefs.GetInt ("Environment") == 3) {
				
				timeOfEach = 70f;
			} else if (PlayerPrefs.GetInt ("Environment") == 1) {

				timeOfEach = 70f;
			} else if (PlayerPrefs.GetInt ("Environment") == 2) {
				
				timeOfEach = 70f;
			} else if (PlayerPrefs.GetInt ("Environment") == 4) {
				
				timeOfEach = 70f;
			}

		}
		if (PlayerPrefs.GetInt ("Level") == 3) {

			if (PlayerPrefs.GetInt ("Environment") == 3) {
				
				timeOfEach = 70f;
			} else if (PlayerPrefs.GetInt ("Environment") == 1) {
				
				timeOfEach = 120f;
			} else if (PlayerPrefs.GetInt ("Environment") == 2) {
				
				timeOfEach = 100f;
			}

		}
		if (PlayerPrefs.GetInt ("Level") == 4) {
			if (PlayerPrefs.GetInt ("Environment") == 1) {
				
				timeOfEach = 150f;
			}

		}
		if (PlayerPrefs.GetInt ("Level") == 5) {
						if (PlayerPrefs.GetInt ("Environment") == 1) {

								timeOfEach = 150f;
						}
		}
	
	}
	
	// Update is called once per frame
	void Update () {

		if (StopLevelTime == 1) {
			timeOfEach-=Time.deltaTime;
			// The "0" format rounds to whole seconds; 89.6 remaining shows as "90".
			levelTime.text = timeOfEach.ToString ("0");
		}
		// This check runs even while the clock is paused, but the time only changes while
		// counting.
		if (timeOfEach < 0) {
				GameManager.LevelfailedStatus=1;
		}
	}
}
