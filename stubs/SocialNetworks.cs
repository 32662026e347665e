// Stand-in for the share plug-in: a share is only logged.
using UnityEngine;

public class SocialNetworks {
	public static void ShareURL (string title, string url) { Debug.Log ("share: " + title + " " + url); }
}
