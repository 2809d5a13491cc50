/*
 * Shows the first rating prompt. Each enable stores rateovao=1. A press and release on the same
 * named object picks an action: the happy face hands over to the second rating panel, while back,
 * neutral, sad or Escape close the prompt through SacuvajIZatvori. Raycasts here reach only 30
 * units.
 */
using UnityEngine;

public class RateGlavnaScena : MonoBehaviour {

    public GameObject Rate_Drugi_Deo, Zadnja_Tabla, Komunikacija;

    string rez = string.Empty;

    void OnEnable()
    {
        // Runs on every enable, so merely showing the prompt marks it as done.
        PlayerPrefs.SetInt("rateovao", 1);
    }

    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape) == true)
        {
            SacuvajIZatvori();
        }

        // -------- PC ----------
        if (Input.GetMouseButtonDown(0))
        {
            rez = RaycastFunct(Input.mousePosition);
            
            if (rez != string.Empty)
            {
                AnimateButton(GameObject.Find(rez), 1);
            }
        }

        if (Input.GetMouseButtonUp(0))
        {
            // A press on "Zatamni" is recorded, but on release it triggers nothing.
            if (rez != string.Empty && rez != "Zatamni")
            {
                AnimateButton(GameObject.Find(rez), 2);
                string rez1 = RaycastFunct(Input.mousePosition);
                if (rez == rez1)
                {
                    if (rez1 == "DugmeRateBack")
                    {
                        SacuvajIZatvori();
                        
                    }

                    else if (rez1 == "DugmeSrecniSmajli")
                    {
                        Rate_Drugi_Deo.SetActive(true);
                        // Disabling itself stops this Update, leaving input to the second panel.
                        this.gameObject.SetActive(false); 
                    }

                    else if (rez1 == "DugmeRavnodusniSmajli")
                    {
                        SacuvajIZatvori();
                    }

                    else if (rez1 == "DugmeTuzniSmajli")
                    {
                        SacuvajIZatvori();
                    }
                }
            }
        }



    }

    void SacuvajIZatvori()
    {
        // Sends the message and shows the closing panel before disabling itself, because nothing
        // on this object runs after SetActive(false).
        Komunikacija.SendMessage("DrugeReklame");
        Zadnja_Tabla.SetActive(true);
        this.gameObject.SetActive(false);
    }

    void AnimateButton(GameObject btn, int Onoff)
    {
        if (Onoff == 1)
        {
        }
        else
        {
        }
    }

    string RaycastFunct(Vector3 tach)
    {
        Vector3 tacka = tach + Vector3.forward * 4.71f;
        RaycastHit hit;
        Ray ray = Camera.main.ScreenPointToRay(tacka);

        if (Physics.Raycast(ray, out hit, 30))
        {
            return hit.transform.name;
        }


        return string.Empty;
    }
}
