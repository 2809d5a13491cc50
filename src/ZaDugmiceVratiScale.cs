/*
 * Resets this object's local scale to one whenever it is enabled.
 */
using UnityEngine;

public class ZaDugmiceVratiScale : MonoBehaviour {

    void OnEnable()
    {
        this.transform.localScale = new Vector3(1, 1, 1); 
    }
}
