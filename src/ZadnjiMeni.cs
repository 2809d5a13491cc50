using UnityEngine;
using System.Collections;

/// <summary>
/// The last screen after the card: home, or back to editing the card that is shown.
/// </summary>
public class ZadnjiMeni : MonoBehaviour {
	public GameObject Zavesa;
	public GameObject Zvuci_obj;
	public KucanjeCestitke cestitka;
	public KucanjeCestitke_2 cestitka_2;
	private string rez = string.Empty;

	// Update is called once per frame
	void Update () {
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
			if (rez != string.Empty && rez != "Zatamni")
			{
				AnimateButton(GameObject.Find(rez),2);
				string temp = RaycastFunct(Input.mousePosition);
				if(rez == temp) 
				{
					if(temp == "DugmeHome")
					{
						Zvuci_obj.SendMessage("Pusti_Dugme");
						StartCoroutine(IdiNaGlavni());
					}
					else if(temp == "DugmeIzmeni")
					{
						Zvuci_obj.SendMessage("Pusti_Dugme");
						if(cestitka.gameObject.activeInHierarchy) {
							Izmeni(cestitka.transform, cestitka.check_dugme, cestitka.Dugme_off_merry, cestitka.Dugme_on_merry);
						}
						else {
							Izmeni(cestitka_2.transform, cestitka_2.check_dugme, cestitka_2.Dugme_off_merry, cestitka_2.Dugme_on_merry);
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// The reverse of the card's check button: it is shown again with the off button, or the on
	/// button while the greeting is hidden.
	/// </summary>
	private void Izmeni(Transform kartica, Transform check, Transform off, Transform on) {
		check.gameObject.SetActive(true);
		if(kartica.GetChild(0).gameObject.activeSelf) {
			off.gameObject.SetActive(true);
		}
		else {
			on.gameObject.SetActive(true);
		}
		gameObject.SetActive(false);
	}

	IEnumerator IdiNaGlavni(){
		Zavesa.SetActive (true);
		yield return new WaitForSeconds (1f);
		Application.LoadLevel (0);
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
