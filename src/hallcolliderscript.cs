/*
 * Counts trigger contacts with objects tagged "CubeCollider", destroying each, and shows progress
 * as a percentage of 176. At a rounded 85 percent it requests ads, records the level, shows
 * Success and stops time. onClick loads "Spary".
 */
using UnityEngine;
using UnityEngine.UI;

public class hallcolliderscript : MonoBehaviour
{
		public float count;
		float t = 0;

		public Text tt;

		public GameObject Success;
		public GUIStyle guiStyle;
		private Texture2D texture;

		void Start ()
		{
			count = 0;
				Success.SetActive (false);
				Time.timeScale = 1;
		}

		void Update ()
		{


		
        tt.text= Mathf.Round (count/176 *100) .ToString()+" % Done !";
			// This needs an exact match: 149 pieces give 84.66 and 150 give 85.23, both rounding
			// to 85. An active Success stops re-firing.
			if (Mathf.Round (count / 176 * 100) == 85 && !Success.activeSelf) {
					Invoke ("LoadLevelSpray", 0);
			}
		}

		public void OnTriggerEnter (Collider other)
		{
				if (other.gameObject.tag == "CubeCollider") {
						count++;
						Destroy (other.gameObject);
				}
		}

		void LoadLevelSpray ()
		{
			AdsManager.Instance.ShowInterstitial();
			AdsManager.Instance.nativeaddLarge();
			PlayerPrefs.SetInt("levelsCleared", Mathf.Max(PlayerPrefs.GetInt("levelsCleared", 0), Application.loadedLevel));
				Success.SetActive (true);
				Time.timeScale = 0;
		}
		public void onClick ()
		{
				Application.LoadLevel ("Spary");
				Time.timeScale = 1;
		}
}
