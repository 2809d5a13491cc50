using UnityEngine;

/// <summary>
/// Gives the background material its next texture, wrapping, or a random one.
/// </summary>
public class PromeniPozadinu : MonoBehaviour {
	public Material Pozadina;
	public Texture[] Pozadine;
	private int trenutna = 0;

	public void Promeni(bool nasumicno) {
		if(nasumicno) {
			trenutna = Random.Range(0, Pozadine.Length);
		}
		else {
			trenutna = (trenutna + 1) % Pozadine.Length;
		}
		Pozadina.mainTexture = Pozadine[trenutna];
	}
}
