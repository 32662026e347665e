using UnityEngine;

public class level1messg : MonoBehaviour {
	public GameObject msg;
	// Use this for initialization
	void Start () {
		// Shown every time the scene loads until click hides it.
		msg.SetActive(true);
	}
	
	public void click () {
		msg.SetActive(false);
		
	}
}
