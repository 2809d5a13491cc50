/*
 * Drives the dress-up screen: pressing one of the nine strip buttons starts a vertical drag of
 * obj_koji_se_pomera. Releasing either counts as a click, which goes to Promene, or throws the
 * strip, which then glides and snaps to one of the stops 0, 3.2, 6.4, 9.6 and 13. Presses and
 * releases are matched by comparing the transform names that RaycastFunct returns. Promene maps
 * each name to a texture, accessory or background change with a particle burst and a sound, or to
 * a navigation action. Start swaps in the male accessory set when needed and runs Pocetna, which
 * applies slots 0–6 before DedaMraz appears.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class GlavnaSkripta : MonoBehaviour {

	public static int MedvedRedniBroj = 1;
	public GameObject Dugmici;
	public ParticleSystem[] Efekti;
	public GameObject Dodaci;
	public Material GlavniMecka;

	public GameObject ZadnjiMeni;
	public GameObject MenuChoose;
	public GameObject Zavesa;

	public MenjajTeksturu Menjaj;
	public PromeniPozadinu MenjajPozadinu;
	/// <summary>
	/// When MenjajTeksturu.Musko is set, Start replaces this with DodaciMuski, so Promene and
	/// Shuffle then change the male accessory set.
	/// </summary>
	public PromeniDodaotke MenjajDodatke;
	public PromeniDodaotke DodaciMuski;
	public PromeniDodaotke DodaciZenski;
	public GameObject DodaciMuskiGame;
	public GameObject DodaciZenskiGame;
	public SoundHolderGlavna zvuci;
	public GameObject DedaMraz;

	/// <summary>
	/// Name of the object hit on press, kept until release so it can be compared with the name
	/// under the pointer then; an empty string means nothing was hit.
	/// </summary>
	string rez = string.Empty;
	
	/// <summary>
	/// pocetna_* are captured on press, trenutna_* track the current drag, and
	/// krajnja_pozicija_objekta_koji_se_pomera is the stop the strip glides to after release.
	/// </summary>
	Vector3 pocetna_pozicija_misa,trenutna_pozicija_misa,
			pocetna_pozicija_objekta_koji_se_pomera,trenutna_pozicija_objekta_koji_se_pomera, krajnja_pozicija_objekta_koji_se_pomera,
			temp_pozicija_misa, granica_pozicije;

	public Transform obj_koji_se_pomera;

	/// <summary>
	/// Signed glide speed: after release Update decays it toward zero, and its magnitude sets the
	/// size of each step toward krajnja_pozicija_objekta_koji_se_pomera.
	/// </summary>
	float brzina_kretanja;

	/// <summary>
	/// True only while a strip button is held; Update then makes the strip follow the pointer.
	/// </summary>
	bool bool_prst_dole = false;
	/// <summary>
	/// Set on release and cleared only by a new press on a strip button, so the glide and snap
	/// logic keeps running between touches.
	/// </summary>
	bool bool_prst_gore = false;

	float vreme;
	/// <summary>
	/// Largest vertical pointer travel, in world units, that still lets a release count as a tap.
	/// </summary>
	float granica_za_klik = 1f;

	float korak = 1.6f;
	/// <summary>
	/// Limits for the strip's y: drag frames that would leave the open range (dno, vrh) are not
	/// applied, and throw targets are clamped to them.
	/// </summary>
	float vrh = 15f;
	float dno = -2f;



	// pauza glavni meni
	public GameObject Zvuci_obj;
	public GameObject Settings_meni;
	public GameObject Language_meni;
	public GameObject Credits_meni;
	public GameObject Rate_meni;

	public GameObject cestitka;
	public GameObject cestitka_chek;
	public Transform levi_rukav;
	


	

	void Start(){

		if (MenjajTeksturu.Musko) {
			DodaciMuskiGame.SetActive(true);
			MenjajDodatke = DodaciMuski;
		}
		// All three positions start at the current spot, so the first glide frames have nothing to
		// move toward.
		trenutna_pozicija_objekta_koji_se_pomera = obj_koji_se_pomera.localPosition;
		pocetna_pozicija_objekta_koji_se_pomera = obj_koji_se_pomera.localPosition;
		krajnja_pozicija_objekta_koji_se_pomera = obj_koji_se_pomera.localPosition;
		StartCoroutine (Pocetna ());


	} 


	/// <summary>
	/// Applies slots 0 to 6 in turn, 0.1 s apart, with DedaMraz hidden until all seven are done
	/// (about 0.7 s).
	/// </summary>
	IEnumerator Pocetna(){
		DedaMraz.SetActive (false);
		Menjaj.Promeni(0,true);
		yield return new WaitForSeconds (0.1f);
		Menjaj.Promeni(1,true);
		yield return new WaitForSeconds (0.1f);
			Menjaj.Promeni(2,true);
		yield return new WaitForSeconds (0.1f);
			Menjaj.Promeni(3,true);
		yield return new WaitForSeconds (0.1f);
			Menjaj.Promeni(4,true);
		yield return new WaitForSeconds (0.1f);
			Menjaj.Promeni(5,true);
		yield return new WaitForSeconds (0.1f);
			Menjaj.Promeni(6,true);
			yield return new WaitForSeconds (0.1f);
		DedaMraz.SetActive (true);
	}

 
	void Update () {
		// Escape is ignored while any of the four submenus is open.
		if (Input.GetKeyUp(KeyCode.Escape) && !Settings_meni.activeInHierarchy && !Language_meni.activeInHierarchy && !Credits_meni.activeInHierarchy && !Rate_meni.activeInHierarchy) {
			StartCoroutine (IdiNaGlavni());
		}
		if (Input.GetMouseButtonDown(0)){
			rez = RaycastFunct(Input.mousePosition);
			
			if(rez != string.Empty){
				// Both press and release pass 2, which plays DugmeAnim backward from its last
				// frame; the forward branch with its sounds is not reached from this script.
				AnimateButton(GameObject.Find(rez),2);
				// Only the nine strip buttons start drag tracking; a press on any other object
				// just stores its name for the release check.
				if (rez == "Dugme1Sesir" || rez == "Dugme2Naocare" || rez == "Dugme3Brada" || rez == "Dugme4Bunda" ||
				    rez == "Dugme5Rukavice" || rez == "Dugme6Pantalone" || rez == "Dugme7Cipele" || rez == "Dugme8Pokloni"||
					rez == "Dugme9Pozadine") {

					bool_prst_dole = true;
					bool_prst_gore = false;
					vreme = Time.time;

					pocetna_pozicija_misa = Camera.main.ScreenToWorldPoint(Input.mousePosition);
					trenutna_pozicija_misa = pocetna_pozicija_misa;

					trenutna_pozicija_objekta_koji_se_pomera = obj_koji_se_pomera.localPosition;
					pocetna_pozicija_objekta_koji_se_pomera = obj_koji_se_pomera.localPosition;
				}
			}
		}
		else if(Input.GetMouseButtonUp(0)){
			if(rez != string.Empty && rez != "Zatamni"){
				AnimateButton(GameObject.Find(rez),2);
				string rez2 = RaycastFunct(Input.mousePosition);
				//if bool prst na dole drzi
				if(bool_prst_dole){
					bool_prst_dole = false;
					bool_prst_gore = true;

					//ispitivanje da li je dodirnut jedan
					if ( (Time.time - vreme) < 0.25f && rez == rez2 &&
						 ( Mathf.Abs (pocetna_pozicija_misa.y - trenutna_pozicija_misa.y) < granica_za_klik) ) {
						Promene (rez2);
					}

					//ispitivanje krajne pozicije za ovaj slucaj

					if (obj_koji_se_pomera.localPosition.y < 0) {
						krajnja_pozicija_objekta_koji_se_pomera.y  = 0f;
						brzina_kretanja = 3f;
					} else if (obj_koji_se_pomera.localPosition.y > 13) {
						krajnja_pozicija_objekta_koji_se_pomera.y  = 13f;
						brzina_kretanja = -3f;
					} else {
						// Speed comes from the pointer's movement since the last drag frame,
						// divided by deltaTime. For example, 0.2 units in a 0.02 s frame gives
						// 0.1*0.2/0.02 = 1, so the target is y + 0.25; at y 5 that is 5.25, which
						// falls in (4.95, 8.25) and snaps to 6.4.
						brzina_kretanja = 0.1f * (Camera.main.ScreenToWorldPoint(Input.mousePosition).y - trenutna_pozicija_misa.y)/(Time.deltaTime); /////u odnosu na broj frejmova po sekundi

						krajnja_pozicija_objekta_koji_se_pomera.y = obj_koji_se_pomera.localPosition.y + 0.25f * brzina_kretanja;

						// Targets beyond vrh or dno are only clamped, not snapped. The idle branch
						// further down later pulls them back to 13 or 0.
						if (krajnja_pozicija_objekta_koji_se_pomera.y > vrh) {
							krajnja_pozicija_objekta_koji_se_pomera.y = vrh;
						} 
						else if (krajnja_pozicija_objekta_koji_se_pomera.y < dno) {
							krajnja_pozicija_objekta_koji_se_pomera.y = dno;
						}
						else if (krajnja_pozicija_objekta_koji_se_pomera.y > 0f && krajnja_pozicija_objekta_koji_se_pomera.y <  1.65f) {
							krajnja_pozicija_objekta_koji_se_pomera.y = 0f;
						}
						else if (krajnja_pozicija_objekta_koji_se_pomera.y > 1.65f && krajnja_pozicija_objekta_koji_se_pomera.y <  4.95f  ) {
							krajnja_pozicija_objekta_koji_se_pomera.y = 3.2f;
						}
						else if (krajnja_pozicija_objekta_koji_se_pomera.y > 4.95f && krajnja_pozicija_objekta_koji_se_pomera.y <  8.25f  ) {
							krajnja_pozicija_objekta_koji_se_pomera.y = 6.4f;
						}
						else if (krajnja_pozicija_objekta_koji_se_pomera.y > 8.25f && krajnja_pozicija_objekta_koji_se_pomera.y < 11.55f  ) {
							krajnja_pozicija_objekta_koji_se_pomera.y = 9.6f;
						}
						else if (krajnja_pozicija_objekta_koji_se_pomera.y > 11.55f ) {
							krajnja_pozicija_objekta_koji_se_pomera.y = 13f;
						}
					}
				}

				else if (rez == "StrelicaNaDole") {
					//od starta se dodir nalazi na stelici kretanje je dole
					bool_prst_dole = false;
					bool_prst_gore = true;

					trenutna_pozicija_objekta_koji_se_pomera = obj_koji_se_pomera.localPosition;
					// The down arrow moves to the next higher stop, e.g. from y 4 to 6.4. At 13 or
					// above, or below 0, no band matches and the old target stays.
					brzina_kretanja = 12f;

					//ispitivanje krajne pozicije za ovaj slucaj

					if (trenutna_pozicija_objekta_koji_se_pomera.y >= 0f && trenutna_pozicija_objekta_koji_se_pomera.y < 3.2f ) {
						krajnja_pozicija_objekta_koji_se_pomera.y = 3.2f;
					}
					else if (trenutna_pozicija_objekta_koji_se_pomera.y >= 3.2f && trenutna_pozicija_objekta_koji_se_pomera.y < 6.4f ) {
						krajnja_pozicija_objekta_koji_se_pomera.y = 6.4f;
					}
					else if (trenutna_pozicija_objekta_koji_se_pomera.y >= 6.4f && trenutna_pozicija_objekta_koji_se_pomera.y < 9.6f ) {
						krajnja_pozicija_objekta_koji_se_pomera.y = 9.6f;
					}
					else if (trenutna_pozicija_objekta_koji_se_pomera.y >= 9.6f && trenutna_pozicija_objekta_koji_se_pomera.y < 13f ) {
						krajnja_pozicija_objekta_koji_se_pomera.y = 13f;
					}
				}

				
				else if (rez == "StrelicaNaGore") {
					bool_prst_dole = false;
					bool_prst_gore = true;

					trenutna_pozicija_objekta_koji_se_pomera = obj_koji_se_pomera.localPosition;
					// The up arrow moves to the next lower stop, e.g. from 7 to 6.4. At 0 or below
					// no band matches.
					brzina_kretanja = -12f;

					//ispitivanje krajne pozicije za ovaj slucaj

					if (trenutna_pozicija_objekta_koji_se_pomera.y <= 3.2f && trenutna_pozicija_objekta_koji_se_pomera.y > 0f ) {
						krajnja_pozicija_objekta_koji_se_pomera.y = 0f;
					}
					else if (trenutna_pozicija_objekta_koji_se_pomera.y <= 6.4f && trenutna_pozicija_objekta_koji_se_pomera.y > 3.2f ) {
						krajnja_pozicija_objekta_koji_se_pomera.y = 3.2f;
					}
					else if (trenutna_pozicija_objekta_koji_se_pomera.y <= 9.6f && trenutna_pozicija_objekta_koji_se_pomera.y > 6.4f ) {
						krajnja_pozicija_objekta_koji_se_pomera.y = 6.4f;
					}
					else if (trenutna_pozicija_objekta_koji_se_pomera.y <= 13f && trenutna_pozicija_objekta_koji_se_pomera.y > 9.6f ) {
						krajnja_pozicija_objekta_koji_se_pomera.y = 9.6f;
					}

				} 

				else if (rez == rez2) {
					//scenario da se samo pritisnu eho apldejtovano
					Promene (rez2);
				}
			}
		}
		else if (bool_prst_dole){
			// While dragging, the strip's y moves one to one with the pointer's y offset from
			// where the press began.
			trenutna_pozicija_misa = Camera.main.ScreenToWorldPoint(Input.mousePosition);

			//pomeranje misa gore znaci da treba da se pomeri i objekat u tvom smeru
			float razlika_vektora_pozicije_misa = trenutna_pozicija_misa.y - pocetna_pozicija_misa.y;

			// If this value leaves (dno, vrh), the strip keeps the last in-range position it
			// reached.
			trenutna_pozicija_objekta_koji_se_pomera.y = razlika_vektora_pozicije_misa + pocetna_pozicija_objekta_koji_se_pomera.y;

			//stavljam sad na src kad ne ide veci pomeraj nego dozvoljen
			if(trenutna_pozicija_objekta_koji_se_pomera.y > dno && trenutna_pozicija_objekta_koji_se_pomera.y < vrh)
				obj_koji_se_pomera.localPosition = trenutna_pozicija_objekta_koji_se_pomera;
		}
		else if (bool_prst_gore){
			if (brzina_kretanja > 0.001f || brzina_kretanja < -0.001f) {

				// Each frame the speed loses 20 % before the step is taken, so from 12 the first
				// step is 0.05 + 9.6*0.05 = 0.53. About 42 frames pass before it falls under
				// 0.001.
				brzina_kretanja = Mathf.Lerp (brzina_kretanja, 0, 0.2f);
				if (brzina_kretanja > 0) {
					obj_koji_se_pomera.localPosition = Vector3.MoveTowards (obj_koji_se_pomera.localPosition, 
						krajnja_pozicija_objekta_koji_se_pomera, 0.05f + brzina_kretanja * 0.05f);

				} else if (brzina_kretanja < 0) {
					obj_koji_se_pomera.localPosition = Vector3.MoveTowards (obj_koji_se_pomera.localPosition, 
						krajnja_pozicija_objekta_koji_se_pomera, 0.05f - brzina_kretanja * 0.05f);
				}

			} 

			else if (bool_prst_gore && brzina_kretanja < 0.001f && brzina_kretanja > -0.001f) {

				
				// Once the speed has settled, the strip is checked: outside 0–13 it gets speed ±9
				// toward that edge; inside, it gets speed ±3 toward a nearby stop.
				if (obj_koji_se_pomera.localPosition.y < 0) {
					krajnja_pozicija_objekta_koji_se_pomera.y  = 0f;
					brzina_kretanja = 9f;
				} else if (obj_koji_se_pomera.localPosition.y > 13) {
					krajnja_pozicija_objekta_koji_se_pomera.y  = 13f;
					brzina_kretanja = -9f;
				} else { 
						
						

						if (obj_koji_se_pomera.localPosition.y > 0 && obj_koji_se_pomera.localPosition.y < 1.65f) {
							krajnja_pozicija_objekta_koji_se_pomera.y = 0f;
							brzina_kretanja = -3f;
					}  else if (obj_koji_se_pomera.localPosition.y > 1.65f && obj_koji_se_pomera.localPosition.y < 3.2f) {
							krajnja_pozicija_objekta_koji_se_pomera.y = 3.2f;
							brzina_kretanja = 3f;
					}  else if (krajnja_pozicija_objekta_koji_se_pomera.y > 3.2f && krajnja_pozicija_objekta_koji_se_pomera.y < 4.95f) {
							krajnja_pozicija_objekta_koji_se_pomera.y = 3.2f;
							brzina_kretanja = -3f;
					}  else if (krajnja_pozicija_objekta_koji_se_pomera.y > 4.95f && krajnja_pozicija_objekta_koji_se_pomera.y < 6.4f) {
							krajnja_pozicija_objekta_koji_se_pomera.y = 6.4f;
							brzina_kretanja = 3f;
					}  else if (krajnja_pozicija_objekta_koji_se_pomera.y > 6.4f && krajnja_pozicija_objekta_koji_se_pomera.y < 8.25f) {
							krajnja_pozicija_objekta_koji_se_pomera.y = 6.4f;
							brzina_kretanja = -3f;
					}  else if (krajnja_pozicija_objekta_koji_se_pomera.y > 8.25f && krajnja_pozicija_objekta_koji_se_pomera.y < 9.6f) {
							krajnja_pozicija_objekta_koji_se_pomera.y  = 9.6f;
							brzina_kretanja = 3f;
					}  else if (krajnja_pozicija_objekta_koji_se_pomera.y > 9.6f && krajnja_pozicija_objekta_koji_se_pomera.y <11.55f) {
							krajnja_pozicija_objekta_koji_se_pomera.y = 9.6f;
							brzina_kretanja = -3f;
					}  else if (krajnja_pozicija_objekta_koji_se_pomera.y > 11.55f && krajnja_pozicija_objekta_koji_se_pomera.y < 13f) {
							krajnja_pozicija_objekta_koji_se_pomera.y = 13f;
							brzina_kretanja = 3f;
						}
					}

				}

			}
			

			
		}




	
	/// <summary>
	/// The nine steps run 0.1 s apart, each with its own effect as in Promene.
	/// </summary>
	private IEnumerator Shuffle(){
		// Efekti is indexed 0 to 8 here and in Promene, so the array needs at least nine entries.
		Menjaj.Promeni (0, true);
		Efekti [0].Emit (4);
		yield return new WaitForSeconds (0.1f);
		Menjaj.Promeni (1, true);
		Efekti [ 1].Emit (4);
		yield return new WaitForSeconds (0.1f);
		Menjaj.Promeni (2, true);
		Efekti [ 2].Emit (4);
		yield return new WaitForSeconds (0.1f);
		Menjaj.Promeni (3, true);
		Efekti [ 3].Emit (4);
		yield return new WaitForSeconds (0.1f);
		Menjaj.Promeni (4, true);
		Efekti [ 4].Emit (4);
		yield return new WaitForSeconds (0.1f);
		Menjaj.Promeni (5, true);
		Efekti [ 5].Emit (4);
		yield return new WaitForSeconds (0.1f);
		Menjaj.Promeni (6, true);
		Efekti [ 6].Emit (4);
		yield return new WaitForSeconds (0.1f);
		MenjajDodatke.Promeni (true);
		Efekti [ 7].Emit (4);
		yield return new WaitForSeconds (0.1f);
		MenjajPozadinu.Promeni (true);
		Efekti [ 8].Emit (4);
	}



	/// <summary>
	/// Both the strip button names and the on-character names map to the same slot, e.g.
	/// "1KapaDugme" and "Dugme1Sesir" both change slot 0, and both glove names change slot 4. An
	/// unknown name only reaches the asset unload.
	/// </summary>
	void Promene(string rez2){
		////////prvi deo za dugmice na levoj stani
		if (rez2 == "Dugme1Sesir" || rez2 == "1KapaDugme") {
			Menjaj.Promeni (0, false);
			Efekti [ 0].Emit (4);
			zvuci.Magija ();
		} else if (rez2 == "Dugme2Naocare" || rez2 == "2NaocareDugme") {
			Menjaj.Promeni (1, false);
			Efekti [ 1].Emit (4);
			zvuci.Magija ();
		} else if (rez2 == "Dugme3Brada" || rez2 == "3BradaDugme") {
			Menjaj.Promeni (2, false);
			Efekti [ 2].Emit (4);
			zvuci.Magija ();
		} else if (rez2 == "Dugme4Bunda" || rez2 == "4BundaDugme") {
			Menjaj.Promeni (3, false);
			Efekti [ 3].Emit (4);
			zvuci.Magija ();
		} else if (rez2 == "Dugme5Rukavice" || rez2 == "9DesnaRukavicaDugme" || rez2 == "9LevaRukavicaDugme") {
			
			Menjaj.Promeni (4, false);
			Efekti [ 4].Emit (4);
			zvuci.Magija ();
		} else if (rez2 == "Dugme6Pantalone" || rez2 == "6PantaloneDugme") {
			Menjaj.Promeni (5, false);
			Efekti [ 5].Emit (4);
			zvuci.Magija ();
		} else if (rez2 == "Dugme7Cipele" || rez2 == "7CipeleDugme") {
			Menjaj.Promeni (6, false);
			Efekti [ 6].Emit (4);
			zvuci.Magija ();
		} else if (rez2 == "Dugme8Pokloni") {
			
			
			MenjajDodatke.Promeni (false);
			Efekti [ 7].Emit (4);
			zvuci.Magija ();
		} else if (rez2 == "Dugme9Pozadine") {
			
			MenjajPozadinu.Promeni (false);

			Efekti [ 8].Emit (4);
			zvuci.Magija ();
		} else if (rez2 == "PozadinaMenjajj") {
			
			MenjajPozadinu.Promeni (false);
			zvuci.Magija ();
			Efekti [ 8].Emit (4);
		} else if (rez2 == "Dugme12Home") {
			// Home sends the goodbye message, plays the curtain sound and leaves through
			// IdiNaGlavni.
			Zvuci_obj.SendMessage ("Pusti_Dedu_Goodbye"); 
			zvuci.Zavesa ();
			StartCoroutine (IdiNaGlavni ());	
		} else if (rez2 == "Dugme13Kamera") {
			zvuci.Magija ();
			// Deactivating this object stops its Update until something enables it again.
			Dugmici.SetActive (false);
			MenuChoose.SetActive (true);
			gameObject.SetActive (false);
		} else if (rez2 == "Dugme14Save") {
			// Starting by name lets StopCoroutine end a running Save first, so repeated presses
			// restart it instead of stacking.
			StopCoroutine ("DugmeSave");
			StartCoroutine ("DugmeSave");
		} else if (rez2 == "Dugme10Shuffle") {
			zvuci.PustiShuffle ();
			StartCoroutine (Shuffle ());

		} else if(rez2 == "Dugme11RemoveAds"){
			// Opening Settings_meni also blocks the Escape handling in Update while it stays open.
			Settings_meni.SetActive (true);

		} else if (rez2 == "DodaciPlane") {
			MenjajDodatke.Promeni (false);
			Efekti [ 7].Emit (4);
			zvuci.Magija ();
		}

		// Runs after every name, handled or not.
		Resources.UnloadUnusedAssets ();
	}
	 


	IEnumerator DugmeSave()
	{
		// An ad message is sent while br_loada is below 4, or later once rateovao exists; until
		// then the rate menu opens instead. A missing Komunikacija object skips the ads.
		if (PlayerPrefs.GetInt ("br_loada") < 4) {
			if (GameObject.Find ("Komunikacija") != null) {
				GameObject.Find ("Komunikacija").SendMessage ("DrugeReklame");
			}

		} else if(PlayerPrefs.HasKey("rateovao")){

			if (GameObject.Find ("Komunikacija") != null) {
				GameObject.Find ("Komunikacija").SendMessage ("DrugeReklame");
			}
		} else {
			Rate_meni.SetActive (true);
		}
		// After 0.8 s the congratulation objects appear and the buttons and this object are
		// hidden.
		yield return new WaitForSeconds (0.8f);
		zvuci.Magija ();
		cestitka.SetActive (true);
		cestitka_chek.SetActive (true);
		Dugmici.SetActive (false);
		gameObject.SetActive (false);
	}

	IEnumerator IdiNaGlavni(){
		// The curtain is shown for 1 s before scene 0 loads.
		Zavesa.SetActive (true);
		yield return new WaitForSeconds (1f);
		Application.LoadLevel (0);
	}

	//pritisni i drzi animacija (onOff)
	void AnimateButton(GameObject btn, int Onoff){
		//dole je onOff = 1 tako sto animacija moze da se pusti normalno po speed * 1
		//gore je onOff = 2 sto znaci da treba da se izvede animacija unazad i da prvi frejm bude poslednji tako sto vrednost ota postavljena na 1
		//posto je drugi indikator da je dole ili gore, posle ovoga se ne dira u pustanju animacije (speed),
		//	to se posebno pali

		if (Onoff == 1) {
			// Only names containing "Dugme" animate; the sound depends on whether the name
			// contains Shuffle or Home.
			if (btn.name.Contains ("Dugme")) {
				if (btn.name.Contains ("Shuffle")) {
					zvuci.PustiShuffle ();
				} else if (btn.name.Contains ("Home")) {
					zvuci.Zavesa();
				} else {
					zvuci.Magija ();
				}
					
				btn.GetComponent<Animation> () ["DugmeAnim"].speed = 1;
				btn.GetComponent<Animation> ().Play ("DugmeAnim");
				// The coat button also animates levi_rukav so both parts move together.
				if (btn.name == "4BundaDugme") {
					levi_rukav.GetComponent<Animation> () ["DugmeAnim"].speed = 1;
					levi_rukav.GetComponent<Animation> ().Play ("DugmeAnim");
				}
				
			}
		} else if (btn.name.Contains ("Dugme")) {
			btn.GetComponent<Animation> () ["DugmeAnim"].speed = -1;
			// Starting at normalizedTime 1 with speed -1 plays the clip from its end back to its
			// first frame.
			btn.GetComponent<Animation> () ["DugmeAnim"].normalizedTime = 1;
			btn.GetComponent<Animation> ().Play ("DugmeAnim");
			if (btn.name == "4BundaDugme") {
				levi_rukav.GetComponent<Animation> () ["DugmeAnim"].speed = -1;
				levi_rukav.GetComponent<Animation> () ["DugmeAnim"].normalizedTime = 1;
				levi_rukav.GetComponent<Animation> ().Play ("DugmeAnim");
			}
		}
	}

	string RaycastFunct(Vector3 tach){
		tach = tach + Vector3.forward * 4.71f;
		RaycastHit hit;
		Ray ray = Camera.main.ScreenPointToRay(tach);
		
		// Casts up to 50 units and returns the name of the transform whose collider was hit, or an
		// empty string. Callers act on names only, so objects sharing a name behave the same.
		if (Physics.Raycast(ray, out hit, 50f)) {
			return hit.transform.name;
		}
		return string.Empty;
	}

}
