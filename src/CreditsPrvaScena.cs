/*
 * Runs the credits panel. Enabling it hides the settings screen, and Escape or a full click on
 * DugmeCreditsBack shows settings again and hides this panel. A click counts only when the press
 * and the release raycast to the same object name. A pressed button plays DugmeAnim forward and
 * its release plays it backwards.
 */
using UnityEngine;

public class CreditsPrvaScena : MonoBehaviour {
	public GameObject SettingsEkran;
	public GameObject Zvuci_obj;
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
			// The hit name is kept in the field between frames so the release can be compared with
			// what was pressed.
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
					// Releasing over a different object still springs the button back but triggers
					// nothing.
					if(rez == temp) 
					{
						if(temp == "DugmeCreditsBack")
						{
							Zvuci_obj.SendMessage("Pusti_Dugme");
							SacuvajIZatvori();
						}
					}
				}
			}
		}
	}
	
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
				btn.GetComponent<Animation>()["DugmeAnim"].speed = -1;
				// Starting at the clip's end with speed -1 plays the press animation in reverse.
				btn.GetComponent<Animation>()["DugmeAnim"].normalizedTime = 1;
				btn.GetComponent<Animation>().Play("DugmeAnim");
			}
		}
	}
	
	private string RaycastFunct(Vector3 tach)
	{
		RaycastHit hit;
		Ray ray = Camera.main.ScreenPointToRay( tach + Vector3.forward*4.71f );

		// The ray is limited to 30 units, and an empty string means nothing was hit.
		if ( Physics.Raycast(ray, out hit , 30) )
		{
			return hit.transform.name;
		}
		return string.Empty;
	}
}
