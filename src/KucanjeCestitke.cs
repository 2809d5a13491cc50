/*
 * Lets the user drag the card's first child around the screen within clamped bounds, and hide or
 * show it with the two merry buttons. Enabling restarts Starttt, which places the child near the
 * left edge, shows it, hides the buttons and shows Zadnji_Ekran. On a press, Update raycasts and
 * records which of Tekst, check_dugme or the merry buttons was hit; it acts only when the release
 * lands on that same object. While a drag is active, the child follows the pointer each frame.
 * ObradiText and Probaj wrap and resize a TextMesh to its BoxCollider, and the two keyboard
 * methods open and close the touch keyboard.
 */
using UnityEngine;
using System.Collections;

public class KucanjeCestitke : MonoBehaviour {
	/// <summary>
	/// Null until UpaliTastaturu first runs, which is why UgasiTastaturu checks it before use.
	/// </summary>
	private TouchScreenKeyboard keyboard;
	public Transform check_dugme;
	public GameObject Zadnji_Ekran;
	public Transform Dugme_off_merry;
	public Transform Dugme_on_merry;
	public GameObject Tekst;
	private Transform temp_transform;
	public string pom = "Merry\nChristmas";
	private bool prst_dole = false;
	private string prethodni;
	private float vreme;
	private float vreme_2;
	/// <summary>
	/// Half-width of the allowed horizontal drag range; Starttt replaces the default from the
	/// camera.
	/// </summary>
	private float granica_x = 10.0f;
	private Vector3 temp = new Vector3(0,0,0);
	/// <summary>
	/// Offset from the pointer's world position to the child at press time, with z zeroed.
	/// </summary>
	private Vector3 razlika = new Vector3 (0,0,0);
	public TextMesh br_karaktera;
	public TextMesh glavni_txt_mesh;
	private string iz_tastature = string.Empty;
	private bool promenio_se = false;
	private BoxCollider coll;
	private float maxSize;
	private float maxSize_y;
	private bool moze = true;
	
	void OnEnable() {
		// Stopping first keeps a single Starttt running if the object is re-enabled during the 0.1
		// s wait.
		StopCoroutine("Starttt");
		StartCoroutine("Starttt");
	}
	
	IEnumerator Starttt() {
		// The world x of the screen's bottom-left corner is negative. For example, -15 gives
		// granica_x = 9.5, and the child then starts at x = -9.
		granica_x = -((Camera.main.ScreenToWorldPoint(new Vector3(0,0,0))).x+5.5f);
		transform.GetChild(0).position = new Vector3(- granica_x + 0.5f , -2 , -12.3f);
		yield return new WaitForSeconds(0.1f);
		transform.GetChild(0).gameObject.SetActive(true);
		Dugme_on_merry.gameObject.SetActive(false);
		Dugme_off_merry.gameObject.SetActive(false);
		prst_dole = false;
		Dugme_on_merry.gameObject.SetActive(false);
		Dugme_off_merry.gameObject.SetActive(false);
		check_dugme.gameObject.SetActive(false);
		Zadnji_Ekran.SetActive(true);	
	}
	
