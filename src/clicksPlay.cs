/*
 * Pauses and resumes play. onPause nearly stops time, mutes audio, swaps the interactive UI for
 * the pause image and requests ads; onPauseExit undoes each step and removes the large native ad.
 * menu and Restart reset time before loading scene 0 or reloading the current scene.
 */
using UnityEngine;

public class clicksPlay:MonoBehaviour
{
	public GameObject interactive;


	public GameObject pauseImage;
	public bool paused ;
	

	void Start()
	{
		interactive.SetActive(true);
		 
		pauseImage.SetActive (false);


		 paused = false;
		
		
		
	}

	void Update()
	{
		// Escape flips between onPause and onPauseExit, which keep paused in step for the buttons too.
		if(Input.GetKeyDown("escape")) 
		{
			 
			if (!paused) {
				
				onPause();
				paused = true;
				
			} else {
				
				onPauseExit();
				paused = false;
				
			}
			
		}
	}
	
	
	public void onPause()
	{
			
		Time.timeScale = 0.0001f;
		AdsManager.Instance.ShowUnityAdd();
		AdsManager.Instance.nativeaddLarge();
		AudioListener.pause = true;
		pauseImage.SetActive(true);
		interactive.SetActive (false);
		paused = true;

		
	}
	public void onPauseExit()
	{
			
		Time.timeScale = 1f;
		pauseImage.SetActive(false);
		interactive.SetActive (true);
		AudioListener.pause = false;
		AdsManager.Instance.Nativealargedestroy();
		paused = false;
		
		
	}
	
	public void menu()
	{	
		Time.timeScale=1;
		Application.LoadLevel(0);
	}
	
	public void Restart()
		{
			// Time.timeScale is static and carries across scene loads, so it is reset before
			// loading.
			Time.timeScale=1;
			Application.LoadLevel(Application.loadedLevel);
		}
		
	 
}
