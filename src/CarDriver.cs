/*
 * Drives a wheeled car from keyboard keys, on-screen buttons, device tilt or a public steering
 * value, and checks the car against each level's parking and failure rules. Each frame, Update
 * calls moveCar to set wheel torque and steering, then wheelPossision to place the visible wheel
 * meshes, then gethited, which reads the speed that moveCar just stored. Trigger zones entered by
 * the car set the xyz flags, and gethited, OnCollisionEnter and Update read them according to the
 * PlayerPrefs "ParkingPlace" value. Parking success, the ten-second fail timer and immediate
 * failures are all reported to components found on the "MainCamera" object.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class CarDriver : MonoBehaviour
{	
	/// <summary>
	/// Ground-contact results for the four wheel colliders, written by the GetGroundHit calls in
	/// gethited and read straight after.
	/// </summary>
	private WheelHit WheelHitRL;
	private WheelHit WheelHitRR;
	private WheelHit WheelHitFL;
	private WheelHit WheelHitFR;
	/// <summary>
	/// One-shot latch: it is cleared when a full stop on Parking ground is first reported, so that
	/// report runs once per stop, and it is set again as soon as the car moves.
	/// </summary>
	private bool hited;
	public bool leftCheckB;
	public bool rightCheckB;
	public float speed;
	public WheelCollider FrontLeftWheel;
	public WheelCollider FrontRightWheel;
	public WheelCollider RearLeftWheel;
	public WheelCollider RearRightWheel;
	public bool leftCheck;
	public bool rightCheck;
	private bool forCheck;
	private bool revCheck;
	public float currentSpeed;
	public float currentsteer;
	public float speedFactor;
	public Vector3 centerofMass1;
	public Rigidbody rb;
	public float maxTroque=300f;
	public float revMaxTroque=150;
	public int topSpeed=300;
	public float decellarationSpeed=30f;
	private float x;
	private float currentsteer1= 0.02f;
	public float brakeTroque=50f;
	private float lowspeedSteer=30;
	private float highspeedsteer=5;
	public float tiltangle=50;
	public bool changeaccelerator=true;
	private int r2;
	private Quaternion rotation;
	
	public Transform FL;
	public Transform RL;
	public Transform FR;
	public Transform RR;
	public RawImage Forward;
	public bool brake;
	int count;
	
	/// <summary>
	/// Zone flags set by OnTriggerEnter. Index 0 and index 1 arm the airborne and Ground-contact
	/// failure checks for different places, and indexes 2 and 3 ask Update to change the camera
	/// height once. Start writes all four, so the inspector must size the array to at least 4.
	/// </summary>
	public bool[] xyz;
	public bool roadtouch;
	
	CarCamera carCamera;
	
	void Awake() {
	}
	
	// Use this for initialization
	void Start ()
	{
		// The center of mass comes from the inspector vector, and rb is only assigned on the next
		// line, so GetComponent is used directly here.
		GetComponent<Rigidbody>().centerOfMass = centerofMass1;
		rb = GetComponent<Rigidbody> ();
		hited = true;
		Sensivity();
		// Per-place starting state: the index 0 check is disarmed, the index 1 check for places 16
		// and 17 is armed, and no camera change is pending.
		xyz [0] = false;
		xyz [1]=true;
		xyz[2]=false;
		xyz[3]=false;
		
	}
	// Update is called once per frame
	void Update ()
	{
		// The order matters, because gethited truncates the speed that moveCar has just computed
		// for this frame.
		moveCar ();
		wheelPossision ();
		gethited ();		
		
		// Camera height requests are one-shot. A flag raised by a trigger is applied once and then
		// cleared, so GameObject.Find runs only on the frame of a change. Place 18 only uses index
		// 2, while places 13, 20 and 23 use index 2 for 0.8 and index 3 for 1.6.
		if(PlayerPrefs.GetInt("ParkingPlace") == 18) {
			if(xyz[2]) {
				GameObject go=GameObject.Find("MainCamera");
				carCamera= go.GetComponent<CarCamera>();
				carCamera.height = 1.6f;
				xyz[2]=false;
			}
		}
		else if(PlayerPrefs.GetInt("ParkingPlace") == 13 || PlayerPrefs.GetInt("ParkingPlace") == 20 || PlayerPrefs.GetInt("ParkingPlace") == 23) {
			if(xyz[2]) {
				GameObject go=GameObject.Find("MainCamera");
				carCamera= go.GetComponent<CarCamera>();
				carCamera.height = 0.8f;
				xyz[2]=false;
			}
			else if(xyz[3]) {
				GameObject go=GameObject.Find("MainCamera");
				carCamera= go.GetComponent<CarCamera>();
				carCamera.height = 1.6f;
				xyz[3]=false;
			}
		}
	}
	
	/// <summary>
	/// Moves each wheel mesh to match its collider's suspension. The ray runs down from the
	/// collider for radius plus suspensionDistance, and only positions are set, never rotations.
	/// </summary>
	public void wheelPossision ()
	{
		RaycastHit hit;
		Vector3 wheelPos;
		// Example with radius 0.4 and suspension 0.3: the ray is 0.7 long. A hit 0.5 below a
		// collider at y=0 puts the mesh center at -0.5+0.4=-0.1, so the tire rests on the surface.
		// A miss drops it to the full extension at -0.3.
		if (Physics.Raycast (FrontLeftWheel.transform.position, -FrontLeftWheel.transform.up, out hit, FrontLeftWheel.radius + FrontLeftWheel.suspensionDistance)) {
			wheelPos = hit.point + FrontLeftWheel.transform.up * FrontLeftWheel.radius;
		} else {
			wheelPos = FrontLeftWheel.transform.position - FrontLeftWheel.transform.up * FrontLeftWheel.suspensionDistance;
		}
		FL.transform.position = wheelPos;
		
		if (Physics.Raycast (RearLeftWheel.transform.position, -RearLeftWheel.transform.up, out hit, RearLeftWheel.radius + RearLeftWheel.suspensionDistance)) {
			wheelPos = hit.point + RearLeftWheel.transform.up * RearLeftWheel.radius;
		} else {
			wheelPos = RearLeftWheel.transform.position - RearLeftWheel.transform.up * RearLeftWheel.suspensionDistance;
		}
		RL.transform.position = wheelPos;
		
		
		
		if (Physics.Raycast (FrontRightWheel.transform.position, -FrontRightWheel.transform.up, out hit, FrontRightWheel.radius + FrontRightWheel.suspensionDistance)) {
			wheelPos = hit.point + FrontRightWheel.transform.up * FrontRightWheel.radius;
		} else {
			wheelPos = FrontRightWheel.transform.position - FrontRightWheel.transform.up * FrontRightWheel.suspensionDistance;
		}
		FR.transform.position = wheelPos;
		
		if (Physics.Raycast (RearRightWheel.transform.position, -RearRightWheel.transform.up, out hit, RearRightWheel.radius + RearRightWheel.suspensionDistance)) {			
			wheelPos = hit.point + RearRightWheel.transform.up * RearRightWheel.radius;
		} else {
			wheelPos = RearRightWheel.transform.position - RearRightWheel.transform.up * RearRightWheel.suspensionDistance;
		}
		RR.transform.position = wheelPos;
	}
	
	
	/// <summary>
	/// Picks one of three drive states from the inputs (forward, reverse, or neither), then steers
	/// by the PlayerPrefs "Controller" type, then applies the rear handbrake. Every branch of the
	/// drive state writes brakeTorque on all four wheels, so any brake value from elsewhere lasts
	/// only until the next call.
	/// </summary>
	public void moveCar ()
	{
		GameObject forSound= GameObject.Find("forSound");
		BGSound sound= forSound.GetComponent<BGSound>();
		// All four cars run this, so only the car that the level drives sets the engine sound.
		if (transform == GameObject.Find("MainCamera").GetComponent<Level>().UserCar[PlayerPrefs.GetInt("MyCar")])
			sound.CurentSpeed=(int)speed;
		
		// Forward comes from the on-screen accelerator flag or the up arrow key, and the up key
		// takes priority over reverse when both are active.
		if (forCheck || Input.GetKey ("up")) {
			speedFactor = GetComponent<Rigidbody>().velocity.magnitude / topSpeed;
			speedFactor *= 3.2f;			
			// Signed wheel surface speed from rear-left rpm, rounded. Example: radius 0.4 and rpm
			// 100 give 6*0.4*100*60/1000 = 14.4, which rounds to 14. Only its sign is used below:
			// a negative value while going forward means the wheels still roll backwards, so the
			// car brakes before it drives.
			currentSpeed = 6 * RearLeftWheel.radius * RearLeftWheel.rpm * 60 / 1000;
			currentSpeed = Mathf.Round (currentSpeed);
			// speed is in km/h (m/s times 3.6, so 10 m/s gives 36) and is compared against
			// topSpeed. speedFactor above divides the raw m/s magnitude by the same topSpeed.
			speed = GetComponent<Rigidbody>().velocity.magnitude * 3.6f;
			if (speed <= topSpeed) {
				// In the braking case motorTorque is not written, so the wheels keep whatever
				// torque the previous frame left on them.
				if (currentSpeed < 0) {
					RearLeftWheel.brakeTorque = brakeTroque;
					RearRightWheel.brakeTorque = brakeTroque;
					FrontLeftWheel.brakeTorque = brakeTroque;
					FrontRightWheel.brakeTorque = brakeTroque;
				} else {
					RearLeftWheel.brakeTorque = 0;
					RearRightWheel.brakeTorque = 0;
					FrontLeftWheel.brakeTorque = 0;
					FrontRightWheel.brakeTorque = 0;
					RearLeftWheel.motorTorque = maxTroque;
					RearRightWheel.motorTorque = maxTroque;
					FrontLeftWheel.motorTorque = maxTroque;
					FrontRightWheel.motorTorque = maxTroque;
					// Besides the wheel torque, a direct force equal to maxTroque is pushed along
					// transform.right each frame.
					rb.AddForce (transform.right * (maxTroque));
				}
			} else {
				// Over topSpeed the engine is cut and the lighter decellarationSpeed brake slows
				// the car until speed drops back to topSpeed or below.
				RearLeftWheel.motorTorque = 0;
				RearRightWheel.motorTorque = 0;
				FrontLeftWheel.motorTorque = 0;
				FrontRightWheel.motorTorque = 0;
				RearLeftWheel.brakeTorque = decellarationSpeed;
				RearRightWheel.brakeTorque = decellarationSpeed;
				FrontLeftWheel.brakeTorque = decellarationSpeed;
				FrontRightWheel.brakeTorque = decellarationSpeed;
			}
		} else if (revCheck || Input.GetKey ("down")) {
			// Mirror of the forward case: positive wheel speed means the car still rolls forward,
			// so it brakes with brakeTroque before reverse torque, which uses the smaller
			// revMaxTroque, is applied.
			currentSpeed = 6 * RearLeftWheel.radius * RearLeftWheel.rpm * 60 / 1000;
			currentSpeed = Mathf.Round (currentSpeed);
			speed = GetComponent<Rigidbody>().velocity.magnitude * 3.6f;
			if (speed <= topSpeed) {
				if (currentSpeed > 0) {
					RearLeftWheel.brakeTorque = brakeTroque;
					RearRightWheel.brakeTorque = brakeTroque;
					FrontLeftWheel.brakeTorque = brakeTroque;
					FrontRightWheel.brakeTorque = brakeTroque;
				} else {
					RearLeftWheel.brakeTorque = 0;
					RearRightWheel.brakeTorque = 0;
					FrontLeftWheel.brakeTorque = 0;
					FrontRightWheel.brakeTorque = 0;
					RearLeftWheel.motorTorque = revMaxTroque * (-1);
					RearRightWheel.motorTorque = revMaxTroque * (-1);
					FrontLeftWheel.motorTorque = revMaxTroque * (-1);
					FrontRightWheel.motorTorque = revMaxTroque * (-1);
					// Reverse pushes along transform.right, the car's heading, opposite to the
					// forward force.
					rb.AddForce (transform.right * (revMaxTroque * (-1)));
				}
			} else {
				RearLeftWheel.motorTorque = 0;
				RearRightWheel.motorTorque = 0;
				FrontLeftWheel.motorTorque = 0;
				FrontRightWheel.motorTorque = 0;
				RearLeftWheel.brakeTorque = decellarationSpeed;
				RearRightWheel.brakeTorque = decellarationSpeed;
				FrontLeftWheel.brakeTorque = decellarationSpeed;
				FrontRightWheel.brakeTorque = decellarationSpeed;
			}
		} else {
			// With no drive input the speed is still refreshed for gethited and the sound, and the
			// car coasts down under decellarationSpeed.
			speed = GetComponent<Rigidbody>().velocity.magnitude * 3.6f;
			RearLeftWheel.motorTorque = 0;
			RearRightWheel.motorTorque = 0;
			FrontLeftWheel.motorTorque = 0;
			FrontRightWheel.motorTorque = 0;
			RearLeftWheel.brakeTorque = decellarationSpeed;
			RearRightWheel.brakeTorque = decellarationSpeed;
			FrontLeftWheel.brakeTorque = decellarationSpeed;
			FrontRightWheel.brakeTorque = decellarationSpeed;
		}
		
		// Controller 2 is keys or steering buttons, 1 is tilt, and 3 or 0 uses the public
		// currentsteer value. Any other value leaves the steer angles unchanged from the last
		// frame.
		int controllerType=PlayerPrefs.GetInt("Controller");
		
		if(controllerType==2){		
			if (leftCheckB || Input.GetKey ("left")) {
				// The steering angle shrinks with speed. Example with topSpeed 300 at 50 m/s:
				// speedFactor = 50/300*2.8 ≈ 0.467, so Lerp(30, 5, 0.467) ≈ 18.3 degrees.
				// Mathf.Lerp clamps its factor, so from about 107 m/s upward the angle stays at 5.
				speedFactor = GetComponent<Rigidbody>().velocity.magnitude / topSpeed;
				speedFactor*=2.8f;				
				currentsteer = Mathf.Lerp (lowspeedSteer, highspeedsteer, speedFactor);				
				FrontLeftWheel.steerAngle = currentsteer * -1;
				FrontRightWheel.steerAngle = currentsteer * -1;
			} else if (rightCheckB || Input.GetKey ("right")) {
				speedFactor = GetComponent<Rigidbody>().velocity.magnitude / topSpeed;
				speedFactor*=2.8f;				
				currentsteer = Mathf.Lerp (lowspeedSteer, highspeedsteer, speedFactor);				
				FrontLeftWheel.steerAngle = currentsteer * 1;
				FrontRightWheel.steerAngle = currentsteer * 1;
			} else {
				FrontLeftWheel.steerAngle = 0;
				FrontRightWheel.steerAngle = 0;
			}
		}
		
		else if(controllerType==1){
			// The wheels get the angle computed on the previous frame, and the new tilt
			// (acceleration x times tiltangle, for example 0.2*50 = 10 degrees) takes effect on
			// the next frame.
			x=Input.acceleration.x;			
			FrontLeftWheel.steerAngle = currentsteer;
			FrontRightWheel.steerAngle = currentsteer;
			currentsteer = x *tiltangle;
		}
		
		else if(controllerType==3 || controllerType==0){
			// This branch never computes currentsteer. Left and right both copy its current value
			// to the wheels, so the sign of the turn comes from that value itself. With neither
			// flag set, the wheels and currentsteer are reset to zero.
			if (leftCheck) {
				speedFactor = GetComponent<Rigidbody>().velocity.magnitude / topSpeed;
				currentsteer1=currentsteer;
				FrontLeftWheel.steerAngle = currentsteer1;
				FrontRightWheel.steerAngle = currentsteer1;
			} else if (rightCheck) {
				speedFactor = GetComponent<Rigidbody>().velocity.magnitude / topSpeed;
				currentsteer1=currentsteer;
				FrontLeftWheel.steerAngle = currentsteer1;
				FrontRightWheel.steerAngle = currentsteer1;
			} else {
				FrontLeftWheel.steerAngle = 0;
				FrontRightWheel.steerAngle = 0;
				currentsteer=0;
			}
		}
		
		// Applied after the drive state, so while held it overrides the rear wheels' brake for
		// this frame. The front wheels keep the brake value chosen above.
		if (brake) {
			RearLeftWheel.brakeTorque = brakeTroque;
			RearRightWheel.brakeTorque = brakeTroque;
		}
	}
	
	//========for UGUI==========
	public void touchDownForword(){		
		if (changeaccelerator)
			forCheck = true;
		else
			revCheck = true;
	}
	
	public  void touchUpForword(){
		forCheck = false;
		revCheck = false;
	}
	public void touchDownBack(){		
		brake=true;
	}
	public void touchUpBack(){
		brake = false;
	}
	public void touchDownLeft(){		
		leftCheckB = true;	
	}
	public void touchUpLeft(){
		leftCheckB = false;
	}
	public void touchDownRight(){
		rightCheckB = true;
	}
	public void touchUpRight(){		
		rightCheckB = false;
	}
	
	/// <summary>
	/// Toggles the on-screen accelerator between forward and reverse and moves the Forward image's
	/// pivot (y 1.1 for reverse, -0.3 for forward) to show the mode.
	/// </summary>
	public void ReverseClick(){
		if (changeaccelerator) {
			Forward.rectTransform.pivot = new Vector2 (0.5f, 1.1f);
			changeaccelerator = false;
		} else {
			Forward.rectTransform.pivot = new Vector2 (0.5f, -0.3f);
			changeaccelerator = true;
		}
	}
	
	/// <summary>
	/// Runs two checks each frame: parking success and the fail timer. speed is truncated to int,
	/// so anything under 1 km/h (for example 0.9) counts as stopped.
	/// </summary>
	private void gethited ()
	{
		int speed2 = (int) speed;
		if (speed2 == 0) {
			// Parking succeeds only when all four wheels touch colliders tagged "Parking". The &&
			// chain stops at the first wheel that is not grounded, so the later WheelHit fields
			// may hold data from an earlier frame, but they are only read when all four calls
			// succeed.
			if(FrontLeftWheel.GetGroundHit(out WheelHitFL) && FrontRightWheel.GetGroundHit(out WheelHitFR) && RearLeftWheel.GetGroundHit(out WheelHitRL) && RearRightWheel.GetGroundHit(out WheelHitRR)) {
				if (WheelHitFL.collider.gameObject.tag == "Parking" && WheelHitFR.collider.gameObject.tag == "Parking" && WheelHitRL.collider.gameObject.tag == "Parking" && WheelHitRR.collider.gameObject.tag == "Parking" && hited) {
					GameObject gos= GameObject.Find("MainCamera");
					CarParking scrp = gos.GetComponent<CarParking>();									
					scrp.park = true;
					scrp.parkingbarshow.SetActive (true);
					hited = false;				
				}
			}		
		} else {
			// Any movement cancels a parking attempt: the bar is hidden, CarParking's health and b
			// are reset, its "ptimer" coroutine is stopped, and the latch is re-armed.
			GameObject gos= GameObject.Find("MainCamera");
			CarParking scrp = gos.GetComponent<CarParking>();
			scrp.park = false;
			scrp.parkingbarshow.SetActive (false);
			scrp.health = 100;
			scrp.b = 0;
			hited = true;
			scrp.StopCoroutine ("ptimer");
		}
		// For these places, index 0 arms the check. When armed, all four wheels on "Road" cancels
		// the fail timer, and any wheel off the ground starts it. Being grounded on a mix of tags
		// changes nothing. When disarmed, the timer is always cancelled.
		if (PlayerPrefs.GetInt ("ParkingPlace") == 1 || PlayerPrefs.GetInt ("ParkingPlace") == 2 || PlayerPrefs.GetInt ("ParkingPlace") == 3 || PlayerPrefs.GetInt ("ParkingPlace") == 4 || PlayerPrefs.GetInt ("ParkingPlace") == 9 || PlayerPrefs.GetInt ("ParkingPlace") == 11 || PlayerPrefs.GetInt ("ParkingPlace") == 12 || PlayerPrefs.GetInt ("ParkingPlace") == 13 || PlayerPrefs.GetInt ("ParkingPlace") == 14 || PlayerPrefs.GetInt ("ParkingPlace") == 15 || PlayerPrefs.GetInt ("ParkingPlace") == 18 || PlayerPrefs.GetInt ("ParkingPlace") == 20 || PlayerPrefs.GetInt ("ParkingPlace") == 21 || PlayerPrefs.GetInt ("ParkingPlace") == 22 || PlayerPrefs.GetInt ("ParkingPlace") == 23 || PlayerPrefs.GetInt ("ParkingPlace") == 24) {
			if (xyz [0]) {
				if(FrontLeftWheel.GetGroundHit(out WheelHitFL) && FrontRightWheel.GetGroundHit(out WheelHitFR) && RearLeftWheel.GetGroundHit(out WheelHitRL) && RearRightWheel.GetGroundHit(out WheelHitRR)) {
					if (WheelHitFL.collider.gameObject.tag == "Road" && WheelHitFR.collider.gameObject.tag == "Road" && WheelHitRL.collider.gameObject.tag == "Road" && WheelHitRR.collider.gameObject.tag == "Road") {
						roadtouch = true;
						failed();
					}
				} else {
					roadtouch = false;
					failed();
				}
			} else {
				roadtouch = true;
				failed();
			}
		} else if (PlayerPrefs.GetInt ("ParkingPlace") == 5 || PlayerPrefs.GetInt ("ParkingPlace") == 6 || PlayerPrefs.GetInt ("ParkingPlace") == 19 || PlayerPrefs.GetInt ("ParkingPlace") == 25) {
			// These places have no zone flag, so the airborne and road check runs all the time.
			if(FrontLeftWheel.GetGroundHit(out WheelHitFL) && FrontRightWheel.GetGroundHit(out WheelHitFR) && RearLeftWheel.GetGroundHit(out WheelHitRL) && RearRightWheel.GetGroundHit(out WheelHitRR)) {
				if (WheelHitFL.collider.gameObject.tag == "Road" && WheelHitFR.collider.gameObject.tag == "Road" && WheelHitRL.collider.gameObject.tag == "Road" && WheelHitRR.collider.gameObject.tag == "Road") {
					roadtouch = true;
					failed();
				}
			} else {
				roadtouch = false;
				failed();
			}
		} else if (PlayerPrefs.GetInt ("ParkingPlace") == 16 || PlayerPrefs.GetInt ("ParkingPlace") == 17) {
			// For places 16 and 17 the check uses xyz[1] instead, which Start sets to true and
			// their zone triggers switch.
			if (xyz [1]) {
				if(FrontLeftWheel.GetGroundHit(out WheelHitFL) && FrontRightWheel.GetGroundHit(out WheelHitFR) && RearLeftWheel.GetGroundHit(out WheelHitRL) && RearRightWheel.GetGroundHit(out WheelHitRR)) {
					if (WheelHitFL.collider.gameObject.tag == "Road" && WheelHitFR.collider.gameObject.tag == "Road" && WheelHitRL.collider.gameObject.tag == "Road" && WheelHitRR.collider.gameObject.tag == "Road") {
						roadtouch = true;
						failed();
					}
				} else {
					roadtouch = false;
					failed();
				}
			} else {
				roadtouch = true;
				failed();
			}
		}
	}
	
	/// <summary>
	/// Bridges the checks to the fail timer. StopCoroutine by name stops every "failedlevel"
	/// coroutine started by name on this behaviour.
	/// </summary>
	private void failed(){
		if (roadtouch) {
			StopCoroutine ("failedlevel");
		} else {
			StartCoroutine ("failedlevel");
		}
	}
	
	/// <summary>
	/// Fails the level if it has not been stopped within ten seconds, which gives the player that
	/// long to get all four wheels back onto Road.
	/// </summary>
	IEnumerator failedlevel() {
		yield return new WaitForSeconds (10f);
		GameObject go = GameObject.Find ("MainCamera");
		PlayArea playArea = go.GetComponent<PlayArea>();
		playArea.LevelFailed();
		StopCoroutine ("failedlevel");
	}
	
	
	/// <summary>
	/// A "hit" or "SideBar" collision fails the level at once, whatever the place. Other collisions
	/// only matter when they are with "Ground".
	/// </summary>
	void OnCollisionEnter(Collision other)
	{
		if (other.gameObject.tag == "hit") {
			GameObject go= GameObject.Find("MainCamera");
			PlayArea playArea=go.GetComponent<PlayArea>();
			playArea.LevelFailed();
		}
		if (other.gameObject.tag == "SideBar") { 			
			GameObject go= GameObject.Find("MainCamera");
			PlayArea playArea=go.GetComponent<PlayArea>();
			playArea.LevelFailed();
		} else {
			// At these places, Ground contact always fails the level. At the next group of places
			// it fails only while index 0 is armed, and at places 16 and 17 only while index 1 is
			// set.
			if (PlayerPrefs.GetInt ("ParkingPlace") == 1 || PlayerPrefs.GetInt ("ParkingPlace") == 5 || PlayerPrefs.GetInt ("ParkingPlace") == 6 || PlayerPrefs.GetInt ("ParkingPlace") == 9 || PlayerPrefs.GetInt ("ParkingPlace") == 19 || PlayerPrefs.GetInt ("ParkingPlace") == 25) {
				if (other.gameObject.tag == "Ground") {
					GameObject go= GameObject.Find("MainCamera");
					PlayArea playArea=go.GetComponent<PlayArea>();
					playArea.LevelFailed();
				}
			} else if (PlayerPrefs.GetInt ("ParkingPlace") == 2 || PlayerPrefs.GetInt ("ParkingPlace") == 3 || PlayerPrefs.GetInt ("ParkingPlace") == 4 || PlayerPrefs.GetInt ("ParkingPlace") == 7 || PlayerPrefs.GetInt ("ParkingPlace") == 11 || PlayerPrefs.GetInt ("ParkingPlace") == 12 || PlayerPrefs.GetInt ("ParkingPlace") == 13 || PlayerPrefs.GetInt ("ParkingPlace") == 14 || PlayerPrefs.GetInt ("ParkingPlace") == 15 || PlayerPrefs.GetInt ("ParkingPlace") == 18 || PlayerPrefs.GetInt ("ParkingPlace") == 20 || PlayerPrefs.GetInt ("ParkingPlace") == 21 || PlayerPrefs.GetInt ("ParkingPlace") == 22 || PlayerPrefs.GetInt ("ParkingPlace") == 23 || PlayerPrefs.GetInt ("ParkingPlace") == 24) {
				if (xyz [0]) {
					if (other.gameObject.tag == "Ground") {
						GameObject go = GameObject.Find ("MainCamera");
						PlayArea playArea = go.GetComponent<PlayArea>();
						playArea.LevelFailed();
					} else {
						return;
					}
				} 
			} else if (PlayerPrefs.GetInt ("ParkingPlace") == 16 || PlayerPrefs.GetInt ("ParkingPlace") == 17) {
				if (xyz [1]) {
					if (other.gameObject.tag == "Ground") {
						GameObject go = GameObject.Find ("MainCamera");
						PlayArea playArea = go.GetComponent<PlayArea>();
						playArea.LevelFailed();
					} else {
						return;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Point pickups are handled for every place before any place-specific zone tags are checked.
	/// Each remaining branch sets the xyz flags that arm or disarm the checks in gethited and
	/// OnCollisionEnter, or asks Update for a camera change.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{		
		if (other.gameObject.tag == "Particle") {
			// The pickup sound is skipped only when "soundImage" is 1.
			int Played = PlayerPrefs.GetInt ("soundImage");			
			if (Played != 1) {
				GameObject forSound = GameObject.Find ("forSound");
				BGSound sound = forSound.GetComponent<BGSound> ();
				sound.PointCollect();
			}
			Destroy (other.gameObject);
			// count belongs to this car instance and starts at 0. The "00" format pads it, so 3
			// shows as "03".
			count++;
			
			GameObject go = GameObject.Find ("MainCamera");
			PlayArea playArea = go.GetComponent<PlayArea> ();
			playArea.CollectedPoints.text = count.ToString ("00");
			playArea.CheckPointCollected.Play ("pointbar");
			Level level = go.GetComponent<Level>();
			level.ShowNextPoint();
			
		}
		
		else if (PlayerPrefs.GetInt ("ParkingPlace") == 1 || PlayerPrefs.GetInt ("ParkingPlace") == 9) {
			if (other.gameObject.tag == "Level1-1") {
				xyz [0] = true;
			} 
			else if (other.gameObject.tag == "Level1-2") {
				xyz [0] = false;
			}
		} else if (PlayerPrefs.GetInt ("ParkingPlace") == 2) {
			if (other.gameObject.tag == "L2") {
				xyz [0] = true;
			} 
			else if (other.gameObject.tag == "L2-1") {
				xyz[0]=false;
			}
		} else if(PlayerPrefs.GetInt ("ParkingPlace") == 3) {
			if(other.gameObject.tag=="Level3"){
				xyz[0]=true;
			}
		} else if(PlayerPrefs.GetInt ("ParkingPlace") == 4) {
			if(other.gameObject.tag=="L4"){
				xyz[0]=true;
			}
			else if (other.gameObject.tag == "L4-1") {
				xyz[0]=false;
			}
		} else if(PlayerPrefs.GetInt ("ParkingPlace") == 7) {
			if(other.gameObject.tag=="L7"){
				xyz[0]=true;
			}
		}
		
		else if(PlayerPrefs.GetInt ("ParkingPlace") == 10) {
			// For place 10, entering an "L10" trigger fails the level at once instead of arming a
			// check.
			if(other.gameObject.tag=="L10"){
				GameObject go = GameObject.Find("MainCamera");
				PlayArea scrp = go.GetComponent<PlayArea>();
				scrp.LevelFailed();
			}
		} else if(PlayerPrefs.GetInt ("ParkingPlace") == 11 || PlayerPrefs.GetInt ("ParkingPlace") == 14 || PlayerPrefs.GetInt ("ParkingPlace") == 22) {
			if(other.gameObject.tag=="Level11"){
				xyz[0]=true;
			}
			else if (other.gameObject.tag == "Level11-1") {
				xyz[0]=false;
			}
		} else if(PlayerPrefs.GetInt ("ParkingPlace") == 12 || PlayerPrefs.GetInt ("ParkingPlace") == 15 || PlayerPrefs.GetInt ("ParkingPlace") == 24) {
			if(other.gameObject.tag=="L12"){
				xyz[0]=true;
			}
			else if (other.gameObject.tag == "L12-1") {
				xyz[0]=false;
			}
		} else if(PlayerPrefs.GetInt ("ParkingPlace") == 13) {
			// Place 13 arms the index 0 check and asks for the lower camera in the same zone, and
			// its "L18" zone asks for the higher camera.
			if(other.gameObject.tag=="L13"){
				xyz[0]=true;
				xyz[2]=true;
			}
			else if (other.gameObject.tag == "L18") {
				xyz[3]=true;
			}
		} 
		
		else if(PlayerPrefs.GetInt ("ParkingPlace") == 16) {
			// Places 16 and 17 turn index 1 off to relax their checks. Place 17 turns it back on
			// in a "Level3" zone.
			if(other.gameObject.tag=="L13"){
				xyz[1]=false;
			}
		} else if(PlayerPrefs.GetInt ("ParkingPlace") == 17) {
			if(other.gameObject.tag=="L7"){
				xyz[1]=false;
			}
			else if (other.gameObject.tag == "Level3") {
				xyz[1]=true;
			}
		}else if(PlayerPrefs.GetInt ("ParkingPlace") == 18) {
			if(other.gameObject.tag=="L13"){
				xyz[0]=true;
			}
			else if (other.gameObject.tag == "L18") {
				xyz[2]=true;
			}
			else if (other.gameObject.tag == "L18-1") {
				xyz[0]=false;
			}
		} else if(PlayerPrefs.GetInt ("ParkingPlace") == 20) {
			// At place 20 the same "L13" zone disarms index 0 and asks for the higher camera,
			// while "L18-1" arms it again.
			if(other.gameObject.tag=="L13"){
				xyz[0]=false;
				xyz[3]=true;
			}
			else if (other.gameObject.tag == "L18-1") {
				xyz[0]=true;
			}
			else if (other.gameObject.tag == "L18") {
				xyz[2]=true;
			}
		} else if(PlayerPrefs.GetInt ("ParkingPlace") == 21) {
			// Place 21 uses two zone pairs with opposite meanings: "L2" and "L4-1" arm the check,
			// while "L2-1" and "L4" disarm it.
			if(other.gameObject.tag=="L2"){
				xyz[0]=true;
			}
			else if (other.gameObject.tag == "L2-1") {
				xyz[0]=false;				
			}
			else if (other.gameObject.tag == "L4") {
				xyz[0]=false;
			}
			else if (other.gameObject.tag == "L4-1") {
				xyz[0]=true;
			}
		}else if(PlayerPrefs.GetInt ("ParkingPlace") == 23) {
			if(other.gameObject.tag=="L13"){
				xyz[0]=true;
				xyz[2]=true;
			}
			else if (other.gameObject.tag == "L18") {
				xyz[3]=true;
			}
			else if (other.gameObject.tag == "L18-1") {
				xyz[0]=false;
			}
		}
		
	}
	//////////////////////////////////////////////
	//        FOR STEERING WHEEL 
	//////////////////////////////////////////////
	public void Sensivity(){
		// Maps the stored sensitivity 0 to 6 onto three settings together: the SteeringWheel
		// maximum angle, the low-speed steering limit and the tilt multiplier. Example: level 4
		// gives 350, 30 and 50. Any other value changes nothing and leaves the field values as
		// they are. Start calls it once.
		if (PlayerPrefs.GetInt ("Sensivity") == 0) {
			GameObject go= GameObject.Find("MainCamera");
			SteeringWheel sw=go.GetComponent<SteeringWheel>();
			sw.maximumSteeringAngle = 320;
			lowspeedSteer=25;
			tiltangle=45;
		}
		else if (PlayerPrefs.GetInt ("Sensivity") == 1) {			
			GameObject go= GameObject.Find("MainCamera");
			SteeringWheel sw=go.GetComponent<SteeringWheel>();	
			sw.maximumSteeringAngle = 325;
			lowspeedSteer=26;
			tiltangle=46;
		}
		else if (PlayerPrefs.GetInt ("Sensivity") == 2) {	
			GameObject go= GameObject.Find("MainCamera");
			SteeringWheel sw=go.GetComponent<SteeringWheel>();	
			sw.maximumSteeringAngle = 330;
			lowspeedSteer=27;
			tiltangle=47;
		}
		else if (PlayerPrefs.GetInt ("Sensivity") == 3) {	
			GameObject go= GameObject.Find("MainCamera");
			SteeringWheel sw=go.GetComponent<SteeringWheel>();	
			sw.maximumSteeringAngle = 340;
			lowspeedSteer=28;
			tiltangle=48;
		}
		else if (PlayerPrefs.GetInt ("Sensivity") == 4) {		
			GameObject go= GameObject.Find("MainCamera");
			SteeringWheel sw=go.GetComponent<SteeringWheel>();	
			sw.maximumSteeringAngle = 350;
			lowspeedSteer=30;
			tiltangle=50;
		}
		else if (PlayerPrefs.GetInt ("Sensivity") == 5) {	
			GameObject go= GameObject.Find("MainCamera");
			SteeringWheel sw=go.GetComponent<SteeringWheel>();	
			sw.maximumSteeringAngle = 355;
			lowspeedSteer=32;
			tiltangle=52;
		}
		else if (PlayerPrefs.GetInt ("Sensivity") == 6) {	
			GameObject go= GameObject.Find("MainCamera");
			SteeringWheel sw=go.GetComponent<SteeringWheel>();	
			sw.maximumSteeringAngle = 360;
			lowspeedSteer=33;
			tiltangle=53;
		}
	}
	//////////////Extra for safty///////////////
	public void breakCar(){
		// Sets a very large brake on all four wheels. Because moveCar rewrites every brakeTorque
		// on its next call, this holds only until the next Update unless it is called again.
		RearLeftWheel.brakeTorque = 25000;
		RearRightWheel.brakeTorque = 25000;
		FrontLeftWheel.brakeTorque = 25000;
		FrontRightWheel.brakeTorque = 25000;
	}
}
