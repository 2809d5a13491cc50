/*
 * Shows a rotating spinner only on the first Start in the session. After 5 real seconds it sends
 * ProveriInterstitialPocetak to Komunikacija. The reply arrives in ProverioInterstitialPocetak:
 * "ima" stops the spinner and shows ContinueButton, and any other value hides this object.
 * Pressing and releasing the mouse on DuggmeContinue sends Reklame and hides this object half a
 * second later. Every later Start hides the object at once.
 */
using UnityEngine;
using System.Collections;

public class LoaderPocetak : MonoBehaviour {

	/// <summary>
	/// Static, so it is shared by all instances and is cleared after the first Start.
	/// </summary>
	static bool pocetak = true;	
	string rez = string.Empty;		
	bool spinnerActive;		// ispituje da li je objekt spinnerCoka aktivan

	public GameObject ContinueButton, spinner, Komunikacija;

	// Use this for initialization

	void Start () {

		if (pocetak)
			{
			spinnerActive = true;
			pocetak = false;
			StartCoroutine ("CekajReklame"); 
			}
		else
			{
			spinnerActive = false;
			gameObject.SetActive (false);		
			}
		}


	IEnumerator CekajReklame()
		{
		// Realtime waiting ignores Time.timeScale.
		yield return new WaitForSecondsRealtime (5);
		ProveriInterstitialPocetak();
		}

	void ProveriInterstitialPocetak() 
		{
		Komunikacija.SendMessage ("ProveriInterstitialPocetak");
		}

	public void ProverioInterstitialPocetak(string s)
		{
		if (s == "ima") 
			{
			spinnerActive = false;
			ContinueButton.SetActive (true);
			spinner.SetActive (false);
			}
		else
			{
			gameObject.SetActive (false);
			}
		}
		
	// Update is called once per frame
	void Update () {
		
		if (spinnerActive)
			spinner.transform.Rotate (0, 0, -7);


		// A press stores the name of the object that was hit, and a Duggme button plays its press
		// animation forward.
		if (Input.GetMouseButtonDown (0)) {
			rez = RaycastFunct (Input.mousePosition);

			if (rez != string.Empty) {
                AnimateButton (GameObject.Find (rez), 1);
			}
		}

		// A release plays the animation in reverse, skipping "Zatamni". The action runs only if
		// the release hits the same object as the press.
		if  (Input.GetMouseButtonUp (0) && rez != string.Empty && rez != "Zatamni")
			{
			AnimateButton (GameObject.Find(rez), 2);
				string s = RaycastFunct (Input.mousePosition);
			    if (rez == s)
					{							
					switch (s)
						{						
						case "DuggmeContinue":
						// v funkcija ide prekknada reklama
						StopCoroutine ("Reklame");
						StartCoroutine ("Reklame");														
						break;
						}
					}						   
			}
		}

	IEnumerator Reklame()
		{
		Komunikacija.SendMessage ("Reklame");
        yield return new WaitForSeconds(0.5f);
        gameObject.SetActive (false);
		}


	void AnimateButton(GameObject btn, int Onoff)
		{
		if (Onoff == 1) {
			if (btn.name.Contains ("Duggme")) {
					btn.GetComponent<Animation> () ["DugmeAnim"].speed = 1;
					btn.GetComponent<Animation> ().Play ("DugmeAnim");						
			}				
		} else {
			if (btn.name.Contains ("Duggme")) {
				// Speed -1 with normalizedTime 1 plays the clip from its end back to the start.
				btn.GetComponent<Animation> () ["DugmeAnim"].speed = -1;
				btn.GetComponent<Animation> () ["DugmeAnim"].normalizedTime = 1;
				btn.GetComponent<Animation> ().Play ("DugmeAnim");											
			}
		}
	}

	string RaycastFunct(Vector3 tach)
		{
		RaycastHit hit;
		Ray ray = Camera.main.ScreenPointToRay (tach + (Vector3.forward * 4.71f));

			// Casts up to 30 units and returns the name of the hit transform, or an empty string
			// when nothing is hit.
			if (Physics.Raycast (ray, out hit, 30)) {
				return hit.transform.name;
			}
				else
					return string.Empty;
		}
}
