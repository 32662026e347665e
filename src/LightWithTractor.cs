/*
 * Ends a level when a Tractor-tagged object enters this trigger while Particlecollision.isloaded
 * is set; onClick restores time and loads scene 1.
 */
using UnityEngine;

public class LightWithTractor : MonoBehaviour {

	public GameObject success;

	// Use this for initialization
	void Start () {
		success.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider other){
		if (other.gameObject.tag == "Tractor" && Particlecollision.isloaded) {
			Time.timeScale = 0.0001f;
			success.SetActive(true);
			// Keeps the larger of the saved value and this scene's build index, so replaying an
			// earlier level never lowers progress.
			PlayerPrefs.SetInt("levelsCleared", Mathf.Max(PlayerPrefs.GetInt("levelsCleared", 0), Application.loadedLevel));
			AdsManager.Instance.ShowInterstitial ();
			AdsManager.Instance.nativeaddLarge ();
		}
	}

	public void onClick(){
		Time.timeScale = 1;
		Application.LoadLevel (1);
		
	}




}
