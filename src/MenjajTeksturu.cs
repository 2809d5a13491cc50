using UnityEngine;

/// <summary>
/// Changes the texture of a part: 0 hat, 1 glasses, 2 beard, 3 coat, 4 gloves, 5 trousers,
/// 6 boots. Each part has its material and its own textures.
/// </summary>
public class MenjajTeksturu : MonoBehaviour {
	public static bool Musko = false;
	public Material[] Delovi;
	public Texture[] Kape, Naocare, Brade, Bunde, Rukavice, Pantalone, Cizme;
	private int[] trenutni = new int[7];

	public void Promeni(int deo, bool nasumicno) {
		Texture[] teksture = Kape;
		switch(deo) {
		case 1 : teksture = Naocare; break;
		case 2 : teksture = Brade; break;
		case 3 : teksture = Bunde; break;
		case 4 : teksture = Rukavice; break;
		case 5 : teksture = Pantalone; break;
		case 6 : teksture = Cizme; break;
		}
		// The next texture, wrapping, or a random one.
		if(nasumicno) {
			trenutni[deo] = Random.Range(0, teksture.Length);
		}
		else {
			trenutni[deo] = (trenutni[deo] + 1) % teksture.Length;
		}
		Delovi[deo].mainTexture = teksture[trenutni[deo]];
	}
}
