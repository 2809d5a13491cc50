using UnityEngine;

/// <summary>
/// Shows one accessory (a child of this object), the next or a random one, and hides the others.
/// </summary>
public class PromeniDodaotke : MonoBehaviour {
	private int trenutni = 0;

	public void Promeni(bool nasumicno) {
		if(nasumicno) {
			trenutni = Random.Range(0, transform.childCount);
		}
		else {
			trenutni = (trenutni + 1) % transform.childCount;
		}
		for(int i = 0; i < transform.childCount; i++) {
			transform.GetChild(i).gameObject.SetActive(i == trenutni);
		}
	}
}
