using UnityEngine;

public class LightSwitch : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
	public void Switch (){
		GameObject[] tagObj = GameObject.FindGameObjectsWithTag ("Spotlight");
		GameObject tagObj1 = GameObject.FindGameObjectWithTag ("dir");
		// Needs at least two "Spotlight" objects or indexing throws; any beyond two are left
		// alone.
		for(int i=0; i<=1 ;i++)
		{
			if (tagObj [i].GetComponent<Light> ().enabled) 
			{
				tagObj [i].GetComponent<Light> ().enabled = false;
                // The directional light follows whichever spotlight is toggled last.
                tagObj1.GetComponent<Light>().intensity = 0.6f;
			} else {
				tagObj [i].GetComponent<Light> ().enabled = true;
                tagObj1.GetComponent<Light>().intensity = 0f;
            }
		}

	}
	public void Off(){


	}
}
