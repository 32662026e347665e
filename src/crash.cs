/*
 * Shows the game-over screen on a collision with an object tagged "crash": time nearly stops,
 * audio pauses, the interactive UI hides and ads are requested. Start resets these for each run.
 */
using UnityEngine;

public class crash : MonoBehaviour {
	public GameObject gameover;
	public GameObject interactive;
	// Use this for initialization
	void Start () {
		Time.timeScale = 1;
		AudioListener.pause = false;
		interactive.SetActive(true);
		gameover.SetActive(false);
		AdsManager.Instance.Nativealargedestroy();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.tag == "crash") {
			Time.timeScale = 0.001f;
			AudioListener.pause = true;
            gameover.SetActive(true);
			interactive.SetActive(false);
			AdsManager.Instance.ShowInterstitial();
				AdsManager.Instance.nativeaddLarge();
		}
	}
}
