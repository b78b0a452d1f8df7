using UnityEngine;

/// <summary>
/// Moves the camera rig toward a point distance away from the current car across the ground, turned
/// angle degrees about the car from its heading, and height above it, and faces the car.
/// </summary>
public class CarCamera : MonoBehaviour
{
	// The view point5 sets.
	public float height = 1.6f;
	public float angle = 0;
	public float distance = 4.0f;
	// The fraction of the way left covered each frame; finishing and crashing set 0.02.
	public float speed = 0.1f;

	// LateUpdate, so the cars have moved this frame.
	void LateUpdate ()
	{
		Transform car = GetComponent<Level>().UserCar[PlayerPrefs.GetInt("MyCar")];
		// The car's heading is transform.right, where its drive force goes.
		Vector3 heading = car.right;
		heading.y = 0;
		Vector3 wanted = car.position + Quaternion.Euler(0, angle, 0) * heading.normalized * distance + Vector3.up * height;
		transform.position += (wanted - transform.position) * speed;
		transform.LookAt(car);
	}
}
