/*
 * Shows an image loaded from a file path in place of the camera feed, using the same quad and
 * material as the camera screen. OnEnable starts with the retake icon and cestitka visible and the
 * camera-switch button hidden. Update matches press and release raycasts the same way as the
 * camera screen. SlikajDugme asks the Komunikacija object for an image; SlikaPutanja is the entry
 * point that receives the path and starts Ucitavam, which loads the file and sizes the quad. Done
 * opens ZadnjiMeni, while Cancel and Escape restore the main menu and re-show the switch button
 * for the camera screen.
 */
using System;
using System.Xml.Serialization;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UcitavanjeSlike : MonoBehaviour {

    public GameObject Glavna;
    public GameObject Zatamni;
    public GameObject ZadnjiMeni;
    public GameObject SlicicaTake;    // :D
    public GameObject SlicicaRetake;  // >,<
    public Material Slika;
    public GameObject SlikaGame;
    public GameObject SlikaPrava;
    public GameObject SwitchCameraDugme;
    public Collider MeckaCela;

    public GameObject Komunikacija;
    public GameObject MeckaSve;
    public SoundHolderGlavna zvuci;
    public GameObject Dugmici;
    public GameObject cestitka;

    void OnEnable() {
        Zatamni.SetActive(true);
        cestitka.SetActive(true);
        SlicicaTake.SetActive(false);
        SlicicaRetake.SetActive(true);
        // No camera is used here, so the switch button is hidden. Every exit path turns it back
        // on.
        SwitchCameraDugme.SetActive(false);

        // Ukljuci tap za slikanje Retake-a
        MeckaCela.enabled = true;
    }
    // Use this for initialization
    void Start() {

    }

    // Update is called once per frame
    void Update() {
        if (Input.GetKeyUp(KeyCode.Escape))
        {    // Skloni glupu kameru.
            MeckaSve.transform.position = new Vector3(0.0f, -0.1f, -10.0f);
            MeckaSve.transform.localScale = new Vector3(2f, 2f, 1f);
            MeckaSve.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
            SwitchCameraDugme.SetActive(true);
            MeckaCela.enabled = false;
            Zatamni.SetActive(false);
            SlikaGame.SetActive(false);
            cestitka.SetActive(false);
            Glavna.SetActive(true);
            Dugmici.SetActive(true);
            this.gameObject.SetActive(false);
            this.transform.parent.gameObject.SetActive(false);
        }
        // ANIMACIJA DUGMICA
        if (Input.GetMouseButtonDown(0)) // Ako se klikne mis.
        {
            rez = RaycastFunct(Input.mousePosition);

            if (rez != string.Empty)
                if (rez != "Zatamni") {
                    AnimateButton(GameObject.Find(rez), 1);
                }
        }
        if (Input.GetMouseButtonUp(0) && rez != string.Empty) {
            if (rez != "Zatamni") {

                AnimateButton(GameObject.Find(rez), 2);
                // KLIK NA REZ;
                string rez1 = RaycastFunct(Input.mousePosition);

                if (rez == rez1)
                    if (rez1 == "SlikajDugme") {
                        // With SendMessage's default options, Unity logs an error if no component
                        // on that object has a method named UcitajSliku.
                        this.Komunikacija.SendMessage("UcitajSliku");
                    } else {
                        if (rez1 == "DoneDugme") {
                            StartCoroutine(Zavrshi());
                        } else {
                            if (rez1 == "CancelDugme") {
                                MeckaSve.transform.position = new Vector3(0.0f, -0.1f, -10.0f);
                                MeckaSve.transform.localScale = new Vector3(2f, 2f, 1f);
                                MeckaSve.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
                                SwitchCameraDugme.SetActive(true);
                                MeckaCela.enabled = false;
                                Zatamni.SetActive(false);
                                SlikaGame.SetActive(false);
                                cestitka.SetActive(false);
                                Glavna.SetActive(true);
                                Dugmici.SetActive(true);
                                this.gameObject.SetActive(false);
                                this.transform.parent.gameObject.SetActive(false);
                            }
                        }
                    }

            }
        }
    }

    public void SlikaPutanja(string path) {
        StartCoroutine(Ucitavam(path));
    }

    IEnumerator Ucitavam(string path) {

        // The 4×4 size is only a starting point, because LoadImageIntoTexture resizes the texture
        // to the loaded image.
        Texture2D teks = new Texture2D(4, 4, TextureFormat.ARGB32, false);
        WWW www = new WWW("file:///" + path);

        yield return www;
        // If the load fails, the new texture is destroyed and the image currently shown is left
        // unchanged.
        if (string.IsNullOrEmpty(www.error)) {
            www.LoadImageIntoTexture(teks);
            // The rotation is reset because the camera screen may have left the quad rotated by
            // the device angle.
            SlikaPrava.transform.localRotation = Quaternion.Euler(0, 0, 0);
            // Uses the same aspect rule as the camera screen. For example, a 3000×2000 image gives
            // an x scale of 3000*18/2000 = 27.
            SlikaPrava.transform.localScale = new Vector3(teks.width * 18f / teks.height, SlikaPrava.transform.localScale.y, SlikaPrava.transform.localScale.z);
            SlikaGame.SetActive(true);
            Slika.mainTexture = teks;
        } else {
            Destroy(teks);
        }
        // Releases the request in both the success and the failure branch.
        www.Dispose();

    }

    /// <summary>
    /// Unlike the camera screen, this does not call Komunikacija; it opens ZadnjiMeni directly.
    /// Deactivating this object stops the coroutine, so the final yield never resumes.
    /// </summary>
    IEnumerator Zavrshi() {
        SlicicaTake.SetActive(true);
        SlicicaRetake.SetActive(false);
        SwitchCameraDugme.SetActive(true);
        MeckaCela.enabled = false;

        ZadnjiMeni.SetActive(true);
        this.gameObject.SetActive(false);
        this.transform.parent.gameObject.SetActive(false);

        yield return null;
    }

    /// <summary>
    /// Same behaviour as in the camera screen: 1 plays forward with sound, and any other value
    /// plays backward from the end, only for names containing "Dugme".
    /// </summary>
    void AnimateButton(GameObject btn, int Onoff) { // Animate Buttons

        if (Onoff == 1) // Klik
        {
            if (btn.name.Contains("Dugme")) {
                zvuci.PustiZvukDugme();
                btn.GetComponent<Animation>()["DugmeAnim"].speed = 1.0f;
                btn.GetComponent<Animation>().Play("DugmeAnim");
            }
        } else  // Miche :D
          {
            if (btn.name.Contains("Dugme")) {
                btn.GetComponent<Animation>()["DugmeAnim"].speed = -1.0f;
                btn.GetComponent<Animation>()["DugmeAnim"].normalizedTime = 1.0f;
                btn.GetComponent<Animation>().Play("DugmeAnim");
            }
        }
    }
    string rez = string.Empty;

    string RaycastFunct(Vector3 tach) {
        RaycastHit hit;
        Ray ray = Camera.main.ScreenPointToRay(tach + Vector3.forward * 4.71f);// 4.71f je kolko je za camera postavljena translacija, pa je to vektor.forward pomnozen sa njim, znaci pomera sev z osi za 4.71f
        // Returns the name of the object hit within 30 units, or an empty string on a miss.
        if (Physics.Raycast(ray, out hit, 30f)) {
            return hit.transform.name;
        }
        return string.Empty;
    }

    string putanja = string.Empty;
}
