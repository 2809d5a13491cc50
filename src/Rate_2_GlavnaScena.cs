/*
 * Second rating step. Yes sends Oceni to the communication object and then closes. No, back and
 * Escape close without it. Closing sends DrugeReklame, shows Zadnja_Tabla and disables this panel.
 * The press/release name match and the 30-unit raycast work as in the first panel.
 */
using UnityEngine;

public class Rate_2_GlavnaScena : MonoBehaviour {

    public GameObject Zadnja_Tabla, Komunikacija;

    string rez = string.Empty;

    void OnEnable()
    {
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
            // Releasing over "Zatamni", the same as missing the object pressed, triggers nothing.
            if (rez != string.Empty && rez != "Zatamni")
            {
                AnimateButton(GameObject.Find(rez), 2);
                string rez1 = RaycastFunct(Input.mousePosition);
                if (rez == rez1)
                {
                    if (rez1 == "DugmeRate_2_Back")
                    {
                        SacuvajIZatvori();

                    }

                    else if (rez1 == "DugmeYesRate")
                    {
                        // Oceni is sent before closing, so the rating request goes out first.
                        Komunikacija.SendMessage("Oceni");
                        SacuvajIZatvori(); 
                    }

                    else if (rez1 == "DugmeNoRate")
                    {
                        SacuvajIZatvori(); 
                    }
                }
            }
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


    void SacuvajIZatvori()
    {
        Komunikacija.SendMessage("DrugeReklame");
        Zadnja_Tabla.SetActive(true);
        // After this, Update stops until the panel is enabled again.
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
}
