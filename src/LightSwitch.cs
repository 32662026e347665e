/*
 * Toggles the first two objects tagged Spotlight and sets the object tagged dir to intensity 0
 * when a spotlight turns on, or 0.6 when one turns off.
 */
using UnityEngine;

public class LightSwitch : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
	public void Switch (){
		GameObject[] spotlights = GameObject.FindGameObjectsWithTag ("Spotlight");
		GameObject directionalLight = GameObject.FindGameObjectWithTag ("dir");
		// Needs at least two Spotlight objects; the last one handled sets the final intensity.
		for(int i=0; i<=1 ;i++)
		{
			if (spotlights [i].GetComponent<Light> ().enabled) 
			{
				spotlights [i].GetComponent<Light> ().enabled = false;
                directionalLight.GetComponent<Light>().intensity = 0.6f;
			} else {
				spotlights [i].GetComponent<Light> ().enabled = true;
                directionalLight.GetComponent<Light>().intensity = 0f;
            }
		}

	}
	public void Off(){


	}
}
