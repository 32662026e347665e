/*
 * Shrinks the "Daany" particle system each time its particles hit a "trolly"-tagged object and
 * briefly freezes the tractor; once the size falls below 0.2, it shows daany, destroys the
 * particles, frees the tractor and sets isloaded.
 */
using UnityEngine;

public class Particlecollision : MonoBehaviour {

	public GameObject daany;
	public static bool isloaded = false;
	// Use this for initialization
	void Start () {
	daany.SetActive (false);
		isloaded = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void OnParticleCollision (GameObject other){
		if(other.gameObject.tag == "trolly") {
			GameObject g=GameObject.Find ("Daany");
			ParticleSystem system = g.GetComponent<ParticleSystem>();
			system.startSize = system.startSize - 0.1f;
			// Each hit schedules the tractor to turn kinematic 0.1 seconds later.
			Invoke ("stoped", 0.1f);

			if(system.startSize < 0.2)
			{
				daany.SetActive (true);
			// Cancels the pending freeze so it cannot undo the release.
			CancelInvoke ("stoped");
			Invoke("release",0f);
			Object.Destroy(g);
			}
		



		}
	}
	public void release()
	{
		isloaded = true;
		GameObject g= GameObject.Find ("Player_Tractor");
		Rigidbody r = g.GetComponent<Rigidbody> ();
		r.isKinematic = false;
	}
	public void stoped()
	{
		GameObject g = GameObject.Find ("Player_Tractor");
		Rigidbody r = g.GetComponent<Rigidbody> ();
		r.isKinematic = true;
	}
}
