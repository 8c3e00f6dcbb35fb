/*
 * Drives a speed readout from a slider while a UI element is held. Pressing starts the
 * Acceleration coroutine and releasing starts Brake. The coroutines are started and stopped by
 * name, so only one of them runs at a time.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Race : MonoBehaviour,IPointerDownHandler,IPointerUpHandler

{
   public Slider RaceBrakeSlider;
   public Text SpeedText;
   int GetSpeed;
	public  void OnPointerDown(PointerEventData data) {
		// Acceleration only starts while the slider is at 40 or below, so a press above that value
		// has no effect.
		if (RaceBrakeSlider.value <= 40) {
			
			StopCoroutine ("Brake");
			StartCoroutine ("Acceleration");
		}
    }
	public void OnPointerUp(PointerEventData data)
	{
		
		StopCoroutine ("Acceleration");
		StopCoroutine ("Brake");
		StartCoroutine ("Brake");
	}
	IEnumerator Acceleration()
	{
		while (true) {
			
			RaceBrakeSlider.value = RaceBrakeSlider.value + 1;
			// Speed shown is four times the slider value; a slider value of 10 displays "40".
			SpeedText.text = (RaceBrakeSlider.value * 4).ToString (); 
			yield return new WaitForSeconds (0.1f);
		}
	}
	IEnumerator Brake()
	{
		while (true) {
			
			RaceBrakeSlider.value = RaceBrakeSlider.value - 1;   
			// Brake reads the speed back from the text itself and lowers it by 4 every half
			// second. It shows 0 once the slider reaches 0.
			GetSpeed = int.Parse(SpeedText.text.ToString());
			
			if (RaceBrakeSlider.value == 0) {
				
				SpeedText.text = RaceBrakeSlider.value.ToString();
			} else {
				SpeedText.text = ((GetSpeed) - 4).ToString(); }
			yield return new WaitForSeconds (0.5f);
		}
	}
}
