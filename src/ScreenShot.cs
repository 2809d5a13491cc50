/*
 * Keeps one instance alive across scene loads and destroys later duplicates. Releasing S saves a
 * screenshot at three times the screen resolution into a Screen folder beside the data folder.
 */
using UnityEngine;
using System.IO;
using System;

public class ScreenShot : MonoBehaviour {
	public static ScreenShot scrsh;
	
	// Use this for initialization
	void Awake() {
		if (scrsh == null)
		{
			DontDestroyOnLoad(gameObject);
			scrsh = this;
		}
		else if (scrsh != this)
		{
			Destroy(gameObject);
		}
	}

	void Start () {
		if(!Directory.Exists(Application.dataPath + "/../Screen"))
		{
			Directory.CreateDirectory(Application.dataPath + "/../Screen");
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyUp(KeyCode.S)){
			// Colons in the time are replaced because file names on Windows cannot contain them.
			ScreenCapture.CaptureScreenshot(Application.dataPath + "/../Screen/" + "Screen" + DateTime.Now.ToLongTimeString().Replace(":", "-") + ".png",3);
			Debug.Log(Application.dataPath + "/../Screen/" + "Screen" + DateTime.Now.ToLongTimeString().Replace(":", "-") + ".png");
		}
	}


}
