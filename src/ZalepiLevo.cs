/*
 * On Start, sets x to the world x of the screen's left edge, keeping y and z.
 */
using UnityEngine;

public class ZalepiLevo : MonoBehaviour {

    // Use this for initialization
    void Start() {
        this.transform.position = new Vector3(Camera.main.ScreenToWorldPoint(new Vector3(0f, 0f, 0f)).x, this.transform.position.y, this.transform.position.z);
    }

}
