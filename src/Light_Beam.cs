/*
 * Sizes a beam from a 0-to-1 fraction. Change_Scale interpolates height between the min and max
 * size and width between the min and max width, and keeps depth at 0.5.
 */
using UnityEngine;

public class Light_Beam : MonoBehaviour {
    public float m_min_size;
    public float m_max_size;
    public float m_variance;
    float m_scale;
    public float m_min_width;
    public float m_max_width;
    Vector3 m_localScale;
    // Start is called before the first frame update
    void Start () {
        m_scale = (m_max_size - m_min_size) / 2;
        m_localScale = this.transform.localScale;
    }
    public void Change_Scale (float p_pct) {
        m_scale = m_min_size + p_pct * (m_max_size - m_min_size);
        m_localScale.Set (m_min_width + p_pct * (m_max_width - m_min_width), m_scale, 0.5f);
        this.transform.localScale = m_localScale;
    }

}
