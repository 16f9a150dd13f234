using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Scales against a 1920x1080 reference and halves it; at 960x540 the scale is 0.25.
/// </summary>
public class Set_Arrow_2 : MonoBehaviour {
    // Start is called before the first frame update
    void Start () {
        this.GetComponent<RectTransform> ().localScale = new Vector3 ((Screen.width / 1920f) / 2, (Screen.height / 1080f) / 2, 0);
        // Offset in screen fractions: right of centre by 5.2% of width, up 2.7% of height.
        this.GetComponent<RectTransform> ().localPosition = new Vector3 (0.052447915f * Screen.width, 0.027389f * Screen.height, 0.0f);
    }
}
