/*
 * While a UI brake button is held, the slider drops by 2 and the speed text drops by 8 every 0.09
 * s until the pointer is released. Braking only starts while the slider is above zero.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using ZenFulcrum.Track;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Brakes : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
	public Slider RaceBrakeSlider;
	public Text SpeedText;
	private int GetSpeed;
    
	public void OnPointerDown (PointerEventData data)
	{
		if (RaceBrakeSlider.value > 0) {
			StartCoroutine ("Brake");
		}
	}

	public void OnPointerUp (PointerEventData data)
	{
		StopCoroutine ("Brake");
	}

	IEnumerator Brake ()
	{

		while (true) {
			RaceBrakeSlider.value = RaceBrakeSlider.value - 2;
			// The speed text must hold a plain integer for int.Parse to succeed.
			GetSpeed = int.Parse (SpeedText.text.ToString ());
			if (RaceBrakeSlider.value == 0) {
				// When the slider reaches exactly 0, the text shows 0 instead of subtracting 8.
				SpeedText.text = RaceBrakeSlider.value.ToString ();
			} else {
				SpeedText.text = (GetSpeed - 8).ToString ();
			}

			yield return new WaitForSeconds (0.09f);
		}
	}
}
