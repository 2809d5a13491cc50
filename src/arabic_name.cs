using UnityEngine;
using ArabicSupport;

/// <summary>
/// Reshapes the TextMesh text once at start so right-to-left Arabic letters join and display in
/// order.
/// </summary>
public class arabic_name : MonoBehaviour {
	// Use this for initialization
	void Start () {
		transform.GetComponent<TextMesh>().text = ArabicFixer.Fix(transform.GetComponent<TextMesh>().text);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
