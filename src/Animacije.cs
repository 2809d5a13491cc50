using UnityEngine;

/// <summary>
/// Santa's animations; DedaMraz_Anim sends Drobi_anim.
/// </summary>
public class Animacije : MonoBehaviour {

	void Drobi_anim() {
		GetComponent<Animation>().Play("Drobi_anim");
	}
}
