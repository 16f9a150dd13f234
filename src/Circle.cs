using UnityEngine;

/// <summary>
/// Drag handle at the arrow tip; it turns pointer movement into polar changes of the arrow.
/// </summary>
public class Circle : MonoBehaviour
{
	public float m_radius;

	Camera m_camera;
	Swipe m_swipe_script;
	bool m_mouse_drag;
	Arrow m_arrow_script;
	[HideInInspector]
	public bool m_interactable;

	float m_min_length;
	float m_max_length;

	float m_last_mouse_theta;
	float m_last_mouse_distance;

	float m_delta_theta;
	float m_delta_distance;

	float m_last_arrow_theta;
	float m_last_arrow_distance;

	// Start is called before the first frame update
	void Start()
	{
		m_interactable = true;

		m_arrow_script = GetComponentInParent<Arrow>();

		m_swipe_script = FindObjectOfType<Swipe>();

		// Turns itself off when there is no arrow or the arrow is fixed.
		if (m_arrow_script == null)
		{
			gameObject.SetActive(false);
			return;
		}

		m_min_length = m_arrow_script.m_min_length;
		m_max_length = m_arrow_script.m_max_length;

		if (m_arrow_script.m_adjustableArrow == false)
		{
			gameObject.SetActive(false);
			return;
		}

		m_camera = FindObjectOfType<Camera>();
		InitiatePosition();
		InitiateCircleCollider();

	}

	// Update is called once per frame
	void Update()
	{
		
	}

	void InitiatePosition()
	{
		//Added the arrow radius to have a good position
		transform.localPosition = m_arrow_script.m_attached_object.GetComponent<Orbit>().initVelocity;
		Vector3 pos = transform.localPosition;
		float theta = Mathf.Atan2(pos.y, pos.x);
		// Offset by the circle radius plus the arrow radius so the handle sits beyond the tip.
		pos.x += (m_radius + transform.parent.GetComponent<Arrow>().GetRadius()) * Mathf.Cos(theta);
		pos.y += (m_radius + transform.parent.GetComponent<Arrow>().GetRadius()) * Mathf.Sin(theta);
		pos.z = 0;
		transform.localPosition = pos;
	}

	void InitiateCircleCollider()
	{
		GetComponent<CircleCollider2D>().radius = m_radius;
	}

	void OnMouseDrag()
	{
		if (m_interactable == false)
		{
			return;
		}

		// Stops the camera swipe while the handle is being dragged.
		m_swipe_script.Set_Draging_to_false();
		
		//For the first click no displacement
		if (m_mouse_drag == false)
		{
			//We need to save the position of the Mouse (in Polar Coordinates) to compare it and calculate the delta when moving
			Vector3 world_mouse_position_relative_to_GameObj = m_camera.ScreenToWorldPoint(Input.mousePosition) - m_arrow_script.m_attached_object.transform.position;
			m_last_mouse_theta = Mathf.Atan2(world_mouse_position_relative_to_GameObj.y, world_mouse_position_relative_to_GameObj.x);
			m_last_mouse_distance = Mathf.Sqrt(Mathf.Pow(world_mouse_position_relative_to_GameObj.x, 2) + Mathf.Pow(world_mouse_position_relative_to_GameObj.y, 2));

			//Save the last position of the arrow too, to add the movement
			Vector3 l_pos = transform.position - m_arrow_script.m_attached_object.transform.position;
			m_last_arrow_theta = Mathf.Atan2(l_pos.y, l_pos.x);
			m_last_arrow_distance = m_arrow_script.Get_Line_Length();

			//Remove se premier mouvement
			m_mouse_drag = true;
			return;
		}
		

		Calculate_Delta();


		//Move the circle and the arrow to polar coordinates
		Vector3 pos = Vector3.zero;

		float distance = m_last_arrow_distance + m_delta_distance;

		//Remove force if exceed limites
		//Si la longeur du vecteur atteint la max valeur et si il veut augmenter
		if(distance >= m_max_length)
        {
			m_last_arrow_distance = m_max_length;
			m_delta_distance = 0;
        }
		//On ne veut pas non plus que la souris depasse les limites
		float potential_distance = m_max_length + m_radius * 2; //Sinon le circle collider serait a l'interieur du trigger collider
		if (m_last_mouse_distance + m_delta_distance > potential_distance)
		{
			m_last_arrow_distance = m_max_length;
			m_delta_distance = 0;
		}


		//Si la distance atteint la min et si il veut réduire le vecteur
		if (distance <= m_min_length)
		{
			m_last_arrow_distance = m_min_length;
			m_delta_distance = 0;
		}
		//On ne veut pas non plus que la souris depasse les limites
		float potential_distance_min = m_min_length + m_arrow_script.Get_Triangle_Length(); //Sinon le circle collider serait a l'interieur du trigger collider

		if (m_last_mouse_distance + m_delta_distance < potential_distance_min)
		{
			m_last_arrow_distance = m_min_length;
			m_delta_distance = 0;
		}



		// Polar to Cartesian with the accumulated angle; pos is then used as the arrow's local
		// tip.
		pos.x = (m_last_arrow_distance + m_delta_distance) * Mathf.Cos(m_last_arrow_theta + m_delta_theta);
		pos.y = (m_last_arrow_distance + m_delta_distance) * Mathf.Sin(m_last_arrow_theta + m_delta_theta);
		pos.z = transform.position.z;

		//Update the last
		m_last_arrow_theta = m_last_arrow_theta + m_delta_theta;
		m_last_arrow_distance = m_last_arrow_distance + m_delta_distance;

		Vector3 circle_position = pos;
		circle_position.x += (m_radius + transform.parent.GetComponent<Arrow>().GetRadius()) * Mathf.Cos(m_last_arrow_theta);
		circle_position.y += (m_radius + transform.parent.GetComponent<Arrow>().GetRadius()) * Mathf.Sin(m_last_arrow_theta);
		circle_position.z = 0;
		transform.localPosition = circle_position;

		m_arrow_script.moveArrowTo(pos);

	}

	void Calculate_Delta()
    {
		//Calcul the delta in theta coordinate polar because we only need to use rotation
		Vector3 world_mouse_position_relative_to_GameObj = m_camera.ScreenToWorldPoint(Input.mousePosition) - m_arrow_script.m_attached_object.transform.position;
		// Atan2 wraps at ±π, so a drag across the negative x axis can give a delta of nearly 2π;
		// sin and cos absorb it.
		m_delta_theta = Mathf.Atan2(world_mouse_position_relative_to_GameObj.y, world_mouse_position_relative_to_GameObj.x) - m_last_mouse_theta;
		m_delta_distance = Mathf.Sqrt(Mathf.Pow(world_mouse_position_relative_to_GameObj.x, 2) + Mathf.Pow(world_mouse_position_relative_to_GameObj.y, 2)) - m_last_mouse_distance;
		m_last_mouse_theta = m_delta_theta + m_last_mouse_theta;
		m_last_mouse_distance = m_delta_distance + m_last_mouse_distance;
	}

	void OnMouseUp()
    {
		m_mouse_drag = false;
	}

	public bool Get_If_Mouse_Drag()
    {
		return m_mouse_drag;
    }
}
