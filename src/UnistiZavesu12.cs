/*
 * The static PrviPut lets the first Start pass without action. Every later Start plays
 * ZavesaNaGore on ZavesaMenjanje and destroys that object one second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UnistiZavesu12 : MonoBehaviour {
    public static bool PrviPut = true;

    // Use this for initialization
    void Start() {
        if (!PrviPut)
            StartCoroutine(SkloniZavesu());
        else
            PrviPut = false;
    }
    IEnumerator SkloniZavesu() {
        GameObject.Find("ZavesaMenjanje").GetComponent<Animation>().Play("ZavesaNaGore");
        yield return new WaitForSeconds(1.0f);
        Destroy(GameObject.Find("ZavesaMenjanje"));
    }
}
