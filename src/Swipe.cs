/*
 * Lets a finger or mouse drag push this object's Rigidbody while LookAt is in manual mode. Each
 * frame it samples the first touch's world position. It returns early, braking, when the point is
 * on the LookAt panel or the Small_Force_Controller, when two fingers are down, or on the frame
 * after going from two fingers to one. The drag force comes from how far the point moved since the
 * last frame, and any Circle that reports its own drag cancels the swipe.
 */
using UnityEngine;

public class Swipe : MonoBehaviour {

    private Circle[] m_circle_array;
    private Camera m_camera;
    private Vector3 m_last_mouse_position;
    private bool m_draging=false;
    /// <summary>
    /// Kept so that a change from two fingers to one can be detected and skipped.
    /// </summary>
    private int m_last_frame_touch_count;
    private LookAt m_LookAt_script = null;
    private Small_Force_Controller m_Small_Force_Controller = null;
    /// <summary>
    /// Stays true until a press begins; the first press of a gesture halves the velocity.
    /// </summary>
    private bool m_first_touch = true;
    private Rigidbody m_rigidbody = null;
    private float m_speed;
    private float m_braking_speed;
    private Vector3 m_camera_to_world_point;

    void Start()
    {
        m_circle_array = FindObjectsOfType<Circle>();
        m_camera = FindObjectOfType<Camera>();
        m_last_mouse_position = Vector3.zero;
        m_last_frame_touch_count = Input.touchCount;
        m_LookAt_script = FindObjectOfType<LookAt>();
        m_Small_Force_Controller = FindObjectOfType<Small_Force_Controller>();
        m_rigidbody = GetComponent<Rigidbody>();
        if(m_rigidbody == null)
        {
            // If no Rigidbody exists, one is added with gravity off, so only swipes move the
            // object.
            m_rigidbody = gameObject.AddComponent<Rigidbody>();
            m_rigidbody.useGravity = false;
        }
        // Force gain of 24000 and damping of 0.92 per frame. With no drag, velocity drops to
        // 0.92^10 ≈ 0.43 of its value after ten frames.
        m_speed = 24000.0f;
        m_braking_speed = 0.92f;
    }

    void Update()
    {
        if( Input.touchCount >= 1)
        {
            // Updated only while a touch exists; with no touch the previous point is reused.
            m_camera_to_world_point = m_camera.ScreenToWorldPoint(Input.GetTouch(0).position);
        }
        // Outside manual mode the method returns before any braking, so velocity is left
        // untouched.
        if (!m_LookAt_script.Get_If_Manual())//Si la fusée n'est pas en mode manuel
            return;

       if (m_LookAt_script.Is_In_Panel( m_camera_to_world_point))//Si le doigt est sur le bouton
       {
           // Resetting the last position keeps a large offset from appearing when the finger
           // leaves the panel.
           m_last_mouse_position = m_camera_to_world_point;
           m_draging = false;
            m_first_touch = true;
            Brake();
            return;
       }

        // Looked up again on every frame while it is missing, since it may only appear after
        // Start.
        if (m_Small_Force_Controller == null)
            m_Small_Force_Controller = FindObjectOfType<Small_Force_Controller>();
        if(m_Small_Force_Controller != null && m_Small_Force_Controller.Is_Over_Controller(m_camera_to_world_point))//Si le doigt est sur le force controller
        {
            m_last_mouse_position = m_camera_to_world_point;
            m_draging = false;
            m_first_touch = true;
            Brake();
            return;
        }

        if(Input.touchCount == 2)//Si on a deux doigts
        {
            m_last_mouse_position = m_camera_to_world_point;
            m_last_frame_touch_count = Input.touchCount;
            m_draging = false;
            m_first_touch = true;
            Brake();
            return;
        }

        // The frame after the second finger lifts is skipped, so the jump to the remaining
        // finger's position is not read as a swipe.
        if( m_last_frame_touch_count >= 2 && Input.touchCount == 1)//Si on passe de 2 doigts à 1
        {
            m_last_mouse_position = m_camera_to_world_point;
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
                // Halving the velocity lets a new gesture partly stop the current motion.
                m_rigidbody.velocity *= 0.5f;
            }
            m_first_touch = false;
            m_draging = true;
            m_last_mouse_position = m_camera_to_world_point;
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


            
            // The offset is the last position minus the current one, so the force points opposite
            // to the finger's movement.
            Vector3 offset = m_last_mouse_position - m_camera_to_world_point;
            // Dividing by timeScale makes the push stronger when the game is slowed; for example,
            // a timeScale of 0.5 doubles it.
            m_rigidbody.AddForce(offset * m_speed * Time.unscaledDeltaTime / Time.timeScale);
            m_last_mouse_position = m_camera_to_world_point;
        }
        else
        {
            // Brakes on every frame without a drag, including frames with no input.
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
