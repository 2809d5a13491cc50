/*
 * Shows a countdown to 25 December in seven TextMesh digits: three for days, two for hours and two
 * for minutes. Update calls Preracunaj once a minute. Preracunaj picks this year's or next year's
 * date, or hides the object on the day itself. Prikazi then splits the remaining time into
 * zero-padded digits.
 */
using UnityEngine;
using System;

public class Counter_Prva_Scena : MonoBehaviour {
	public TextMesh[] cifre;
	/// <summary>
	/// Starts at 0, so the first Update passes the check and fills the digits at once instead of a
	/// minute later.
	/// </summary>
	private float novo_vreme;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Time.time > novo_vreme) {
			novo_vreme = Time.time + 60.0f; //svakih 60 sekundi
			Preracunaj();
		}
	}

	private void Preracunaj() {
		int mesec = DateTime.Now.Month;
		int dan = DateTime.Now.Day;
		// On 25 December the counter object deactivates itself, which also stops its Update until
		// something enables it again.
		if(mesec == 12 && dan == 25) {
			gameObject.SetActive(false);
		}
		else if(mesec == 12 && dan > 25) {
			//udji u slucaj da je posle bozica
			DateTime datum_bozica = new DateTime(DateTime.Now.AddYears(1).Year,12,25,0,0,0);
			Prikazi(datum_bozica);
		}
		else {
			DateTime datum_bozica = new DateTime(DateTime.Now.Year,12,25,0,0,0);
			Prikazi(datum_bozica);
		}
	}

	private void Prikazi(DateTime datum_bozica) {
		// Days counts whole days and has at most three digits. Hours and Minutes are remainders in
		// 0 to 23 and 0 to 59. For example, 20 December 10:30 leaves 4 d 13 h 30 min, which gives
		// the digits 0,0,4,1,3,3,0. cifre needs at least seven entries.
		string dani = (datum_bozica - DateTime.Now).Days.ToString();
		string sati = (datum_bozica - DateTime.Now).Hours.ToString();
		string minuti = (datum_bozica - DateTime.Now).Minutes.ToString();
		//dani
		if(dani.Length == 1) {
			cifre[0].text = "0";
			cifre[1].text = "0";
			cifre[2].text = dani;
		}
		else if(dani.Length == 2) {
			cifre[0].text = "0";
			cifre[1].text = dani[0].ToString();
			cifre[2].text = dani[1].ToString();
		}
		else if(dani.Length == 3) {
			cifre[0].text = dani[0].ToString();
			cifre[1].text = dani[1].ToString();
			cifre[2].text = dani[2].ToString();
		}
		//sati
		if(sati.Length == 1) {
			cifre[3].text = "0";
			cifre[4].text = sati[0].ToString();
		}
		else if(sati.Length == 2) {
			cifre[3].text = sati[0].ToString();
			cifre[4].text = sati[1].ToString();
		}
		//minuti
		if(minuti.Length == 1) {
			cifre[5].text = "0";
			cifre[6].text = minuti[0].ToString();
		}
		else if(minuti.Length == 2) {
			cifre[5].text = minuti[0].ToString();
			cifre[6].text = minuti[1].ToString();
		}
	}
}
