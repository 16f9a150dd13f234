/*
 * Makes an object's emission pulse around a base colour, at the halo's speed, scaled by the game
 * manager's slider when there is one.
 */
using UnityEngine;
using UnityEngine.UI;


public class White_Dwarf_Emission : MonoBehaviour
{
    private Renderer m_renderer;
    private Color m_init_color_emission;
    private Color m_actual_color;
    private float m_min;
    private float m_max;
    private float m_speed;
    private float m_gap;
    private float m_last_frame_time;
    private float m_phase;
    private Slider m_slider;


    void Start()
    {
        m_renderer = GetComponent<Renderer>();
        m_init_color_emission = m_renderer.material.GetColor("_EmissionColor");
        m_actual_color = m_init_color_emission;
        m_min = 0.99f;
        m_max = 1.01f;
        // Needs an Animate_White_Dwarf_Halo under the same parent; its speed sets the pulse rate.
        m_speed = transform.parent.GetComponentInChildren<Animate_White_Dwarf_Halo>().m_speed;
        m_gap = m_max - m_min;
        GameManager gameManager = FindObjectOfType<GameManager>();
        if(gameManager!=null)
        {
            m_slider = gameManager.Get_Slider();
        }
    }

    /// <summary>
    /// Changes the base colour the pulse multiplies; Reset_Emission_Color goes back to the
    /// material's emission read at Start.
    /// </summary>
    public void Set_Emission_Color(Color p_color)
    {
        m_actual_color = p_color;
    }

    public void Reset_Emission_Color()
    {
        m_actual_color = m_init_color_emission;
    }

    void Update()
    {
        float speed_coeficient=1f;
        if (m_slider != null)
        {
            speed_coeficient = m_slider.value;
        }

        // The phase advances by real time times the slider value, so a slider at 0 freezes the
        // pulse. m_last_frame_time starts at 0, so the first frame adds all the time since
        // startup.
        float delta = (Time.realtimeSinceStartup - m_last_frame_time) * speed_coeficient;
        m_phase = m_phase + delta;
        // With a gap of 0.02 and sin+1 between 0 and 2, the factor runs from 0.99 to 1.03.
        float new_luminozity = m_min + m_gap * (Mathf.Sin(m_phase * m_speed) + 1f);
        m_renderer.material.SetColor("_EmissionColor", m_actual_color * new_luminozity);
        m_last_frame_time = Time.realtimeSinceStartup;
    }


}
