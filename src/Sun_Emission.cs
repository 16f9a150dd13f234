/*
 * Pulses this object's emission every frame by multiplying a base colour with a factor driven by a
 * sine wave. The phase advances in real time, multiplied by an optional GameManager slider value,
 * so the pulse ignores Time.timeScale but follows the slider. Set_Emission_Color swaps the base
 * colour, and Reset_Emission_Color restores the one read from the material at Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class Sun_Emission : MonoBehaviour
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
        // The factor is m_min + m_gap*(sin+1)/2, so it spans 0.98 to 1.05.
        m_min = 0.98f;
        m_max = 1.05f;
        // Reusing the halo's m_speed keeps the pulse rate in step with the halo. The parent must
        // have an Animate_Halo below it.
        m_speed = transform.parent.GetComponentInChildren<Animate_Halo>().m_speed;
        m_gap = m_max - m_min;

        GameManager l_game_manager = FindObjectOfType<GameManager>();
        if (l_game_manager != null)
        {
            // Without a GameManager, m_slider stays null and Update uses a factor of 1.
            m_slider = FindObjectOfType<GameManager>().Get_Slider();
        }
    }

    public void Set_Emission_Color( Color p_color)
    {
        m_actual_color = p_color;
    }

    public void Reset_Emission_Color()
    {
        m_actual_color = m_init_color_emission;
    }

    void Update()
    {
        float time_factor = 1;
        if(m_slider != null)
        {
            time_factor = m_slider.value;
        }
        // m_last_frame_time starts at 0, so the first delta is the whole time since startup. A
        // slider value of 0 freezes the pulse and a value of 2 doubles its rate.
        float delta_time = (Time.realtimeSinceStartup - m_last_frame_time)*time_factor;
        m_phase += delta_time;
        float luminosity = m_min + m_gap * ((Mathf.Sin(m_phase * m_speed) + 1.0f) / 2.0f);
        // Color multiplication scales all four channels, alpha included.
        m_renderer.material.SetColor("_EmissionColor", m_actual_color * luminosity);
        m_last_frame_time = Time.realtimeSinceStartup;
    }
}
