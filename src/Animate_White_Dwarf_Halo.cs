/*
 * Runs the same real-time, slider-scaled sine pulse of local scale as the plain halo, and also
 * passes the pulse to an optional Light_Beam as a fraction.
 */
using UnityEngine;
using UnityEngine.UI;

public class Animate_White_Dwarf_Halo : MonoBehaviour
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


	//. POINT, FIRE OR BEAM MODE
	public Light_Beam m_light_beam;


	private float m_real_min;
	private float m_real_max;


	// START
	void Start()
	{
		m_gap = m_max - m_min;

		Set_Scale();

		m_init_scale = transform.localScale;
		m_actual_scale = transform.localScale;

		GameManager l_gm = FindObjectOfType<GameManager>();

		if (null != l_gm)
		{
			//. Reference Slider
			m_slider = l_gm.Get_Slider();
		}

		//. RANDOM SPEED
		m_random_number = Random.Range(0.95f, 1.05f);
		m_speed *= m_random_number;


		// Widens the range by one gap on each side; the factor only spans m_min - m_gap to m_max,
		// so it never reaches m_real_max.
		m_real_min = m_min - m_gap;
		m_real_max = m_max + m_gap;
	}


	public void Set_Scale()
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

		float l_delta_time = (Time.realtimeSinceStartup - m_last_frame_time) * l_time_factor;
		m_phase += l_delta_time;


		//. Get new Scalation
		m_new_scale = m_min + m_gap * Mathf.Sin(m_phase * m_speed);

		//. Change Scale
		transform.localScale = m_new_scale * m_actual_scale;

		//. Actual Timer
		m_last_frame_time = Time.realtimeSinceStartup;

		if (null != m_light_beam)
		{
			// Normalises the factor: min 0.8 and max 1.2 give a range of 0.4 to 1.6, so the peak
			// sends 0.67 and the trough sends 0. The divisor is three times the gap, so m_max must
			// exceed m_min.
			m_light_beam.Change_Scale((m_new_scale - m_real_min) / (m_real_max - m_real_min));
		}
	}

}
