/*
 * Moves an orthographic camera to follow a target, offset by half the side panel's width so the
 * target is centred in the area left of the panel. A locked camera snaps to the target. An
 * unlocked one eases in and locks once within 0.01 units. A null target means manual mode, where
 * LateUpdate leaves the position alone. Start swaps the camera's audio listener for a child object
 * kept over the target, and the panel width is recomputed on every follow frame or zoom change.
 */
using UnityEngine;

public class LookAt : MonoBehaviour {
    Vector3 m_initPosition;
    GameObject m_lookAt;
    GameObject m_panel;
    Camera m_camera;
    float m_panel_width;
    float m_last_orthographicSize;
    Vector3 m_last_lookAt_position;
    GameObject m_audioListener;
    bool m_camera_locked = true;
    float m_lerp_speed = 5;
    float m_min_distance_to_lock = 0.01f;

    // Start is called before the first frame update
    void Start () {
        // Must run before any Set_Panel_Width call, because that call moves the listener. The
        // panel width is still 0 here, so the listener starts at local x 0.
        Set_AudioListener ();
        m_initPosition = transform.position;
        m_panel = GameObject.Find ("Panel");
        m_camera = GetComponent<Camera> ();
        m_last_orthographicSize = m_camera.orthographicSize;
        m_lookAt = OrbitManager.m_orbit_arround;
        Set_Panel_Width ();
    }

    private void LateUpdate () {
        if (m_camera.orthographicSize != m_last_orthographicSize) {
            Set_Panel_Width ();
        }
        if (m_lookAt != null) {
            Set_Panel_Width ();
            Vector3 destination_vec = new Vector3 (m_lookAt.transform.position.x + m_panel_width / 2,
                m_lookAt.transform.position.y,
                m_initPosition.z);
            if (m_camera_locked) {
                transform.position = destination_vec;
            } else {
                // First carries the camera along with the target's motion since the last frame,
                // then eases in, so a moving target does not leave the camera trailing.
                transform.position += destination_vec - m_last_lookAt_position;
                transform.position = Vector3.Lerp (transform.position, destination_vec, m_lerp_speed * Time.deltaTime);

                if (Vector3.Distance (transform.position, destination_vec) <= m_min_distance_to_lock) {
                    m_camera_locked = true;
                }
            }
            m_last_lookAt_position = destination_vec;
        }
        m_last_orthographicSize = m_camera.orthographicSize;
    }

    public void Look_At_GameObject (GameObject p_gameObject) {
        m_camera_locked = false;
        m_lookAt = p_gameObject;
        Vector3 destination_vec = new Vector3 (m_lookAt.transform.position.x + m_panel_width / 2,
            m_lookAt.transform.position.y,
            m_initPosition.z);
        // Seeds the last destination so the first unlocked LateUpdate adds no jump.
        m_last_lookAt_position = destination_vec;
    }

    void Set_AudioListener () {
        Destroy (GetComponent<AudioListener> ());
        m_audioListener = new GameObject ("AudioListener");
        m_audioListener.transform.SetParent (this.gameObject.transform);
        m_audioListener.AddComponent<AudioListener> ();
        m_audioListener.transform.localPosition = new Vector3 (-m_panel_width / 2, 0, 10);
    }

    public GameObject Get_Object_Currently_Looking_At () {
        return m_lookAt;
    }

    public void Set_Manual () {
        m_camera_locked = false;
        m_lookAt = null;
    }
    public void Reset_Camera_to_lock () {
        m_camera_locked = true;
    }

    public GameObject Get_lookAt () {
        return m_lookAt;
    }
    public bool Get_If_Manual () {
        if (m_lookAt == null) {
            return true;
        } else {
            return false;
        }
    }
    void Set_Panel_Width () {
        float screen_right_edge_x = m_camera.ScreenToWorldPoint (new Vector3 (Screen.width, 0, 0)).x;
        // Mirrors the panel's distance from the right screen edge. With a 1920-pixel screen and
        // the panel at x 1700, the point is 1920 - 440 = 1480, so the width covers 440 pixels,
        // converted to world units.
        float mirrored_panel_edge_x = m_camera.ScreenToWorldPoint (new Vector3 (Screen.width - (Screen.width - m_panel.GetComponent<RectTransform> ().position.x) * 2, 0, 0)).x;
        m_panel_width = screen_right_edge_x - mirrored_panel_edge_x;

        m_audioListener.transform.localPosition = new Vector3 (-m_panel_width / 2, 0, 10);
    }

    public float Get_Panel_Width () {
        return m_panel_width;
    }
    public bool Is_In_Panel (Vector3 p_vector) {
        // True when the point lies right of the panel's left edge in world x.
        if (p_vector.x > m_camera.ScreenToWorldPoint (new Vector3 (Screen.width, 0, 0)).x - m_panel_width) {
            return true;
        } else {
            return false;
        }
    }

    /// <summary>
    /// In manual mode it briefly borrows the orbit body to snap onto it, then returns to manual.
    /// </summary>
    public void RecenterCamera () {
        if (m_lookAt == null) {
            m_lookAt = OrbitManager.m_orbit_arround;
            m_camera_locked = true;
            LateUpdate ();
            m_lookAt = null;
        }
        // In manual mode this second call only records the zoom; otherwise it applies the current
        // follow state.
        LateUpdate ();
    }
    public void Teleport_RecenterCamera () {
        m_camera_locked = true;
        LateUpdate ();
    }
    public void Set_Camera_Locked_To_False () {
        m_camera_locked = false;
    }
}
