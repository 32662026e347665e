/*
 * Counts trigger contacts with objects tagged "fasal", destroying each, and shows progress as a
 * percentage of 176. At a rounded 99 percent it records the level, stops time, shows Success and
 * requests ads. onClick loads "trolly".
 */
using UnityEngine;
using UnityEngine.UI;

public class fasalColliderScript : MonoBehaviour
{
		public float count = 0;

		public GameObject Success;
		public GameObject interactive;
		float t = 0;
	public Text tt;
		public GUIStyle guiStyle;

		void Start ()
		{
				Success.SetActive (false);
				interactive.SetActive (true);
				
		}

		void Update ()
		{
			
		tt.text = Mathf.Round (count/176 *100).ToString()+"% Done !";




			// This needs an exact match: 174 or 175 pieces round to 99. The activeSelf check stops
			// repeat calls once Success shows.
			if (Mathf.Round (count / 176 * 100) == 99 && !Success.activeSelf) {
					Invoke ("LoadLevelSpray", 0);
			}
		}

		public void OnTriggerEnter (Collider other)
		{
				if (other.gameObject.tag == "fasal") {
						
						count++;
						Destroy (other.gameObject);
				}
		}

		void LoadLevelSpray ()
		{
				Time.timeScale = 0;
			PlayerPrefs.SetInt("levelsCleared", Mathf.Max(PlayerPrefs.GetInt("levelsCleared", 0), Application.loadedLevel));
				Success.SetActive (true);
				interactive.SetActive (false);
			AdsManager.Instance.ShowInterstitial();
			AdsManager.Instance.nativeaddLarge();
		}

		public void onClick ()
		{
				Application.LoadLevel ("trolly");
		}
}
