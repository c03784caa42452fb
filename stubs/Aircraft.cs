// Small working replacements for the engine's standard aircraft scripts: not the asset's flight
// model, only the inputs the game's scripts send turned into plain motion.
using System;
using UnityEngine;

// Forward speed eases towards throttle times maxEnginePower, and faster towards 0 with air brakes;
// a negative pitch climbs, a positive one sinks, and yaw drifts sideways.
public class AeroplaneController : MonoBehaviour {
	public float maxEnginePower;
	float forwardSpeed;

	public void Move(float roll, float pitch, float yaw, float throttle, bool airBrakes) {
		float target = airBrakes ? 0 : Math.Max(throttle, 0) * maxEnginePower;
		forwardSpeed += (target - forwardSpeed) * Mathf.Clamp((airBrakes ? 2f : 0.5f) * Time.deltaTime, 0, 1);
		rigidbody.velocity = new Vector3(yaw * forwardSpeed / 4, -pitch * forwardSpeed, forwardSpeed);
	}
}

// The follow camera: keeps behind and above its target while enabled.
public class AutoCam : MonoBehaviour {
	public Transform target;
	void LateUpdate() { transform.position = target.position + new Vector3(0, 3, -10); }
}

// Turns its object to face the target.
public class SmoothLookAt : MonoBehaviour {
	public Transform target;
	void LateUpdate() {
		Vector3 d = target.position - transform.position;
		transform.eulerAngles = new Vector3(0, (float)(Math.Atan2(d.x, d.z) * 180 / Math.PI), 0);
	}
}
