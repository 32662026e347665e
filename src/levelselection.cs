/*
 * Shows lock overlays for levels past saved progress and loads the scene of a chosen level once it
 * is unlocked.
 */
using UnityEngine;

public class levelselection : MonoBehaviour {

	public static int levelSelected = 1;
	public GameObject loadingScreen;
    public GameObject[] levelLock;
	// Use this for initialization
	void Start () {
        Time.timeScale = 1;
        AdsManager.Instance.ShowBannerAtTop();
        AdsManager.Instance.Nativealargedestroy();
        AdsManager.Instance.ShowHeyzappadd();
        // Activates the overlays from index levelsCleared to the end; with 2 cleared, indices 2
        // onward are shown.
        for (int i = PlayerPrefs.GetInt("levelsCleared", 0); i < levelLock.Length; i++)
        {
          levelLock[i].SetActive(true);
        }
	}

	// Update is called once per frame
	void Update () {

	}

	public void closeBtn(){

		Application.LoadLevel("Main Menu");
	}

    public void levelSelectBtn(int levelNum)
    {
       
        // Allows levelNum up to levelsCleared + 1, for example 3 when 2 are cleared; levelNum is
        // also the build index loaded, and the static levelSelected keeps it across the scene
        // load.
        if (PlayerPrefs.GetInt("levelsCleared", 0) + 1 >= levelNum)
        {
            
            loadingScreen.SetActive(true);
            levelSelected = levelNum;
            Application.LoadLevel(levelNum);
        }
    }

}
