/*
 * Drives a four-wheeled Unity vehicle on each physics step. FixedUpdate takes input from one of
 * two sources, chosen by mobileInput: touch pedals through DriveMobile, or on-screen button flags
 * plus keyboard axes through Drive. It then sets the engine pitch and gear from speed, adds
 * speed-dependent drag with a velocity cap, and moves each visible tire to its collider's pose.
 * The On/Off methods set direction flags, and CalcInput turns them into the vertical and
 * horizontal values that Drive reads. Awake caches the Rigidbody and the squared speed thresholds
 * that CapSpeed needs.
 */
using UnityEngine;

[System.Serializable]
public class CarControl : MonoBehaviour 
{
	/// <summary>
	/// Wheels and tires are paired by index, and AllignWheels walks exactly four of each. Only
	/// indices 0 and 1 steer, while all four get motor and brake torque.
	/// </summary>
	public WheelCollider[] wheels = new WheelCollider[4];
	public GameObject[] tires = new GameObject[4];

	//Center of Gravity
	public Vector3 centerOfGravity;

	//Input for Mobile
	public GUITexture gasPedal;
	public GUITexture brakePedal;
	public GUITexture leftPedal;
	public GUITexture rightPedal;

	//Variables
	public float maxTorque = 1000;
	public float maxReverseTorque = 500;
	public float maxSteer = 25;
	public float decellarationRate = 10;
	public bool mobileInput = false;

	/// <summary>
	/// EngineSound reads each entry as the top speed of a gear, in the same units as currentSpeed,
	/// so entries are expected in ascending order.
	/// </summary>
	public float []GearRatio;

	private int throttleInput;
	private float currentSpeed;
	public float maxSpeed = 150;
	public int gear;

	public AudioSource sound;

	public bool forward = false;
	public bool backward = false;
	public bool left = false;
	public bool right = false;
	public float vertical;
	public float horizontal;

	private float dragStartVelocity;
	private float dragMaxVelocity;

	public float maxDrag = 1.0f;
	private float maxVelocity;

	private float originalDrag;
	
	private Rigidbody rb;

	
	private float sqrDragStartVelocity;
	private float sqrDragVelocityRange;
	private float sqrMaxVelocity;

	public virtual void  Start (){
		GetComponent<Rigidbody>().centerOfMass = centerOfGravity;
	}

	public virtual void  Awake (){
		// All three thresholds start at half of maxSpeed, but Initialize receives maxSpeed itself
		// as the cap. With maxSpeed 150, drag applies above 75 and velocity is capped at 150.
		dragStartVelocity = maxSpeed/2;
		dragMaxVelocity = maxSpeed/2;
		maxVelocity = maxSpeed/2;
		originalDrag = GetComponent<Rigidbody>().drag;
		rb = GetComponent<Rigidbody>();
		Initialize (dragStartVelocity, dragMaxVelocity, maxSpeed, maxDrag);
	}

	//http://forum.unity3d.com/threads/79337-Drag-Curve
	public virtual void  Initialize ( float dragStartVelocity,   float dragMaxVelocity,   float maxVelocity,   float maxDrag  ){
		this.dragStartVelocity = dragStartVelocity;
		this.dragMaxVelocity = dragMaxVelocity;
		this.maxVelocity = maxVelocity;
		this.maxDrag = maxDrag;
		
		// Squared values let CapSpeed compare against sqrMagnitude without a square root.
		sqrDragStartVelocity = dragStartVelocity * dragStartVelocity;
		sqrDragVelocityRange = dragMaxVelocity * dragMaxVelocity - sqrDragStartVelocity;
		sqrMaxVelocity = maxVelocity * maxVelocity;
	}


	public virtual void  FixedUpdate (){
		// Torque is set before speed is measured, so EngineSound works from the currentSpeed
		// computed on the previous step.
		DriveMobile ();
		Drive ();
		EngineSound ();	
		CalculateSpeed (); 
		CapSpeed();
		AllignWheels();
	}

	public virtual void  AllignWheels (){
		for (var i = 0; i < 4; i++) {
			Quaternion rotation;
			Vector3 position;
			// The pose includes the collider's suspension travel, steering and spin, so the tire
			// mesh follows the simulation.
			wheels[i].GetWorldPose(out position, out rotation);
			tires[i].transform.position = position;
			tires[i].transform.rotation = rotation;
			}
	}

