/*
 * Shows a live device-camera feed on the shared material Slika and lets the user freeze a frame,
 * retake it, switch between the first two cameras, finish or cancel. OnEnable resets the
 * take/retake icons and starts the StartCamera coroutine. Update turns mouse presses into button
 * hits by raycasting: the object under the pointer at press is kept in rez, and a click counts
 * only when the release hits the same object. KameraAktivna and TeksturaKamera are shared by every
 * path: pausing the texture and clearing the flag freezes the picture, and Escape, Cancel and Done
 * each do this before leaving. Done waits two frames and then passes this screen's objects to
 * Zakrpa on the Komunikacija object.
 */
using System;
using System.Xml.Serialization;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class SlikanjeSkripta : MonoBehaviour {

    public GameObject Glavna;
    public GameObject Zatamni;

    public GameObject SlikaPrava;
    public GameObject Dugmici;
    public GameObject ZadnjiMeni;
    public GameObject SlicicaTake;    // :D
    public GameObject SlicicaRetake;  // >,<
    public Material Slika;
    public GameObject SlikaGame;
    public GameObject SwitchCameraDugme;
    /// <summary>
    /// True only while TeksturaKamera is playing. SlikajDugme reads it to choose between freezing
    /// the current frame and restarting the camera.
    /// </summary>
    bool KameraAktivna;
    WebCamTexture TeksturaKamera;
    /// <summary>
    /// Index into WebCamTexture.devices. It starts at 0 and is only ever flipped between 0 and 1 by
    /// PromeniKameruDugme.
    /// </summary>
    int red_brojKamere;
    public string deviceName;       // Name of the device

    public Collider MeckaCela;

    public GameObject MeckaSve;
    public SoundHolderGlavna zvuci;
    public GameObject cestitka;

    void OnEnable() {
        SlicicaTake.SetActive(true);
        cestitka.SetActive(false);
        SlicicaRetake.SetActive(false);
        Zatamni.SetActive(true);
        MeckaCela.enabled = true;

        StartCoroutine(StartCamera());
    }
    IEnumerator StartCamera() {
        Resources.UnloadUnusedAssets();
        var devices = WebCamTexture.devices;
        try {
            Resources.UnloadUnusedAssets();
            if (WebCamTexture.devices != null) {
                // Throws when the index is past the end of devices, for example with no camera at
                // all; the catch below logs it and ends the coroutine.
                deviceName = devices[red_brojKamere].name;
            }
            // With fewer than two devices the switch button is deactivated, so the raycast in
            // Update can no longer hit it.
            if (devices.Length < 2) {
                SwitchCameraDugme.SetActive(false);
            }

            // Setting the Texture; the one before is released first.
            if (TeksturaKamera != null) {
                TeksturaKamera.Stop();
                Destroy(TeksturaKamera);
            }
            // The screen resolution is only a request, and the device may deliver another size.
            // This is why the scale set below reads the texture's own width and height.
            TeksturaKamera = new WebCamTexture(deviceName, Screen.currentResolution.width,
                                              Screen.currentResolution.height);

            SlikaGame.SetActive(true);
            // Start Playing
            TeksturaKamera.Play();
            KameraAktivna = true;
            // Slika is a material asset, so every renderer that uses it shows the live feed from
            // this point on.
            Slika.mainTexture = TeksturaKamera;

        } catch (Exception e) {
            Debug.Log(e.ToString());
            yield break;
        }
        // Until the first frame arrives a WebCamTexture reports a small placeholder size, so the
        // aspect ratio below would be wrong.
        while (TeksturaKamera.height < 50) { // WEBCAM TEXTURE HEIGHT
            // Each check waits two physics steps. As long as the height stays under 50, the
            // coroutine keeps waiting here.
            yield return new WaitForFixedUpdate();
            yield return new WaitForFixedUpdate();
        }

        // Rotates the quad against the device's reported angle so the picture stands upright. For
        // example, an angle of 90 gives a z rotation of -90.
        SlikaPrava.transform.localRotation = Quaternion.Euler(0, 0, -TeksturaKamera.videoRotationAngle);
        if (devices[red_brojKamere].isFrontFacing) {
            // The x scale is the aspect ratio times 18, with y and z kept. For example, a 1280×720
            // texture gives 1280*18/720 = 32. For front-facing cameras the value is negated, which
            // mirrors the picture.
            SlikaPrava.transform.localScale = new Vector3(-TeksturaKamera.width * 18f / TeksturaKamera.height, SlikaPrava.transform.localScale.y, SlikaPrava.transform.localScale.z);
        } else {
            SlikaPrava.transform.localScale = new Vector3(TeksturaKamera.width * 18f / TeksturaKamera.height, SlikaPrava.transform.localScale.y, SlikaPrava.transform.localScale.z);
        }
    }
    /// <summary>
    /// Freezes the feed if it is live and resets the icons. It then disables MeckaCela so taps stop
    /// registering, and waits two frames before handing this object, its parent, cestitka and
    /// ZadnjiMeni to Zakrpa. If no object named Komunikacija exists, the coroutine simply ends and
    /// the screen stays as it is.
    /// </summary>
    IEnumerator ZavshiSlikanje() {
        if (KameraAktivna) {
            KameraAktivna = false;
            TeksturaKamera.Pause();
        }
        SlicicaTake.SetActive(true);
        SlicicaRetake.SetActive(false);
        Debug.Log("Stopira kameru");
        MeckaCela.enabled = false;
        yield return null;
        yield return null;
        if (GameObject.Find("Komunikacija") != null) {
            GameObject.Find("Komunikacija").GetComponent<Komunikacija>().Zakrpa(this.gameObject, this.transform.parent.gameObject, cestitka, ZadnjiMeni);
        }
        yield return null;
    }
    void Update() {
        if (Input.GetKeyUp(KeyCode.Escape))
        {    // Skloni glupu kameru.
            if (KameraAktivna) {
                Debug.Log("Escape -> KameraAktivna -> 1");
                KameraAktivna = false;
                TeksturaKamera.Pause();
                Debug.Log("Escape -> KameraAktivna -> 2");
            }
            Debug.Log("Escape -> KameraAktivna -> 3");
            // These MeckaSve position, scale and rotation values are repeated in the Cancel branch
            // and in UcitavanjeSlike, so change all of them together.
            MeckaSve.transform.position = new Vector3(0.0f, -0.1f, -10.0f);
            MeckaSve.transform.localScale = new Vector3(2f, 2f, 1f);
            MeckaSve.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
            SlicicaTake.SetActive(true);
            SlicicaRetake.SetActive(false);
            cestitka.SetActive(false);
            SlikaGame.SetActive(false);
            Glavna.SetActive(true);
            Zatamni.SetActive(false);
            MeckaCela.enabled = false;
            Dugmici.SetActive(true);
            // Deactivating the object does not stop the Update call that is already running, so
            // the mouse checks below still execute in this frame.
            this.gameObject.SetActive(false);
            Debug.Log("Escape -> KameraAktivna -> 4");
            this.transform.parent.gameObject.SetActive(false);
        }
        // ANIMACIJA DUGMICA
        if (Input.GetMouseButtonDown(0)) // Ako se klikne mis.
        {
            // The press target is kept in a field so that the release, which arrives in a later
            // frame, can be compared against it.
            rez = RaycastFunct(Input.mousePosition);

            // A press on Zatamni is ignored. An empty result means nothing was hit within the ray
            // length.
            if (rez != string.Empty)
                if (rez != "Zatamni") {
                    AnimateButton(GameObject.Find(rez), 1);
                }
        }
        // A fresh raycast at release must name the same object as the press. Dragging off a button
        // before letting go therefore plays only the release animation and triggers no action.
        if (Input.GetMouseButtonUp(0) && rez != string.Empty) {
            if (rez != "Zatamni") {

                AnimateButton(GameObject.Find(rez), 2);
                // KLIK NA REZ;
                string rez1 = RaycastFunct(Input.mousePosition);

                if (rez == rez1)
                    if (rez1 == "SlikajDugme") {
                        // A live feed is paused, which freezes the frame, and the retake icon and
                        // cestitka are shown. A frozen feed is restarted through StartCamera,
                        // which builds a new texture.
                        if (KameraAktivna) {
                            TeksturaKamera.Pause();
                            KameraAktivna = false;
                            SlicicaTake.SetActive(false);
                            SlicicaRetake.SetActive(true);
                            cestitka.SetActive(true);
                        } else {
                            SlicicaTake.SetActive(true);
                            SlicicaRetake.SetActive(false);
                            cestitka.SetActive(false);
                            StartCoroutine(StartCamera());
                        }
                    } else {
                        if (rez1 == "DoneDugme") {
                            StartCoroutine(ZavshiSlikanje());
                        } else {
                            if (rez1 == "CancelDugme") {
                                if (KameraAktivna) {
                                    KameraAktivna = false;
                                    TeksturaKamera.Pause();
                                }
                                MeckaSve.transform.position = new Vector3(0.0f, -0.1f, -10.0f);
                                MeckaSve.transform.localScale = new Vector3(2f, 2f, 1f);
                                MeckaSve.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
                                SlicicaTake.SetActive(true);
                                SlicicaRetake.SetActive(false);
                                cestitka.SetActive(false);
                                SlikaGame.SetActive(false);
                                Glavna.SetActive(true);
                                Zatamni.SetActive(false);
                                MeckaCela.enabled = false;
                                Dugmici.SetActive(true);
                                this.gameObject.SetActive(false);
                                this.transform.parent.gameObject.SetActive(false);
                            } else if (rez1 == "PromeniKameruDugme") {
                                // Stops the current feed and flips the index, for example 0
                                // becomes 1. StartCamera then destroys the stopped texture before
                                // it creates one for the other device.
                                TeksturaKamera.Stop();
                                if (red_brojKamere == 0) {
                                    red_brojKamere = 1;
                                } else {
                                    red_brojKamere = 0;
                                }
                                StartCoroutine(StartCamera());
                            }
                        }
                    }
            }
        }
    }

    /// <summary>
    /// An Onoff value of 1 plays the click sound and runs DugmeAnim forward. Any other value runs
    /// the clip backward from its end to restore the button. Only objects whose name contains
    /// "Dugme" are animated, and they need an Animation component holding that clip.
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
        // Returns the name of the object hit within 30 units, or an empty string when nothing is
        // hit.
        if (Physics.Raycast(ray, out hit, 30f)) {
            return hit.transform.name;
        }
        return string.Empty;
    }

    string putanja = string.Empty;
}
