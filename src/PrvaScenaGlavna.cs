/*
 * Runs the main menu scene. It counts menu entries once per launch in PlayerPrefs, quits on
 * Escape, and turns mouse presses and releases into button actions by raycasting and comparing the
 * hit object's name. An action fires only when the press and the release hit the same named
 * object. A release over the background spawns a firework, at most once every three seconds. All
 * of this input is ignored while the settings, language, credits or loader screen is active in the
 * hierarchy.
 */
using UnityEngine;
using System.Collections;


public class PrvaScenaGlavna : MonoBehaviour {

    public GameObject Settings_Ekran, Language_Ekran, Credits_Ekran, Loader_Ekran, Komunikacija_obj, Zvuci_obj, Deda, Zavesa;
    /// <summary>
    /// Name of the object hit on mouse press; it is compared with a second raycast on release.
    /// </summary>
    string rez = string.Empty;
    public Transform vatrometi;

    /// <summary>
    /// Static, so it keeps its value when this scene is loaded again in the same run, and the
    /// counter below grows once per launch.
    /// </summary>
    public static bool prvi_put = true; 
    bool puko;
    /// <summary>
    /// Time after which the next firework may spawn; m numbers the firework clones.
    /// </summary>
    float t;
    int m;

	void Start () {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        // ovde izbrojim koliko sam puta usao u prvu scenu 
        if (prvi_put)
        {
            prvi_put = false; 
            // GetInt returns 0 for a missing key, so the first launch stores 1.
            int br_l = PlayerPrefs.GetInt("br_loada");
            br_l++;
            PlayerPrefs.SetInt("br_loada", br_l);

            // Only loads after the first one start this coroutine.
            if (br_l > 1)
            {
                StartCoroutine("Rekl");
            }
        }
	}

    IEnumerator Rekl()
    {
        yield return new WaitForSeconds(1f);
    }

	void Update () 
    {
        // PC
        if (Input.GetKeyUp(KeyCode.Escape) == true && 
               Settings_Ekran.activeInHierarchy == false && Language_Ekran.activeInHierarchy == false && Credits_Ekran.activeInHierarchy == false	&& Loader_Ekran.activeInHierarchy == false)
        {
            Application.Quit();   
        }

        // Mozilla i Windows - PC
        if (Input.GetMouseButtonDown(0) && Settings_Ekran.activeInHierarchy == false && Language_Ekran.activeInHierarchy == false && Credits_Ekran.activeInHierarchy == false	&& Loader_Ekran.activeInHierarchy == false)
        {
            rez = RaycastFunct(Input.mousePosition);
            // The background is not animated on press; it is handled on release instead.
            if (rez != string.Empty && rez != "PozadinaIza")
            {
                AnimateButton(GameObject.Find(rez), 1);
            }
        }

        if (Input.GetMouseButtonUp(0) && Settings_Ekran.activeInHierarchy == false && Language_Ekran.activeInHierarchy == false && Credits_Ekran.activeInHierarchy == false	&& Loader_Ekran.activeInHierarchy == false)
        {
            if (rez != string.Empty && rez != "PozadinaIza")
            {
                AnimateButton(GameObject.Find(rez), 2);
                string rez1 = RaycastFunct(Input.mousePosition);
                // Releasing over a different object cancels the action, so a drag off a button
                // does nothing.
                if (rez == rez1)
                {
                    if (rez1 == "Dugme1Play")
                    {
                        StartCoroutine("UcitajScenu");
                    }

                    if (rez1 == "Dugme2MoreApps")
                    {
                        Zvuci_obj.SendMessage("Pusti_Dugme");
                        Komunikacija_obj.SendMessage("MoreApps");
                    }

                    if (rez1 == "Dugme4Settings")
                    {
                        Zvuci_obj.SendMessage("Pusti_Dugme");
                        Settings_Ekran.SetActive(true);
                    }

                    if (rez1 == "Dugme5RemoveAds")
                    {
                        Zvuci_obj.SendMessage("Pusti_Dugme");
                        Komunikacija_obj.SendMessage("RemoveAds"); 
                    }

                    if(rez1 == "MeckaFinal")
                    {
                        Deda.SendMessage("Merry_X");
                    }
                }
            }
            else if (rez != string.Empty && rez == "PozadinaIza")
            {
                // Only x and y of this point are used, because PustiEfekat sets z to 100.
                PustiEfekat(Camera.main.ScreenToWorldPoint(Input.mousePosition));
            }
            
        }

	}

    IEnumerator UcitajScenu()
    {
        Zavesa.SetActive(true);
        // The curtain stays visible for one second before the scene with build index 1 loads.
        yield return new WaitForSeconds(1f);
        Application.LoadLevel(1);
    }

    void PustiEfekat(Vector3 pozicija)
    {
        // For example, a click at Time.time 5 sets t to 8, and background clicks before 8 are
        // ignored.
        if (t < Time.time)
        {
            t = Time.time + 3f;
            // Clones the first child of vatrometi as the template and places it at z 100.
            GameObject obj = (GameObject)Instantiate(vatrometi.GetChild(0).gameObject, new Vector3(pozicija.x, pozicija.y, 100f), Quaternion.identity);
            obj.name = "Vatromet " + m.ToString();
            m++;
            obj.SetActive(true);
            obj.GetComponent<Skripta_za_vatromet>().Ugasi();
        }
    }

    //// OVA FUNKCIJA RADI SAMO U SLUCAJU DA U NAZIVE SVE DUGMADI PISES ISTO!!!!!
    void AnimateButton(GameObject btn, int Onoff)
    {
        // 1 plays the animation forward on press; any other value plays it backward from its end
        // on release. Objects without "Dugme" in their name are skipped.
        if (Onoff == 1)
        {
            if (btn.name.Contains("Dugme") == true)
            {
                btn.GetComponent<Animation>()["DugmeAnim"].speed = 1;
                btn.GetComponent<Animation>().Play("DugmeAnim");
            }
        }

        else
        {
            if (btn.name.Contains("Dugme") == true)
            {
                btn.GetComponent<Animation>()["DugmeAnim"].speed = -1;
                // Reverse playback must start at normalized time 1, or it would start at the
                // beginning and play nothing.
                btn.GetComponent<Animation>()["DugmeAnim"].normalizedTime = 1;
                btn.GetComponent<Animation>().Play("DugmeAnim");
            }
        }

    }

    string RaycastFunct(Vector3 tach)
    {
        Vector3 tacka = tach + Vector3.forward * 4.71f;
        RaycastHit hit;
        Ray ray = Camera.main.ScreenPointToRay(tacka);

        // Returns the name of the first transform hit within 300 units, or an empty string when
        // nothing is hit.
        if (Physics.Raycast(ray, out hit, 300))
        {
            return hit.transform.name;
        }

        return string.Empty;
    }
}
