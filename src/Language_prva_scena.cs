/*
 * Runs the language panel. Enabling it hides the settings screen, and Escape, the back button or
 * picking a language shows settings again and hides the panel. A pick stores a language key under
 * PlayerPrefs "setovan_jezik" and then sends Lokalizuj to XMLParser. Like any button here, a pick
 * counts only when the press and the release raycast to the same object name.
 */
using UnityEngine;

public class Language_prva_scena : MonoBehaviour {
	public GameObject SettingsEkran;
	public GameObject XMLParser;
	public GameObject Zvuci_obj;
	/// <summary>
	/// Name of the object hit on the press, or empty; it is held until the release.
	/// </summary>
	private string rez = string.Empty;
	
	void OnEnable() {
		SettingsEkran.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyUp(KeyCode.Escape)){
			SacuvajIZatvori();
		}
		
		if(Input.GetMouseButtonDown(0))
		{
			rez = RaycastFunct(Input.mousePosition);
			if (rez != string.Empty)
			{
				// GameObject.Find looks the object up again by name, so if two objects share a
				// name, the animated one may not be the one hit.
				AnimateButton(GameObject.Find(rez),1);
			}
		}
		if(Input.GetMouseButtonUp(0))
		{
			if (rez != string.Empty)
			{
				// Zatamni gets no release handling at all.
				if(rez != "Zatamni")
				{
					AnimateButton(GameObject.Find(rez),2);
					string temp = RaycastFunct(Input.mousePosition);
					// Releasing over a different object plays the release animation and sound but
					// changes no setting.
					if(rez == temp) 
					{
						// Each language case writes its key before sending Lokalizuj, then closes.
						// A name matching no case has no effect.
						switch(temp) {
						case "DugmeLanguageBack" :
							SacuvajIZatvori();
							break;
							
						case "DugmeEngleski" :
							PlayerPrefs.SetString("setovan_jezik" , "engleski");
							XMLParser.SendMessage("Lokalizuj");
							SacuvajIZatvori();
							break;
						
						case "DugmeFrancuski" : 
							PlayerPrefs.SetString("setovan_jezik" , "francuski");
							XMLParser.SendMessage("Lokalizuj");
							SacuvajIZatvori();
							break;
						case "DugmeArapski" : 
							PlayerPrefs.SetString("setovan_jezik" , "arapski");
							XMLParser.SendMessage("Lokalizuj");
							SacuvajIZatvori();
							break;
						case "DugmeDanski" : 
							PlayerPrefs.SetString("setovan_jezik" , "danski");
							XMLParser.SendMessage("Lokalizuj");
							SacuvajIZatvori();
							break;
						case "DugmeHolandski" : 
							PlayerPrefs.SetString("setovan_jezik" , "holandski");
							XMLParser.SendMessage("Lokalizuj");
							SacuvajIZatvori();
							break;
						case "DugmeHrvatski" : 
							PlayerPrefs.SetString("setovan_jezik" , "hrvatski");
							XMLParser.SendMessage("Lokalizuj");
							SacuvajIZatvori();
							break;
						case "DugmeItalijanski" : 
							PlayerPrefs.SetString("setovan_jezik" , "italijanski");
							XMLParser.SendMessage("Lokalizuj");
							SacuvajIZatvori();
							break;
						case "DugmeMalezijski" : 
							PlayerPrefs.SetString("setovan_jezik" , "malezijski");
							XMLParser.SendMessage("Lokalizuj");
							SacuvajIZatvori();
							break;
						case "DugmeNemacki" : 
							PlayerPrefs.SetString("setovan_jezik" , "nemacki");
							XMLParser.SendMessage("Lokalizuj");
							SacuvajIZatvori();
							break;
						case "DugmePoljski" : 
							PlayerPrefs.SetString("setovan_jezik" , "poljski");
							XMLParser.SendMessage("Lokalizuj");
							SacuvajIZatvori();
							break;
						case "DugmePortugalski" : 
							PlayerPrefs.SetString("setovan_jezik" , "portugalski");
							XMLParser.SendMessage("Lokalizuj");
							SacuvajIZatvori();
							break;
						case "DugmeRuski" : PlayerPrefs.SetString("setovan_jezik" , "ruski");
							XMLParser.SendMessage("Lokalizuj");
							SacuvajIZatvori();
							break;
						case "DugmeSpanski" : 
							PlayerPrefs.SetString("setovan_jezik" , "spanski");
							XMLParser.SendMessage("Lokalizuj");
							SacuvajIZatvori();
							break;
						case "DugmeSrpski" : 
							PlayerPrefs.SetString("setovan_jezik" , "srpski");
							XMLParser.SendMessage("Lokalizuj");
							SacuvajIZatvori();
							break;
						case "DugmeTajlandski" : 
							PlayerPrefs.SetString("setovan_jezik" , "tajlandski");
							XMLParser.SendMessage("Lokalizuj");
							SacuvajIZatvori();
							break;
						case "DugmeGrcki" : 
							PlayerPrefs.SetString("setovan_jezik" , "grcki");
							XMLParser.SendMessage("Lokalizuj");
							SacuvajIZatvori();
							break;
						case "DugmeVijetnamski" : 
							PlayerPrefs.SetString("setovan_jezik" , "vijetnamski");
							XMLParser.SendMessage("Lokalizuj");
							SacuvajIZatvori();
							break;
						case "DugmeIndonezanski" : 
							PlayerPrefs.SetString("setovan_jezik" , "indonezanski");
							XMLParser.SendMessage("Lokalizuj");
							SacuvajIZatvori();
							break;
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Settings is shown before this panel deactivates; the next OnEnable hides it again.
	/// </summary>
	private void SacuvajIZatvori() {
		SettingsEkran.SetActive(true);
		gameObject.SetActive(false);
	}
	
	private void AnimateButton(GameObject btn, int Onoff)
	{
		if(Onoff==1)
		{
			if(btn.name.Contains("Dugme"))
			{
				btn.GetComponent<Animation>()["DugmeAnim"].speed = 1;
				btn.GetComponent<Animation>().Play("DugmeAnim");
			}
		}
		else
		{
			if(btn.name.Contains("Dugme"))
			{
				// The click sound plays on every release of a Dugme object, even when the pointer
				// ended over something else.
				Zvuci_obj.SendMessage("Pusti_Dugme");
				btn.GetComponent<Animation>()["DugmeAnim"].speed = -1;
				btn.GetComponent<Animation>()["DugmeAnim"].normalizedTime = 1;
				btn.GetComponent<Animation>().Play("DugmeAnim");
			}
		}
	}
	
	/// <summary>
	/// Returns the name of the first object hit within 30 units, or an empty string.
	/// </summary>
	private string RaycastFunct(Vector3 tach)
	{
		RaycastHit hit;
		Ray ray = Camera.main.ScreenPointToRay( tach + Vector3.forward*4.71f );
		
		if ( Physics.Raycast(ray, out hit , 30) )
		{
			return hit.transform.name;
		}
		return string.Empty;
	}
}
