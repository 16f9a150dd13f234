/*
 * Applies m_scale_factor uniformly to one object at startup when the screen's width-to-height
 * ratio is at most 1.555. For example, 4:3 (1.333) is scaled, while 16:9 (1.778) keeps its
 * original scale.
 */
using UnityEngine;
using UnityEngine.UI;

public class Scale_Object_for_Ipad : MonoBehaviour {

    public GameObject m_object_to_scale;
    public float m_scale_factor;

    // Use this for initialization
    void Start () {
        float l_screen_ratio = (float)Screen.width / (float)Screen.height;
        if(l_screen_ratio <= 1.555f)
        {
            m_object_to_scale.transform.localScale = new Vector3(m_scale_factor, m_scale_factor, m_scale_factor);
        }
    }	
}