	public virtual void  CapSpeed (){
		Vector3 v = rb.velocity;
		var sqrmag = v.sqrMagnitude;
		if (sqrmag <= sqrDragStartVelocity) return;
		// Drag blends from originalDrag to maxDrag as squared speed crosses the range. For
		// example, with a start of 10 and a max of 20, a speed of 15 gives (225-100)/300 ≈ 0.42.
		// When start equals max, the range is zero, so drag jumps straight to maxDrag.
		GetComponent<Rigidbody>().drag = Mathf.Lerp (originalDrag, maxDrag, Mathf.Clamp01 ((sqrmag - sqrDragStartVelocity)/ sqrDragVelocityRange));
		if (sqrmag <= sqrMaxVelocity) return;
		// The direction is kept and only the magnitude is scaled down to maxVelocity.
		rb.velocity = v.normalized * maxVelocity;
	}

	public virtual void  CalculateSpeed (){
		// For example, 12.3 m/s doubles to 24.6 and rounds to 25.
		currentSpeed = GetComponent<Rigidbody>().velocity.magnitude * 2;
		currentSpeed = Mathf.Round(currentSpeed);
	}

	public virtual void  DriveMobile (){
		if (mobileInput == false) return;
		
		// Every touch is checked against all four pedals. A stationary touch over a pedal applies
		// it, while any ended touch releases each non-null pedal wherever it lifted.
		foreach (Touch touch in Input.touches){
			//Gas
			if (touch.phase == TouchPhase.Stationary){
				if (gasPedal.HitTest(touch.position)){
					throttleInput = 1;
					wheels[0].motorTorque = maxTorque * throttleInput;
					wheels[1].motorTorque = maxTorque * throttleInput;
					wheels[2].motorTorque = maxTorque * throttleInput;
					wheels[3].motorTorque = maxTorque * throttleInput;
				
					wheels[0].brakeTorque = 0;
					wheels[1].brakeTorque = 0;
					wheels[2].brakeTorque = 0;
					wheels[3].brakeTorque = 0;	
				}
			}
			else if (touch.phase == TouchPhase.Ended){
				if (gasPedal != null){
					throttleInput = 0;
					wheels[0].motorTorque = 0;
					wheels[1].motorTorque = 0;
					wheels[2].motorTorque = 0;
					wheels[3].motorTorque = 0;
				
					// After release, a small brake torque lets the car slow down instead of
					// rolling freely.
					wheels[0].brakeTorque = decellarationRate;
					wheels[1].brakeTorque = decellarationRate;
					wheels[2].brakeTorque = decellarationRate;
					wheels[3].brakeTorque = decellarationRate;
				}
			}
			//Brake
			if (touch.phase == TouchPhase.Stationary){
				if (brakePedal.HitTest(touch.position)){
					// The brake pedal reverses the motor at full maxTorque rather than setting
					// brakeTorque.
					throttleInput = -1;
					wheels[0].motorTorque = maxTorque * throttleInput;
					wheels[1].motorTorque = maxTorque * throttleInput;
					wheels[2].motorTorque = maxTorque * throttleInput;
					wheels[3].motorTorque = maxTorque * throttleInput;
				
					wheels[0].brakeTorque = 0;
					wheels[1].brakeTorque = 0;
					wheels[2].brakeTorque = 0;
					wheels[3].brakeTorque = 0;	
				}
			}
			else if (touch.phase == TouchPhase.Ended){
				if (brakePedal != null){
					throttleInput = 0;
					wheels[0].motorTorque = 0;
					wheels[1].motorTorque = 0;
					wheels[2].motorTorque = 0;
					wheels[3].motorTorque = 0;
				
					wheels[0].brakeTorque = decellarationRate;
					wheels[1].brakeTorque = decellarationRate;
					wheels[2].brakeTorque = decellarationRate;
					wheels[3].brakeTorque = decellarationRate;
				}
			}
			//Steering left
			if (touch.phase == TouchPhase.Stationary){
				if (leftPedal.HitTest(touch.position)){
					wheels[0].steerAngle = -maxSteer;
					wheels[1].steerAngle = -maxSteer;
				}
			}
			else if (touch.phase == TouchPhase.Ended){
				if (leftPedal != null){
					wheels[0].steerAngle = 0;
					wheels[1].steerAngle = 0;
				}
			}
			//Steering right
			if (touch.phase == TouchPhase.Stationary){
				if (rightPedal.HitTest(touch.position)){
					wheels[0].steerAngle = maxSteer;
					wheels[1].steerAngle = maxSteer;
				}
			}
			else if (touch.phase == TouchPhase.Ended){
				if (rightPedal != null){
					wheels[0].steerAngle = 0;
					wheels[1].steerAngle = 0;
				}
			}
		}
	}

