using UnityEngine;
using UnityEngine.UI;

public class Ipad_resolution_level_select : MonoBehaviour
{
    public Text m_level_text;
    public Text m_star_text;
    public RectTransform m_backButton_rectTransform;

    void Start() {
        // Looks if ipad resolution => ratio : 4:3
        float ratio = (float)Screen.width/(float)Screen.height;
        float ratio_4_3 = 1.583f; // This value need to be specify between "4:3" and "16:9", not followed by 16:9 but by 20:9

        // Same threshold as Ipad_res_Logo. On wider screens nothing is changed, so the scene's own
        // sizes stay in place.
        if (ratio <= ratio_4_3) {
            m_level_text.fontSize = 170;
            m_star_text.fontSize = 170;
            m_backButton_rectTransform.localScale = new Vector3(.9f, .9f, 1);
        }

    }
}
