/*
 * Moves this object to a random horizontal slot and plays its animation, once, 2 to 5 seconds
 * after Start. The static balon field is shared by every instance, so the side a balloon appears
 * on flips between the left and the right slots.
 */
using UnityEngine;
using System.Collections;

public class Balon : MonoBehaviour {

	/// <summary>
	/// Holds the last chosen slot (0 to 7). Starting at 0 makes the first pick land on the positive
	/// side.
	/// </summary>
	static int balon = 0;

	void Start ()
		{		
		PostaviBalon();
	
		}
	
	private void PostaviBalon() 
		{
			// Stopping first keeps a single Kor running if PostaviBalon is called again.
			StopCoroutine ("Kor");
			StartCoroutine ("Kor");
		}

	IEnumerator Kor()
		{

		Debug.Log ("Time : " + Time.timeScale);

		yield return new WaitForSeconds(Random.Range(2f, 5f)); 
		
		float random_pozicija = 0;		
		int random_int = 0;
		
		// The integer Random.Range excludes its maximum. For example, a previous slot of 2 (x =
		// -6) picks from 4 to 7, which gives a positive x.
		if (balon < 4)
		random_int = Random.Range (4, 8);

		else
		random_int =  Random.Range (0, 4);

		switch (random_int)
			{
				case 0:
				random_pozicija = -10f;
				break;
				case 1:
				random_pozicija = -8f;
				break;
				case 2:
				random_pozicija = -6f;
				break;
				case 3:
				random_pozicija = -4f;
				break;
				case 4:
				random_pozicija = 4f;
				break;
				case 5:
				random_pozicija = 6f;
				break;
				case 6:
				random_pozicija = 8f;
				break;
				case 7:
				random_pozicija = 10f;
				break;
			}
		balon = random_int;
		// Only x changes, so y and z are kept.
		transform.localPosition = new Vector3(random_pozicija, transform.localPosition.y, transform.localPosition.z);
		GetComponent<Animation> ().Play ();
		}
 	}
