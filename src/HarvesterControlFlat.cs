/*
 * Drives a four-wheeled vehicle with rear-wheel torque and brakes and front-wheel steering, set in
 * each physics step, while each frame spins and turns the wheel meshes to match the colliders.
 * Motor direction comes from RaceFactor, which onRace, onLeave and onBreak set to 1, 0 or -1.
 * onLeave also sets isbreak to hold the rear brakes. Steering is scaled down as speed rises and
 * then by a SteeringScriptCS found on the object named Steer.
 */
using UnityEngine;

public class HarvesterControlFlat : MonoBehaviour
{

    public WheelCollider WheelFL;
    public WheelCollider WheelFR;
    public WheelCollider WheelRL;
    public WheelCollider WheelRR;

    public Transform WheelFLtransform;
    public Transform WheelFRtransform;
    public Transform WheelRLtransform;
    public Transform WheelRRtransform;


    public float RaceFactor;
    public float currentSpeed;
    /// <summary>
    /// Set only by onRace, onLeave and onBreak; when true, both Update and controle put 15 brake
    /// torque on the rear wheels.
    /// </summary>
    bool isbreak;

    public float decellarationSpeed = 5.0f;
    public float lowestSteerAtSpeed = 50.0f;
    public float lowSpeedSteerAngel = 10.0f;
    //lowest Hight Speed Steer Angle
    public float highSpeedSteerAngel = 1.0f;
    public float MaxMotorTorque = 20;
    public float maxSteerAngle = 10;
    public float topSpeed = 70;
    public float maxReverseSpeed = 25;


    void Start()
    {
        isbreak = false;
        // Moves the centre of mass, in the rigidbody's local space, to y 0.75 and z 0.5 and keeps
        // x; the second read picks up the first write, so both changes stay.
        Vector3 temp = GetComponent<Rigidbody>().centerOfMass;
        temp.y = 0.75f;
        GetComponent<Rigidbody>().centerOfMass = temp;

        temp = GetComponent<Rigidbody>().centerOfMass;
        temp.z = 0.5f;
        GetComponent<Rigidbody>().centerOfMass = temp;
    }

    void FixedUpdate()
    {
        controle();
    }

    void Update()
    {
        //forces tyres (for nice animation)
        WheelFLtransform.Rotate(WheelFL.rpm / 120 * 360 * Time.deltaTime, 0, 0);
        WheelFRtransform.Rotate(WheelFR.rpm / 120 * 360 * Time.deltaTime, 0, 0);
        WheelRLtransform.Rotate(WheelRL.rpm / 120 * 360 * Time.deltaTime, 0, 0);
        WheelRRtransform.Rotate(WheelRR.rpm / 120 * 360 * Time.deltaTime, 0, 0);

        //turns tyres (for nice animation)
        Vector3 temp = WheelFLtransform.localEulerAngles;
        // Yaws the front meshes to the collider's steer angle, offset by the mesh's own z angle.
        temp.y = WheelFL.steerAngle - WheelFLtransform.localEulerAngles.z;
        WheelFLtransform.localEulerAngles = temp;

        temp = WheelFRtransform.localEulerAngles;
        temp.y = WheelFR.steerAngle - WheelFRtransform.localEulerAngles.z;
        WheelFRtransform.localEulerAngles = temp;

        if (isbreak)
        {
            WheelRL.brakeTorque = 15;
            WheelRR.brakeTorque = 15;
        }
        else if (!isbreak)
        {
            WheelRL.brakeTorque = 0;
            WheelRR.brakeTorque = 0;
        }


    }



    void controle()
    {
        // Speed in km/h from the rear-left wheel rpm, treating the circumference as 6 times the
        // radius: radius 0.5 and 100 rpm give 6 * 0.5 * 100 * 60 / 1000 = 18.
        currentSpeed = (((2 * 3 * WheelRL.radius) * WheelRL.rpm) * 60) / 1000; //calculate car speed
        currentSpeed = Mathf.Round(currentSpeed); //round speed


        //steering (Get_Rigidbody_Speed/(divide by) 50(km/h)         
        float speedFactor = (GetComponent<Rigidbody>().velocity.magnitude / lowestSteerAtSpeed);
        float currentSteerAngle = Mathf.Lerp(lowSpeedSteerAngel, highSpeedSteerAngel, speedFactor);

        // With no Vertical input the rear wheels brake at decellarationSpeed so the vehicle slows
        // down, or at 15 while onLeave holds the brake.
        if (!Input.GetButton("Vertical"))
        {
            WheelRR.brakeTorque = isbreak ? 15 : decellarationSpeed;
            WheelRL.brakeTorque = isbreak ? 15 : decellarationSpeed;
        }
        else
        {
            WheelRR.brakeTorque = 0;
            WheelRL.brakeTorque = 0;
        }

        // Torque is cut once speed reaches topSpeed or falls to -maxReverseSpeed.
        if ((currentSpeed < topSpeed) && (currentSpeed > -maxReverseSpeed))
        {
            //forward movement
            WheelRL.motorTorque = MaxMotorTorque * Mathf.Clamp(Input.GetAxis("Vertical"), -1, 1);
            WheelRR.motorTorque = MaxMotorTorque * Mathf.Clamp(Input.GetAxis("Vertical"), -1, 1);
        }
        else
        {
            WheelRL.motorTorque = 0;
            WheelRR.motorTorque = 0;
        }
        //steer car
        currentSteerAngle = currentSteerAngle * Input.GetAxis("Horizontal");
        WheelFL.steerAngle = currentSteerAngle;
        WheelFR.steerAngle = currentSteerAngle;

        currentSpeed = (((2 * 3 * WheelRL.radius) * WheelRL.rpm) * 60) / 1000; //calculate car speed
        currentSpeed = Mathf.Round(currentSpeed); //round speed


        //steering (Get_Rigidbody_Speed/(divide by) 50(km/h)         
        speedFactor = (GetComponent<Rigidbody>().velocity.magnitude / lowestSteerAtSpeed);
        currentSteerAngle = Mathf.Lerp(lowSpeedSteerAngel, highSpeedSteerAngel, speedFactor);

        // These RaceFactor-based torques replace the input-based ones set above within the same
        // step.
        if ((currentSpeed < topSpeed) && (currentSpeed > -maxReverseSpeed))
        {
            //forward movement
            WheelRL.motorTorque = MaxMotorTorque * RaceFactor;
            WheelRR.motorTorque = MaxMotorTorque * RaceFactor;
        }
        else
        {
            WheelRL.motorTorque = 0;
            WheelRR.motorTorque = 0;
        }
        // Runs each physics step and needs an object named Steer that holds a SteeringScriptCS;
        // the steer angle set from the Horizontal axis above is replaced here.
        GameObject go = GameObject.Find("Steer");
        SteeringScriptCS steering = go.GetComponent<SteeringScriptCS>();
        currentSteerAngle *= steering.GetClampedValue();
        WheelFL.steerAngle = currentSteerAngle;
        WheelFR.steerAngle = currentSteerAngle;
    }

    public void onRace()
    {
        RaceFactor = 1;   
        isbreak = false;   
    }

    public void onLeave()
    {
        RaceFactor = 0;
        isbreak = true;
    }

    public void onBreak()
    {
        RaceFactor = -1;
        isbreak = false;
        
    }
}