	void OnDisable() {
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0)) {
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if(Physics.Raycast(ray,out hit)) {
				if(hit.transform == Tekst.transform) {
					temp_transform = Tekst.transform;
					prst_dole = true;
					vreme_2 = Time.time;
					temp = transform.GetChild(0).position;
					// Keeping the offset makes the text move with the finger without jumping so
					// its pivot sits under it. Zeroing z keeps the child's own depth during the
					// drag.
					razlika = temp - Camera.main.ScreenToWorldPoint(Input.mousePosition);
					razlika.z = 0;
				}
				// A button press ends any drag and only records the target; the button's action
				// waits for the release.
				if(hit.transform == check_dugme.transform) {
					prst_dole = false;
					temp_transform = check_dugme.transform;
				}
				
				if(hit.transform == Dugme_off_merry.transform) {
					prst_dole = false;
					temp_transform = Dugme_off_merry.transform;
				}
				if(hit.transform == Dugme_on_merry.transform) {
					prst_dole = false;
					temp_transform = Dugme_on_merry.transform;
				}
			}
		}
		
		if(Input.GetMouseButtonUp(0)) {
			// Any release ends a drag, on the text or off it.
			prst_dole = false;
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if(Physics.Raycast(ray,out hit)) {
				if(hit.transform == temp_transform) {
					if(hit.transform == Tekst.transform) {
						// A press released within 0.15 s puts the child back at its press-time
						// position, so a tap does not nudge the text.
						if(Time.time - vreme_2 < 0.15f) { //ako je bio kratak klik samo od textmeshpro
							prst_dole = false;
							transform.GetChild(0).position = temp;
						}
						else {
							prst_dole = false;
						}
					}
					if(hit.transform == check_dugme.transform) {
						prst_dole = false;
						Dugme_on_merry.gameObject.SetActive(false);
						Dugme_off_merry.gameObject.SetActive(false);
						check_dugme.gameObject.SetActive(false);
						Zadnji_Ekran.SetActive(true);
					}
					
					
					// The off button hides the child and shows the on button. The on button shows
					// the child again and swaps back to the off button.
					if(hit.transform == Dugme_off_merry.transform) {
						transform.GetChild(0).gameObject.SetActive(false);
						Dugme_on_merry.gameObject.SetActive(true);
					}
					if(hit.transform == Dugme_on_merry.transform) {
						transform.GetChild(0).gameObject.SetActive(true);
						Dugme_on_merry.gameObject.SetActive(false);
						Dugme_off_merry.gameObject.SetActive(true);
					}
				}
			}
		}
		
		if(prst_dole) {
			// The target is the pointer's world position plus the saved offset. x is clamped to
			// ±granica_x and y to ±6.7.
			Vector3 prebaci_na = new Vector3(Camera.main.ScreenToWorldPoint(Input.mousePosition).x + razlika.x,(Camera.main.ScreenToWorldPoint(Input.mousePosition).y + razlika.y),(transform.GetChild(0).position).z);
			if(prebaci_na.x > granica_x) {
				prebaci_na.x = granica_x;
			}
			if(prebaci_na.x < - granica_x) {
				prebaci_na.x = - granica_x;
			}
			if(prebaci_na.y > 6.7f) {
				prebaci_na.y = 6.7f;
			}
			if(prebaci_na.y < - 6.7f) {
				prebaci_na.y = - 6.7f;
			}
			transform.GetChild(0).position = prebaci_na;
		}
	}
	
	private void Iskljuci_Dugmice() {
		Dugme_on_merry.gameObject.SetActive(false);
		Dugme_off_merry.gameObject.SetActive(false);
	}
	
	private void ObradiText(TextMesh txt_mesh) {
		Debug.Log("obradjuje tekst");
		moze = false;
		coll = txt_mesh.GetComponent<BoxCollider>();
		// The collider's right and top edges are stored in fields so that Probaj later measures
		// against the same limits.
		maxSize = coll.bounds.max.x;
		maxSize_y = coll.bounds.max.y;
		string proba_txt = txt_mesh.text;
		proba_txt = proba_txt.Replace("\n"," ");
		proba_txt = proba_txt.Replace("  "," ");
		string[] reci = proba_txt.Split(' ');
		string temp = reci[0];
		string temp_1 = reci[0];
		// Greedy wrap: each word is appended after a space and the text is set so the renderer
		// re-measures it. If the right edge passes maxSize, the word starts a new line instead.
		// For example, if "Merry Christmas to" overflows, the result is "Merry Christmas\nto", and
		// "all" then joins that last line.
		for(int i = 1; i < reci.Length; i++) {
			temp = temp + " " + reci[i];
			txt_mesh.text = temp;
			if(txt_mesh.GetComponent<Renderer>().bounds.max.x > maxSize) {
				temp_1 = temp_1 + "\n" + reci[i];
				temp = temp_1;
				txt_mesh.text = temp;
			}
			else{
				temp_1 = temp_1 + " " + reci[i];
				temp = temp_1;
			}
		}
		Debug.Log("Posle for-a");
		txt_mesh.text = temp_1;
		moze = true;
	}
	
	private void Probaj(TextMesh txt_mesh) {
		Debug.Log("Probaj(TextMesh txt_mesh)");
		bool promena = false;
		// Shrinks the character size in 0.01 steps until the rendered text fits both limits. It
		// then grows while the text is more than 0.5 short of both. The limits come from the last
		// ObradiText call, and any change rewraps the text.
		while(txt_mesh.GetComponent<Renderer>().bounds.max.x > maxSize || txt_mesh.GetComponent<Renderer>().bounds.max.y > maxSize_y) {
			txt_mesh.characterSize -= 0.01f;
			promena = true;
		}
		while(txt_mesh.GetComponent<Renderer>().bounds.max.x < maxSize - 0.5f && txt_mesh.GetComponent<Renderer>().bounds.max.y < maxSize_y - 0.5f) {
			txt_mesh.characterSize += 0.01f;
			promena = true;
		}
		if(promena) {
			ObradiText(txt_mesh);
		}
		Debug.Log("Probaj posle while-a");
	}
	
	public void UgasiTastaturu() {
		if(keyboard != null) {
			if(keyboard.active) {
				keyboard.active = false;
			}
		}
	}
	
	public void UpaliTastaturu() {
		Debug.Log("Palim Tastaturu");
		pom = glavni_txt_mesh.text;
		// The keyboard opens prefilled with the main text, which is also copied into pom.
		keyboard = TouchScreenKeyboard.Open(pom);
		if(keyboard.active == false) {
			keyboard.active = true;
		}
	}
}
