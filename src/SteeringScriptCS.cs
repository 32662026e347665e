using UnityEngine;

public class SteeringScriptCS : MonoBehaviour {

	// Screen pixels around the wheel's screen position where a touch takes hold of it.
	public float radius = 100f;
	public float maximumSteeringAngle = 200f;
	// Degrees a second back to the middle once the finger lifts.
	public float wheelReleasedSpeed = 300f;

	int finger = -1;
	float wheelAngle;
	float fingerAngle;

	void Update () {
		for (int i = 0; i < Input.touchCount; i++) {
			Touch touch = Input.GetTouch (i);
			float dx = touch.position.x - transform.position.x;
			float dy = touch.position.y - transform.position.y;
			float angle = Mathf.Atan2 (dy, dx) * Mathf.Rad2Deg;
			if (finger < 0 && touch.phase == TouchPhase.Began && Mathf.Sqrt (dx * dx + dy * dy) <= radius) {
				finger = touch.fingerId;
				fingerAngle = angle;
			} else if (touch.fingerId == finger) {
				if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) {
					finger = -1;
				} else {
					// Clockwise is a falling angle and steers right.
					wheelAngle = Mathf.Clamp (wheelAngle + Mathf.DeltaAngle (angle, fingerAngle), -maximumSteeringAngle, maximumSteeringAngle);
					fingerAngle = angle;
				}
			}
		}
		if (finger < 0) {
			wheelAngle = Mathf.MoveTowards (wheelAngle, 0, wheelReleasedSpeed * Time.deltaTime);
		}
		Vector3 temp = transform.localEulerAngles;
		temp.z = -wheelAngle;
		transform.localEulerAngles = temp;
	}

	public float GetClampedValue () {
		return wheelAngle / maximumSteeringAngle;
	}
}
