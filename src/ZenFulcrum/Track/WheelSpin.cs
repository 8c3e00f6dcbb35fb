/*
 * Spins a wheel model to match how far its parent TrackCart moves forward along its track each
 * frame.
 */
using UnityEngine;

namespace ZenFulcrum.Track {
public class WheelSpin : MonoBehaviour {
	protected TrackCart cart;
	protected Rigidbody rb;

	public float wheelRadius = .25f;

	protected void Start () {
		cart = gameObject.GetComponentInParent<TrackCart>();
		if (!cart) {
			Debug.LogWarning("No parent TrackCart, cannot spin wheels", this);
			return;
		}
		rb = cart.GetComponent<Rigidbody>();
	}

	protected void Update () {
		if (!cart || !cart.CurrentTrack) return;

		var current = transform.rotation;
		float deltaU = Vector3.Dot(cart.GetVelocityOnTrack(), cart.transform.forward) * Time.deltaTime;
		// Distance divided by circumference gives turns, and times 360 gives degrees. With radius
		// 0.25, one unit of travel turns about 229 degrees.
		float deltaT = deltaU / (2 * Mathf.PI * wheelRadius) * 360;
		// Premultiplying applies the turn about the cart's right axis in world space.
		current = Quaternion.AngleAxis(deltaT, cart.transform.right) * current;

		transform.rotation = current;
	}
}
}
