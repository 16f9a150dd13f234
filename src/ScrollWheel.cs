/*
 * Zooms the orthographic camera on this object with the mouse wheel, changing orthographicSize by
 * one unit per frame the wheel moves and clamping it between 5 and 25.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScrollWheel : MonoBehaviour
{
    private Camera m_camera;
    private float m_max_zoom_in;
    private float m_max_zoom_out;

    // Use this for initialization
    void Start()
    {
        m_camera = GetComponent<Camera>();
        m_max_zoom_in = 5.0f;
        m_max_zoom_out = 25.0f;
    }

    // Update is called once per frame
    void Update()
    {
        // Only the sign of the axis counts, not its size. A smaller orthographic size shows less
        // of the world, so scrolling forward zooms in.
        if (Input.GetAxis("Mouse ScrollWheel") > 0) // forward
        {
            m_camera.orthographicSize -= 1.0f;
            if (m_camera.orthographicSize < m_max_zoom_in)
                m_camera.orthographicSize = m_max_zoom_in;
        }
        else if (Input.GetAxis("Mouse ScrollWheel") < 0) // back
        {
            m_camera.orthographicSize += 1.0f;
            if (m_camera.orthographicSize > m_max_zoom_out)
                m_camera.orthographicSize = m_max_zoom_out;
        }
    }
}
