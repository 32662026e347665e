/*
 * On start, hides the loading, quit and help panels and shows banner and interstitial ads. Each
 * frame, a new touch hides the help box, and Escape toggles the quit dialog, with quitbool
 * tracking whether it is open. The buttons load the level-select scene, open store pages, share,
 * or quit.
 */
using UnityEngine;

public class mainmenuScript : MonoBehaviour {

	public GameObject loading;
	public GameObject quitdialogue;
	public GameObject helpdialogue;
    public GameObject helpdialogbox;

    public bool helpbool;
	public bool quitbool;

	// Use this for initialization
	void Start () {
		Time.timeScale = 1;
		loading.SetActive (false);
		quitdialogue.SetActive (false);
		helpdialogue.SetActive (false);
        helpbool = false;
		quitbool = false;
		AdsManager.Instance.ShowBannerAtTop ();
		AdsManager.Instance.Nativealargedestroy ();
		AdsManager.Instance.ShowInterstitial ();
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                helpdialogbox.SetActive(false);
            }
        }
        // Opening the dialog also shows ads; a second Escape closes it without them.
        if (Input.GetKeyDown ("escape")) {
           
            if (!quitbool) 
            {
                quitdialogue.SetActive(true);
                AdsManager.Instance.ShowUnityAdd();
                AdsManager.Instance.nativeaddLarge ();

				quitbool = true;
			}else
			{
				quitdialogue.SetActive(false);
				quitbool = false;
			}
		}
	}

	public void play(){
		loading.SetActive (true);

		Application.LoadLevel ("levelselection");
	}
	public void more(){
		Application.OpenURL ("https://play.google.com/store/apps/dev?id=DEVELOPER_ID");
	}

	public void share(){
		SocialNetworks.ShareURL ("Real Tractor Farming & Harvesting 3D Sim 2017", "https://play.google.com/store/apps/details?id=APP_PACKAGE_ID");

	}
	public void rateus(){
		Application.OpenURL ("https://play.google.com/store/apps/details?id=APP_PACKAGE_ID");
	}

	public void onYes(){
		Application.Quit ();
	}
	/// <summary>
	/// Closes the dialog the same way a second Escape does, and also removes the large native ad
	/// opened with it.
	/// </summary>
	public void onNO(){
        quitdialogue.SetActive(false);
        quitbool = false;
        AdsManager.Instance.Nativealargedestroy();
    }
}