	public virtual void  Drive (){
		if (mobileInput == true) return;
		//Acceleration
		wheels[0].motorTorque = maxTorque * vertical;
		wheels[1].motorTorque = maxTorque * vertical;
		wheels[2].motorTorque = maxTorque * vertical;
		wheels[3].motorTorque = maxTorque * vertical;
		wheels[0].steerAngle = maxSteer * horizontal;
		wheels[1].steerAngle = maxSteer * horizontal;
		//Acceleration from keyboard
		if (Input.GetAxis("Vertical") != 0){
			wheels[0].motorTorque = maxTorque * Input.GetAxis("Vertical");
			wheels[1].motorTorque = maxTorque * Input.GetAxis("Vertical");
			wheels[2].motorTorque = maxTorque * Input.GetAxis("Vertical");
			wheels[3].motorTorque = maxTorque * Input.GetAxis("Vertical");
		}
		//Steering from keyboard
		if (Input.GetAxis("Horizontal") != 0){
			wheels[0].steerAngle = maxSteer * Input.GetAxis("Horizontal");
			wheels[1].steerAngle = maxSteer * Input.GetAxis("Horizontal");
		}
		//Reversing
		if (!(Input.GetAxis("Vertical") >= 0) && !(wheels[0].rpm >= 0)){
			wheels[0].motorTorque = -maxReverseTorque;
			wheels[1].motorTorque = -maxReverseTorque;
			wheels[2].motorTorque = -maxReverseTorque;
			wheels[3].motorTorque = -maxReverseTorque;
		}
	}

	public virtual void  EngineSound (){

		// The loop leaves i at the first threshold that is above the current speed.
		int i = 0;
 
		for (; i < GearRatio.Length; i++) {
			if (GearRatio[i] > currentSpeed ) {
				break;
			}
		}
 
		float gearMinValue = 0;
		float gearMaxValue = 0;
 
		if (i == 0) {
			gearMinValue = 0;
		} else {
			gearMinValue = GearRatio[i-1];
		}
 
			gearMaxValue = GearRatio [i];
 
		// Pitch runs from 0.8 upward within each gear. For example, with GearRatio {20,40,60} and
		// speed 30, i is 1, so the pitch is (30-20)/(40-20)+0.8 = 1.3.
		var enginePitch = ((currentSpeed - gearMinValue) / (gearMaxValue - gearMinValue)) + 0.8f;
			sound.pitch = enginePitch;
			gear = i;
	}

	public virtual void  OnGUI (){
	}

	// Multi input code
	public virtual void  ForwardOn (){
		// Each of these handlers flips one flag and recomputes both axes, so any press order
		// yields a consistent result.
		print ("ForwardOn");
		forward = true; 
		CalcInput();
	}
	
	public virtual void  ForwardOff (){
		print ("ForwardOff");
		forward = false; 
		CalcInput();
	}
	
	public virtual void  BackwardOn (){
		print ("BackwardOn");
		backward = true; 
		CalcInput();
	}
	
	public virtual void  BackwardOff (){
		print ("BackwardOff");
		backward = false; 
		CalcInput();
	}
		
	public virtual void  LeftOn (){
		print ("LeftOn");
		left = true; 
		CalcInput();
	}
	
	public virtual void  LeftOff (){
		print ("LeftOff");
		left = false; 
		CalcInput();
	}
	
	public virtual void  RightOn (){
		print ("RightOn");
		right = true; 
		CalcInput();
	}
	
	public virtual void  RightOff (){
		print ("RightOff");
		right = false; 
		CalcInput();
	}
	
	public virtual void  CalcInput (){
		// Opposite flags cancel each other out to 0, and a single flag gives ±1.
		if (!backward && !forward)
			vertical = 0;
		else
		if (backward && forward)
			vertical = 0;
		else
		if (backward)
			vertical = -1;
		else
		if (forward)
			vertical = 1;
		
		
		if (!left && !right)
			horizontal = 0;
		else
		if (left && right)
			horizontal = 0;
		else
		if (left)
			horizontal = -1;
		else
		if (right)
			horizontal = 1;
	}

}
