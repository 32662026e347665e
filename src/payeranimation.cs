/*
 * Plays the Take 001 animation while the playerCar rigidbody moves along its own forward axis, and
 * stops it otherwise.
 */
using UnityEngine;

public class payeranimation : MonoBehaviour {

	public Transform playerCar;
	
	private Rigidbody playerRigid;


	void Start () 
	{
		playerRigid = playerCar.GetComponent<Rigidbody>();
	}
	
	// Update is called once per frame
	void Update () {
		
		// Re-caches the rigidbody if playerCar's component has changed.
		if (playerRigid != playerCar.GetComponent<Rigidbody>()) 
		{
			playerRigid = playerCar.GetComponent<Rigidbody>();
		}
	}

	void LateUpdate(){

		float relativeSpeed = playerRigid.transform.InverseTransformDirection(playerRigid.velocity).z;
		relativeSpeed = relativeSpeed*3;

		// Speed is tripled before this check, so the clip plays above 5/3 m/s forward or backward.
		if(relativeSpeed<(-5) || relativeSpeed>5)
		{
			GetComponent<Animation>().Play("Take 001");
		}
		else
		{
			GetComponent<Animation>().Stop();
		}
	}
}
