/*
 * Pulses the object's scale on a sine wave whose phase advances by real elapsed time, multiplied
 * by the GameManager slider value when one exists. Start records the current local scale as the
 * base that Update multiplies, and Reset_Scale restores it.
 */
using UnityEngine;
using UnityEngine.UI;

public class Animate_Halo : MonoBehaviour
{
	// Initial Scalation
	public float m_min;
	public float m_max;

	// Speed
	public float m_speed;
	private float m_gap;


	//. SCALATION
	private Vector3 m_init_scale;
	private Vector3 m_actual_scale;

	private float m_new_scale;


	// TIME CONTROLLER
	private float m_last_frame_time;
	private float m_phase;

	//. REFERENCE
	private Slider m_slider;

	//. RANDOM SPEED
	private float m_random_number;


	// START
	void Start()
	{
		m_gap = m_max - m_min;

		Set_Scale(transform.parent.GetComponent<Sun_Color>().m_sun_color);

		m_init_scale = transform.localScale;
		m_actual_scale = transform.localScale;

		GameManager l_gm = FindObjectOfType<GameManager>();

		if (null != l_gm)
		{
			//. Reference Slider
			m_slider = FindObjectOfType<GameManager>().Get_Slider();
		}

		//. RANDOM SPEED
		m_random_number = Random.Range(0.95f, 1.05f);
		// Varies speed by up to five percent so separate halos drift out of step.
		m_speed *= m_random_number;
	}


	public void Set_Scale(Sun_Color.Suns_Color p_color)
	{

		m_actual_scale = transform.localScale;

	}


	public void Reset_Scale()
	{
		m_actual_scale = m_init_scale;
	}




	// Update
	void Update()
	{

		float l_time_factor = 1f;

		if (null != m_slider)
		{
			l_time_factor = m_slider.value;
		}

		// Uses real time, so Time.timeScale has no effect, and a slider value of 0 freezes the
		// pulse.
		float l_delta_time = (Time.realtimeSinceStartup - m_last_frame_time) * l_time_factor;
		// The sine swings the factor from m_min - m_gap to m_max; min 0.8 and max 1.2 give 0.4 to
		// 1.2.
		m_phase += l_delta_time;


		//. Get new Scalation
		m_new_scale = m_min + m_gap * Mathf.Sin(m_phase * m_speed);

		//. Change Scale
		transform.localScale = m_new_scale * m_actual_scale;

		//. Actual Timer
		m_last_frame_time = Time.realtimeSinceStartup;

	}


	public void Set_Color(Color p_color)
	{
		GetComponent<Renderer>().material.color = p_color;
	}
}
