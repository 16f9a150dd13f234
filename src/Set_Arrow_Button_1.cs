using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Same reference scaling as Set_Arrow_2, mirrored to the left.
/// </summary>
public class Set_Arrow_Button_1 : MonoBehaviour {
    // Start is called before the first frame update
    void Start () {
        this.GetComponent<RectTransform> ().localScale = new Vector3 ((Screen.width / 1920f) / 2, (Screen.height / 1080f) / 2, 0);
        // Negative x puts this arrow at the same offset left of centre, matching Set_Arrow_2 on
        // the right.
        this.GetComponent<RectTransform> ().localPosition = new Vector3 (-0.052447915f * Screen.width, 0.027389f * Screen.height, 0.0f);
    }
}
