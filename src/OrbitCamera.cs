/*
 * Orbits the camera around target at a fixed distance. Yaw and pitch follow the first touch's drag
 * unless that touch is over UI, and pitch is clamped between yMinLimit and yMaxLimit.
 */
using UnityEngine;

public class OrbitCamera : MonoBehaviour
{
	
	public Transform target;
	
	public float distance = 10.0f;
	public float xSpeed = 250.0f;
	public float ySpeed = 120.0f;
	
	public float yMinLimit = -20f;
	public float yMaxLimit = 80f;
	
	private float x = 0.0f;
	private float y = 0.0f;
	
	// Use this for initialization
	void Start ()
	{
		Vector3 angles = transform.eulerAngles;
		x = angles.y;
		y = angles.x;
		

		if (GetComponent<Rigidbody>())
		{
			GetComponent<Rigidbody>().freezeRotation = true;
		}
	}
	
	void LateUpdate ()
	{
		if (target)
		{


				if(Input. touchCount>0){
						if(Input.GetTouch(0).phase == TouchPhase.Moved){
						Vector2 o = Input.GetTouch(0).deltaPosition;
						foreach (Touch touch in Input.touches) {
								int identifier = touch.fingerId;
								// Only the first touch orbits the camera, and not while it is
								// over a UI element.
								if (identifier == Input.GetTouch(0).fingerId && UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject (identifier) == false) {
										// Converts drag pixels into degrees: with xSpeed 250, a
										// 10-pixel horizontal drag turns yaw by 50 (10 × 250 ×
										// 0.02).
										x += o.x * xSpeed * 0.02f;
										y -= o.y * ySpeed * 0.02f;
								}
						}
				}
				}
				y = ClampAngle (y, yMinLimit, yMaxLimit);
				
				
				Quaternion rotation = Quaternion.Euler (y, x, 0);
				// Places the camera distance units behind target along the rotation's forward
				// axis, so it faces target.
				Vector3 position = rotation * new Vector3 (0.0f, 0.0f, -distance) + target.position;
				
				transform.rotation = rotation;
				transform.position = position;

		}
	}
	
	/// <summary>
	/// Wraps the angle by 360 at most once before clamping, so 370 becomes 10.
	/// </summary>
	static float ClampAngle (float angle, float min, float max)
	{
		if (angle < -360F)
			angle += 360F;
		if (angle > 360F)
			angle -= 360F;
		return Mathf.Clamp (angle, min, max);
	}
}
