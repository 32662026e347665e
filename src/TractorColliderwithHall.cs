/*
 * Ends the level when this object enters a trigger tagged "h": it records progress, slows time
 * almost to a stop, shows the Success panel and requests ads. onClick resets time and loads "Level
 * 1".
 */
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
			
			// Keeps the highest build index cleared; replaying an earlier level does not lower it.
			PlayerPrefs.SetInt("levelsCleared", Mathf.Max(PlayerPrefs.GetInt("levelsCleared", 0), Application.loadedLevel));
			
			 
			 // A tiny scale leaves the scene nearly frozen behind the panel; onClick sets it back
			 // to 1.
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
