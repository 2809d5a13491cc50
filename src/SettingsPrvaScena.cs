using UnityEngine;

/// <summary>
/// Settings screen of both scenes: opens the language and credits screens, turns the sound on and
/// off, and closes on Escape or the back button.
/// </summary>
public class SettingsPrvaScena : MonoBehaviour {
	public GameObject Language_Ekran;
	public GameObject Credits_Ekran;
	public GameObject Zvuci_obj;
	private string rez = string.Empty;

	// Update is called once per frame
	void Update () {
		if(Input.GetKeyUp(KeyCode.Escape)){
			Zatvori();
		}
		
		if(Input.GetMouseButtonDown(0))
		{
			rez = RaycastFunct(Input.mousePosition);
			if (rez != string.Empty)
			{
				AnimateButton(GameObject.Find(rez),1);
			}
		}
		if(Input.GetMouseButtonUp(0))
		{
			if (rez != string.Empty)
			{
				if(rez != "Zatamni")
				{
					AnimateButton(GameObject.Find(rez),2);
					string temp = RaycastFunct(Input.mousePosition);
					if(rez == temp) 
					{
						switch(temp) {
						case "DugmeSettingsBack" :
							Zvuci_obj.SendMessage("Pusti_Dugme");
							Zatvori();
							break;
						case "DugmeLanguage" :
							Zvuci_obj.SendMessage("Pusti_Dugme");
							Language_Ekran.SetActive(true);
							break;
						case "DugmeCredits" :
							Zvuci_obj.SendMessage("Pusti_Dugme");
							Credits_Ekran.SetActive(true);
							break;
						case "DugmeZvuk" :
							// The sound goes from 1 to 0 and back; the button sound plays only when on.
							PlayerPrefs.SetInt("zvuk", PlayerPrefs.GetInt("zvuk") == 1 ? 0 : 1);
							Zvuci_obj.SendMessage("Pusti_Dugme");
							break;
						}
					}
				}
			}
		}
	}
	
	private void Zatvori() {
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
				btn.GetComponent<Animation>()["DugmeAnim"].speed = -1;
				btn.GetComponent<Animation>()["DugmeAnim"].normalizedTime = 1;
				btn.GetComponent<Animation>().Play("DugmeAnim");
			}
		}
	}
	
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
