/*
 * Uses the same drag-to-push handling as Swipe, but converts Input.mousePosition to world space
 * each time it needs the point. It uses the Rigidbody already on the object and takes its gain and
 * damping from the inspector. The force is scaled by Time.deltaTime, and the gain is multiplied by
 * 60 once in Start.
 */
using UnityEngine;

public class Swipe_2 : MonoBehaviour {

    private Circle[] m_circle_array;
    private Camera m_camera;
    private Vector3 m_last_mouse_position;
    private bool m_draging=false;
    private int m_last_frame_touch_count;
    private LookAt m_LookAt_script = null;
    private Small_Force_Controller m_Small_Force_Controller = null;
    private bool m_first_touch = true;
    private Rigidbody m_rigidbody = null;
    /// <summary>
    /// The inspector value is multiplied by 60 in Start; for example, 400 becomes 24000.
    /// </summary>
    public float m_speed;
    /// <summary>
    /// The range keeps damping between 0.1 and 0.99, so each Brake shrinks the velocity without
    /// zeroing it in one frame.
    /// </summary>
    [Range(0.1f, 0.99f)] public float m_braking_speed;

    void Start()
    {
        m_circle_array = FindObjectsOfType<Circle>();
        m_camera = FindObjectOfType<Camera>();
        // Start stores a screen-space position here, while every later assignment stores a
        // world-space point.
        m_last_mouse_position = Input.mousePosition;
        m_last_frame_touch_count = Input.touchCount;
        m_LookAt_script = FindObjectOfType<LookAt>();
        m_Small_Force_Controller = FindObjectOfType<Small_Force_Controller>();
        // Needs a Rigidbody on this object; unlike Swipe, this script adds none.
        m_rigidbody = GetComponent<Rigidbody>();
        m_speed *= 60.0f;
    }

    void Update()
    {
        // As in Swipe, the method returns outside manual mode without braking.
        if (!m_LookAt_script.Get_If_Manual())//Si la fusée n'est pas en mode manuel
            return;

       // The screen point is converted to world space through the camera found in Start.
       if (m_LookAt_script.Is_In_Panel( m_camera.ScreenToWorldPoint(Input.mousePosition)))//Si le doigt est sur le bouton
       {
           m_last_mouse_position = m_camera.ScreenToWorldPoint(Input.mousePosition);
           m_draging = false;
            m_first_touch = true;
            Brake();
            return;
       }

        if (m_Small_Force_Controller == null)
            m_Small_Force_Controller = FindObjectOfType<Small_Force_Controller>();
        if(m_Small_Force_Controller != null && m_Small_Force_Controller.Is_Over_Controller(m_camera.ScreenToWorldPoint(Input.mousePosition)))//Si le doigt est sur le force controller
        {
            m_last_mouse_position = m_camera.ScreenToWorldPoint(Input.mousePosition);
            m_draging = false;
            m_first_touch = true;
            Brake();
            return;
        }

        // Two fingers cancel the drag and brake.
        if(Input.touchCount == 2)//Si on a deux doigts
        {
            m_last_mouse_position = m_camera.ScreenToWorldPoint(Input.mousePosition);
            m_last_frame_touch_count = Input.touchCount;
            m_draging = false;
            m_first_touch = true;
            Brake();
            return;
        }

        // The frame after going from two fingers to one is skipped, so the remaining finger's
        // position is not read as a swipe.
        if( m_last_frame_touch_count >= 2 && Input.touchCount == 1)//Si on passe de 2 doigts à 1
        {
            m_last_mouse_position = m_camera.ScreenToWorldPoint(Input.mousePosition);
            m_last_frame_touch_count = Input.touchCount;
            m_draging = false;
            m_first_touch = true;
            Brake();
            return;
        }
        m_last_frame_touch_count = Input.touchCount;

        if (Input.GetMouseButtonDown(0))//Si on appuie sur l'ecran
        {
            if (m_first_touch == true)//Si c'est notre premier contact avec l'ecran
            {
                // The first press of a gesture halves the current velocity.
                m_rigidbody.velocity *= 0.5f;
            }
            m_first_touch = false;
            m_draging = true;
            m_last_mouse_position = m_camera.ScreenToWorldPoint(Input.mousePosition);
        }

        if (Input.GetMouseButtonUp(0))//Si on n'appuie plus
        {
           
            m_draging = false;
            m_first_touch = true;
            Brake();
        }
        if(m_draging)
        {
            for (int i = 0; i < m_circle_array.Length; ++i)
            {
                if(m_circle_array[i].Get_If_Mouse_Drag())
                {
                    m_draging = false;
                    return;
                }
            }


            
            // Last minus current, so the push points opposite to the pointer's movement.
            Vector3 offset = m_last_mouse_position - m_camera.ScreenToWorldPoint(Input.mousePosition);
            // Scaled by Time.deltaTime, so unlike Swipe the push follows timeScale: at a timeScale
            // of 0.5 the push is halved.
            m_rigidbody.AddForce(offset * m_speed * Time.deltaTime);
            m_last_mouse_position = m_camera.ScreenToWorldPoint(Input.mousePosition);
        }
        else
        {
            // Damps the velocity on every frame without a drag.
            Brake();
        }

        
    }

    private void Brake()
    {
        m_rigidbody.velocity *= m_braking_speed;
    }

    public void Set_Draging_to_false()
    {
        m_draging = false;
    }

    public void Set_Draging_to_True()
    {
        m_draging = true;
    }
    
    public bool Get_Draging()
    {
        return m_draging;
    }
}
