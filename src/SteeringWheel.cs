using UnityEngine;

/// <summary>
/// The on-screen steering wheel, PlayArea.Wheel. While held it turns with the pointer about its centre,
/// clockwise to the right; let go, it turns back to straight. In wheel mode (Controller 0 or 3) it
/// steers the current car through CarDriver's leftCheck, rightCheck and currentsteer.
/// </summary>
public class SteeringWheel : MonoBehaviour
{
	public float maximumSteeringAngle = 350;
	// Degrees a second back to straight once let go.
	public float returnSpeed = 400;
	float wheelAngle;
	float pointerAngle;
	bool held;

	//========for UGUI==========
	public void touchDownWheel ()
	{
		held = true;
		pointerAngle = PointerAngle ();
	}

	public void touchUpWheel ()
	{
		held = false;
	}

	// The pointer's angle about the wheel's centre, clockwise from straight up.
	float PointerAngle ()
	{
		Vector3 d = Input.mousePosition - GetComponent<PlayArea>().Wheel.rectTransform.position;
		return Mathf.Atan2 (d.x, d.y) * Mathf.Rad2Deg;
	}

	void Update ()
	{
		if (held) {
			float a = PointerAngle ();
			wheelAngle = Mathf.Clamp (wheelAngle + Mathf.DeltaAngle (pointerAngle, a), -maximumSteeringAngle, maximumSteeringAngle);
			pointerAngle = a;
		} else {
			wheelAngle = Mathf.MoveTowards (wheelAngle, 0, returnSpeed * Time.deltaTime);
		}
		GetComponent<PlayArea>().Wheel.rectTransform.rotation = Quaternion.Euler (0, 0, -wheelAngle);

		int controllerType = PlayerPrefs.GetInt ("Controller");
		if (controllerType == 0 || controllerType == 3) {
			CarDriver car = GetComponent<Level>().UserCar[PlayerPrefs.GetInt ("MyCar")].GetComponent<CarDriver>();
			car.leftCheck = wheelAngle < 0;
			car.rightCheck = wheelAngle > 0;
			// Negative to the left, as with the left button.
			car.currentsteer = wheelAngle / maximumSteeringAngle * car.tiltangle;
		}
	}
}
