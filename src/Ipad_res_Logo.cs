using UnityEngine;
using UnityEngine.UI;

public class Ipad_res_Logo : MonoBehaviour {
    void Start() {
        // Looks if ipad resolution => ratio : 4:3
        float ratio = (float)Screen.width / (float)Screen.height;
        // 4:3 is 1.333 and 16:9 is 1.778. Any ratio up to 1.583, including portrait, shows the
        // logo.
        float ratio_4_3 = 1.583f; // This value need to be specify between "4:3" and "16:9", not followed by 16:9 but by 20:9

        if (ratio <= ratio_4_3) {
            gameObject.SetActive(true);
        }
        else {
            gameObject.SetActive(false);
        }
    }
}
