/*
 * Drives a four-wheeled vehicle through WheelColliders. FixedUpdate applies rear motor torque from
 * RaceFactor and sets front steer angles, scaled by the "Steer" object's value. Update spins and
 * yaws the wheel meshes and applies or releases the rear brakes. The UI handlers set RaceFactor
 * and the brake flag, and both loops then read them.
 */
using UnityEngine;
using System.Collections; public class TractorControlFLAT : MonoBehaviour
{
	public Texture aTexture;
		 
 	
	public WheelCollider WheelFL;
    public WheelCollider WheelFR;
    public WheelCollider WheelRL;
    public WheelCollider WheelRR;
     
    public Transform WheelFLtransform;
    public Transform WheelFRtransform;
    public Transform WheelRLtransform;
    public Transform WheelRRtransform;
	

 

   public float decellarationSpeed = 5f;
   public float lowestSteerAtSpeed = 50f;
   public float lowSpeedSteerAngel = 10f;
   public float highSpeedSteerAngel = 1f;
   public float MaxMotorTorque = 20f;
   public float maxSteerAngle = 10f;
   public float topSpeed = 70f;
   public float maxReverseSpeed = 25f;

		public float RaceFactor;
		public float currentSpeed;

    
   bool isbreak;
    
	
	void Start()
	{
		isbreak=false;
		 
		 // Moves the centre of mass to y = -0.75 and then to z = 0.5. The second line reads back
		 // the y set here, so both changes survive.
		 GetComponent<Rigidbody>().centerOfMass = new Vector3(this.GetComponent<Rigidbody>().centerOfMass.x, -0.75f, this.GetComponent<Rigidbody>().centerOfMass.z);
		 GetComponent<Rigidbody>().centerOfMass = new Vector3(this.GetComponent<Rigidbody>().centerOfMass.x,this.GetComponent<Rigidbody>().centerOfMass.y, 0.5f);

		 AudioSource audio = GetComponent<AudioSource> ();
		audio.Play ();
	
	}
	
	

	void FixedUpdate ()
	{
		controle();
	}

	void Update()
	{
		 

		// Turns each mesh rpm/120 revolutions per second, so 60 rpm gives 180 degrees per second,
		// scaled by this frame's deltaTime.
		WheelFLtransform.Rotate (WheelFL.rpm / 120 * 360 * Time.deltaTime, 0, 0);
		WheelFRtransform.Rotate (WheelFR.rpm / 120 * 360 * Time.deltaTime, 0, 0);
		WheelRLtransform.Rotate (WheelRL.rpm / 120 * 360 * Time.deltaTime, 0, 0);
		WheelRRtransform.Rotate (WheelRR.rpm / 120 * 360 * Time.deltaTime, 0, 0);
		
		Vector3 temp1 = WheelFLtransform.localEulerAngles;
		// The front mesh yaw follows the collider's steer angle, offset by the mesh's own z
		// rotation.
		temp1.y = WheelFL.steerAngle - WheelFLtransform.localEulerAngles.z;
		WheelFLtransform.localEulerAngles = temp1;
		
		Vector3 temp2 = WheelFRtransform.localEulerAngles;
		temp2.y = WheelFR.steerAngle - WheelFRtransform.localEulerAngles.z;
		WheelFRtransform.localEulerAngles = temp2;

		 // Brakes act only on the rear wheels, and only while isbreak is set by onLeave.
		 if(isbreak)
		 {
			WheelRL.brakeTorque =20f; 
			WheelRR.brakeTorque =20f; 
 
			
			 

	 		}
		else if (!isbreak)
		{
 			WheelRL.brakeTorque =  0;
			WheelRR.brakeTorque =  0;
 
			 
			}  
 
	}

	  void controle()
	 {
	 
      // Approximates km/h from the rear-left wheel: about 2πr × rpm × 60 / 1000. For example,
      // radius 0.5 at 100 rpm gives 6 × 0.5 × 100 × 60 / 1000 = 18.
      currentSpeed = (6 * WheelRL.radius * WheelRL.rpm * 60) / 1000;
      currentSpeed = Mathf.Round (currentSpeed);
	  
	  // Lerp clamps speedFactor to [0,1]. With the defaults, 0 m/s allows 10 degrees, 25 m/s
	  // allows 5.5, and 50 m/s or more allows 1.
	  float speedFactor = (GetComponent<Rigidbody>().velocity.magnitude /lowestSteerAtSpeed);
      float currentSteerAngle = Mathf.Lerp (lowSpeedSteerAngel, highSpeedSteerAngel, speedFactor);
		 
		 currentSpeed = (6 * WheelRL.radius * WheelRL.rpm * 60) / 1000;
		 currentSpeed = Mathf.Round (currentSpeed);
		 
		 speedFactor = (GetComponent<Rigidbody>().velocity.magnitude /lowestSteerAtSpeed);
		 currentSteerAngle = Mathf.Lerp (lowSpeedSteerAngel, highSpeedSteerAngel, speedFactor);

		 // Torque is applied only while RaceFactor is nonzero and speed lies strictly between
		 // -maxReverseSpeed and topSpeed. Otherwise it drops to 0 and the vehicle coasts.
		 if(RaceFactor!=0 && currentSpeed<topSpeed && currentSpeed>-maxReverseSpeed)
		 {
				WheelRL.motorTorque = MaxMotorTorque* RaceFactor;
				WheelRR.motorTorque = MaxMotorTorque *RaceFactor;
		 }
		 else
		 {
		 
		 WheelRL.motorTorque =  0;
		 WheelRR.motorTorque =  0;
		 }

		 // Needs an object named "Steer" that carries SteeringScriptCS; it is looked up every
		 // physics step.
		 GameObject obj= GameObject.Find("Steer");
        SteeringScriptCS steering = obj.GetComponent<SteeringScriptCS> ();
		// The speed-limited angle is multiplied by the steering control's value before both front
		// wheels take it.
		currentSteerAngle = currentSteerAngle * steering.GetClampedValue ();
		 WheelFL.steerAngle = currentSteerAngle;
		 WheelFR.steerAngle =currentSteerAngle;

		 
		 }
		 
		 /// <summary>
		 /// Sets RaceFactor to -1, which gives negative motor torque (-20 with the defaults), and
		 /// releases the brake.
		 /// </summary>
		 public void onRace()
		{
			
			 print("aaa");
 
			isbreak = false;
			RaceFactor = -1;
		}
		 
		/// <summary>
		/// Cuts the motor torque and sets the brake.
		/// </summary>
		public void onLeave()
		{
			RaceFactor = 0;
			isbreak = true;

			Debug.Log("break");
		
		}
		/// <summary>
		/// Releases the brake and sets RaceFactor to 1, which gives positive motor torque.
		/// </summary>
		public void onBreak()
		{
			isbreak = false;
			RaceFactor = 1;
		 
		}	
		 
		 
	/// <summary>
	/// Loads "Level 3" without touching Time.timeScale.
	/// </summary>
	public void onTest()
		{
			Application.LoadLevel("Level 3");
		}
	 
 
}
