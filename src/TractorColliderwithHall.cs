using UnityEngine;
	
public class TractorColliderwithHall: MonoBehaviour {

    public GameObject Success;

	 void Start () {
	
       
		 
		Success.SetActive (false);
		 
		}

	 public void OnTriggerEnter(Collider other)
	 {
		 if (other.gameObject.tag == "h")
		 {
			
			// Saves the current scene's build index as the highest level cleared.
			PlayerPrefs.SetInt("levelsCleared",Application.loadedLevel);
			
			 
			 // Slows the game nearly to a stop; onClick puts the time scale back to 1 before
			 // loading.
			 Time.timeScale = 0.001f; 
                        Success.SetActive(true);
						 
                            AdsManager.Instance.ShowInterstitial();
                            AdsManager.Instance.nativeaddLarge();
		 }
	}

	public void onClick()
	{
		Time.timeScale = 1;
		Application.LoadLevel("Level 1");
		 
	}

	 
	}
