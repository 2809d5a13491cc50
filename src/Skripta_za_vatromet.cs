using UnityEngine;

/// <summary>
/// A firework copy: it burns and is destroyed after 3 seconds.
/// </summary>
public class Skripta_za_vatromet : MonoBehaviour {

	public void Ugasi() {
		GetComponent<ParticleSystem>().Play();
		Destroy(gameObject, 3f);
	}
}
