using UnityEngine;


public class MenuChoose : MonoBehaviour {

	public GameObject SlikajSe;
	public GameObject Glavna;
	public GameObject UcitajSliku;
	public GameObject MeniSlikanjeUcitavanje;
	public GameObject Komunikacija ;
	public SoundHolderGlavna zvuci;
	public GameObject Dugmici;
	string rez = string.Empty;

	void Start () {
		
	}
	
	void OnEnable() {
		
	}

    /// <summary>
    /// Escape and the close button both restore the main script and its buttons and hide this menu.
    /// </summary>
    void Update () {
    	if(Input.GetKeyUp(KeyCode.Escape)){
    		Glavna.SetActive (true);
			this.gameObject.SetActive (false);
			Dugmici.SetActive (true);

    	}
    	////////////////////////////////////////////////////////////////// ulaska mis pritisnut dolje ////////////////
		if (Input.GetMouseButtonDown(0)){

			//i provera dal nema stela na dugmicima ovi gore za lepsi rez
			rez = RaycastFunct(Input.mousePosition);

			if(rez != string.Empty){

				AnimateButton(GameObject.Find(rez),1);
			}
		}

		////////////////////////////////////////////////////////////////// ulaska mis pritisnut gore ///////////////
		if (Input.GetMouseButtonUp(0) && rez != string.Empty && rez != "Zatamni"){
			

			AnimateButton(GameObject.Find(rez),2);

			string rez2 = RaycastFunct(Input.mousePosition);

			// An action fires only if press and release land on the same object.
			if(rez == rez2){
				if(rez2 =="DugmeUcitajSliku"){
					ProveriPermisijuGalerija ();
				} else if(rez2 == "DugmeSlikajSe"){
					ProveriPermisijuKamera ();
					
				} else if (rez2 =="DugmeZatvoriProzor"){
					Glavna.SetActive(true);
					Dugmici.SetActive (true);
					this.gameObject.SetActive (false);
				}
				
			}
		}
    }

   	void ProveriPermisijuKamera(){
		// Without a Komunikacija object the permission check is skipped and nothing opens.
		if (GameObject.Find ("Komunikacija")) {
			GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().ProveriPermisijuKamera ();
		}
	}

	/// <summary>
	/// Called back once camera permission is granted; opens the photo-taking panel.
	/// </summary>
	public void ImaPermisijuKamera(){
		MeniSlikanjeUcitavanje.SetActive (true);
		SlikajSe.SetActive (true);
		this.gameObject.SetActive (false);
	}

	void ProveriPermisijuGalerija(){
		if (GameObject.Find ("Komunikacija")) {
			GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().ProveriPermisijuGalerijaLoad ();
		}
	}

	/// <summary>
	/// The gallery panel is shown before UcitajSliku is sent, and this menu hides afterwards.
	/// </summary>
	public void ImaPermisijuGalerija(){
		MeniSlikanjeUcitavanje.SetActive (true);
		UcitajSliku.SetActive (true);

		Komunikacija.SendMessage ("UcitajSliku");
		this.gameObject.SetActive (false);
	}

	//pritisni i drzi animacija (onOff)
	void AnimateButton(GameObject btn, int Onoff){
		//dole je onOff = 1 tako sto animacija moze da se pusti normalno po speed * 1
		//gore je onOff = 2 sto znaci da treba da se izvede animacija unazad i da prvi frejm bude poslednji tako sto vrednost ota postavljena na 1
		//posto je drugi indikator da je dole ili gore, posle ovoga se ne dira u pustanju animacije (speed),
		//	to se posebno pali
		
		if (Onoff == 1) {
			if (btn.name.Contains ("Dugme")) {
				zvuci.PustiZvukDugme ();
				btn.GetComponent<Animation> () ["DugmeAnim"].speed = 1;
				btn.GetComponent<Animation> ().Play ("DugmeAnim");
			}
		} else if (btn.name.Contains ("Dugme")) {
			btn.GetComponent<Animation> () ["DugmeAnim"].speed = -1;
			btn.GetComponent<Animation> () ["DugmeAnim"].normalizedTime = 1;
			btn.GetComponent<Animation> ().Play ("DugmeAnim");
		}
	}

	string RaycastFunct(Vector3 tach){
		tach = tach + Vector3.forward * 4.71f;
		RaycastHit hit;
		Ray ray = Camera.main.ScreenPointToRay(tach);

		// This menu's raycast reaches 30 units, shorter than the 50 used on the main screen.
		if (Physics.Raycast(ray, out hit, 30f)) {
			return hit.transform.name;
		}
		return string.Empty;
	}
}
