using UnityEngine;

/// <summary>
/// The scene's sounds, on the object Zvuci. Each plays only while PlayerPrefs zvuk is 1.
/// </summary>
public class SoundHolderGlavna : MonoBehaviour {
	public AudioClip magija, zavesa, shuffle, dugme, deda_goodbye;

	void Awake() {
		// Sound is on until the player turns it off.
		if(!PlayerPrefs.HasKey("zvuk")) {
			PlayerPrefs.SetInt("zvuk", 1);
		}
	}

	public void Magija() {
		Pusti(magija);
	}

	public void Zavesa() {
		Pusti(zavesa);
	}

	public void PustiShuffle() {
		Pusti(shuffle);
	}

	public void PustiZvukDugme() {
		Pusti(dugme);
	}

	void Pusti_Dugme() {
		Pusti(dugme);
	}

	void Pusti_Dedu_Goodbye() {
		Pusti(deda_goodbye);
	}

	private void Pusti(AudioClip klip) {
		if(PlayerPrefs.GetInt("zvuk") == 1) {
			GetComponent<AudioSource>().PlayOneShot(klip);
		}
	}
}
