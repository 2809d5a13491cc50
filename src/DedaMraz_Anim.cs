/*
 * When Merry_X runs, it plays this object's audio and sends Drobi_anim to Animacije_obj, both only
 * while PlayerPrefs "zvuk" equals 1.
 */
using UnityEngine;

public class DedaMraz_Anim : MonoBehaviour {
	public GameObject Animacije_obj;

	void Merry_X() {
			if(PlayerPrefs.GetInt("zvuk") == 1) {
				GetComponent<AudioSource>().Play();
			}
			Pricaj(1);
	}

	private void Pricaj(int koliko_puta) {
			if(PlayerPrefs.GetInt("zvuk") == 1) {
				//pusti animacijsko pricanje drobi_anim
				Animacije_obj.SendMessage("Drobi_anim");
			}
	}
}
