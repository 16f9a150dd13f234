/*
 * Draws an arrow from an attached body with a two-point LineRenderer in local space, and passes
 * its scaled tip to that body's Orbit as the velocity. Start sizes the gap around the body, reads
 * the starting vector from Orbit.initVelocity, builds the line and applies the velocity. After
 * that, moveArrowTo redraws the line and reapplies the velocity, but only while the arrow is
 * adjustable; the force and angle buttons reach it through moveArrow. All methods share
 * m_position, the arrow's local vector, and the button methods move the child Circle along with
 * it.
 */
using UnityEngine;

public class Arrow : MonoBehaviour
{
    [System.Serializable]
	public class ArrowLines
    {
		/// <summary>
		/// Length of each arrowhead line; with m_angle in degrees it gives the head's depth in
		/// Calculate_Triangle_Length.
		/// </summary>
		public float m_lenght;
		public float m_angle;
	}

	public GameObject m_attached_object;
	GameObject m_circle_GameObject;
	public bool m_adjustableArrow;

	LineRenderer m_linerenderer;
	Vector3 m_point_position_1;
	Vector3 m_point_position_2;
	public Vector3 m_position;
	public float m_min_length = 1f;
	public float m_max_length = 6f;
	public float m_line_thickness;

	public Material m_adjustable_material;
	public Material m_not_adjustable_material;
	Material m_material;

	float m_radius;
	public ArrowLines m_arrowLines;
	float m_triangle_length;
	Vector3 m_triangle_point_position;
	Vector3 m_arrow_offset;

	float m_arrow_sensibility = 5f;

	// Start is called before the first frame update
	void Start()
	{
		m_circle_GameObject = GetComponentInChildren<Circle>().gameObject;

		// The line starts at 0.84 of the body's half-width, so a world x scale of 2 gives 0.84;
		// wormholes and black holes use fixed radii instead.
		m_radius = (m_attached_object.transform.lossyScale.x / 2f) * 0.84f;

		if (transform.parent.GetComponentInChildren<Type>().m_type == Type.Object_Type.Wormhole)
        {
			m_radius = 0.78f;
		}
		else if(transform.parent.GetComponentInChildren<Type>().m_type == Type.Object_Type.Black_Hole)
        {
			m_radius = 2f;
        }

		m_position = m_attached_object.GetComponent<Orbit>().initVelocity;
		m_arrow_offset = new Vector3(0, 0, 5f);
		// The arrow sits at the body's position shifted by -5 on z, and Update repeats this every
		// frame so the arrow follows the body.
		transform.position = m_attached_object.transform.position - m_arrow_offset;
		Calculate_Triangle_Length();
		m_triangle_point_position = new Vector3();

		InitiateLine();
		// This only redraws when the arrow is adjustable; a fixed arrow keeps the line that
		// InitiateLine drew.
		moveArrowTo(m_position);

		if (m_adjustableArrow)
		{
			m_material = m_adjustable_material;
		}
		else
		{
			m_material = m_not_adjustable_material;
		}

		GetComponent<Renderer>().material = m_material;
		Set_Not_Adjustable_Length();
	}

	public void Set_Adjustable(bool p_bool)
    {
		m_adjustableArrow = p_bool;
		// Rerunning Start resets m_position to Orbit.initVelocity and reapplies the velocity and
		// material, so earlier drags are dropped.
		Start();
	}

	// Update is called once per frame
	void Update()
	{
		transform.position = m_attached_object.transform.position - m_arrow_offset;
	}
	void InitiateLine()
	{
		m_linerenderer = GetComponent<LineRenderer>();
		m_linerenderer.positionCount = 2;
		m_linerenderer.startWidth = m_line_thickness;
		m_linerenderer.endWidth = m_line_thickness;
		m_linerenderer.useWorldSpace = false;

		m_point_position_1 = new Vector3(0, 0, 0);
		m_point_position_2 = new Vector3(0, 0, 0);

		// Example: m_position (3,4), radius 0.5 and head depth 0.2 give direction (0.6,0.8), start
		// point (0.3,0.4), line end (3.18,4.24) and tip (3.3,4.4), so the line stops short of the
		// tip by the head depth.
		float theta = Mathf.Atan2(m_position.y, m_position.x);
		m_point_position_1.x = Mathf.Cos(theta) * m_radius;
		m_point_position_1.y = Mathf.Sin(theta) * m_radius;
		m_linerenderer.SetPosition(0, m_point_position_1);

		m_point_position_2 = m_position;
		m_point_position_2.x += Mathf.Cos(theta) * (m_radius - m_triangle_length);
		m_point_position_2.y += Mathf.Sin(theta) * (m_radius - m_triangle_length);
		
		m_triangle_point_position = m_position;
		m_triangle_point_position.x += Mathf.Cos(theta) * m_radius;
		m_triangle_point_position.y += Mathf.Sin(theta) * m_radius;
		m_linerenderer.SetPosition(1, m_point_position_2);

		// This runs whether or not the arrow is adjustable, so every arrow sets its body's
		// velocity during Start.
		SetVelocity(m_triangle_point_position);
	}

	void Set_Not_Adjustable_Length()
    {
		if(m_adjustableArrow == true)
        {
			return;
        }

	}

	public void moveArrow(Vector3 p_movement)
	{
		// The movement is relative to m_position; it has no effect on a fixed arrow, because
		// moveArrowTo returns early.
		if (m_adjustableArrow == true)
		{
			moveArrowTo(m_position + p_movement);
		}
	}

	//Exemple pour diviser par 10 le vecteur de vitesse
	public void SetVelocity(Vector3 p_velocity)
	{
		// With sensibility 5 this halves the vector, so tip (3.3,4.4) becomes velocity (1.65,2.2);
		// z passes through unchanged.
		p_velocity.x = (p_velocity.x * m_arrow_sensibility) / 10f;
		p_velocity.y = (p_velocity.y * m_arrow_sensibility) / 10f;
		m_attached_object.GetComponent<Orbit>().Set_Velocity(p_velocity);
	}

	public void moveArrowTo(Vector3 p_local_position)
	{
		if(m_adjustableArrow != true)
        {
			return;
        }

		p_local_position.z = 0;
		m_position = p_local_position;

		float theta = Mathf.Atan2(m_position.y, m_position.x);
		m_point_position_1.x = Mathf.Cos(theta) * m_radius;
		m_point_position_1.y = Mathf.Sin(theta) * m_radius;
		m_linerenderer.SetPosition(0, m_point_position_1);

		m_point_position_2 = p_local_position;
		m_point_position_2.x += Mathf.Cos(theta) * (m_radius - m_triangle_length);
		m_point_position_2.y += Mathf.Sin(theta) * (m_radius - m_triangle_length);

		m_triangle_point_position = p_local_position;
		m_triangle_point_position.x += Mathf.Cos(theta) * m_radius;
		m_triangle_point_position.y += Mathf.Sin(theta) * m_radius;
		m_linerenderer.SetPosition(1, m_point_position_2);

		SetVelocity(m_triangle_point_position);
	}
	/* Pour trouver la base trouvons la hauteur (il faut diviser par deux car on cherche la moitié du triangle)
	h = lenght * cos(angle/2)
	 */
	void Calculate_Triangle_Length()
    {
		// Depth of the head along the shaft: m_lenght 0.5 and m_angle 60 give 0.5 * cos(30°) ≈
		// 0.433.
		m_triangle_length = m_arrowLines.m_lenght * Mathf.Cos(Mathf.Deg2Rad * m_arrowLines.m_angle / 2f);
    }

	public Vector3 getPointPosition(int p_index)
	{
		if (p_index == 0)
		{
			return m_point_position_1;
		}
		else if (p_index == 1)
		{
			return m_point_position_2;
		}
		return Vector3.zero;
	}

	public void DeactivateArrow()
	{
		gameObject.SetActive(false);
	}

	public void ReactivateArrow()
	{
		gameObject.SetActive(true);
	}
	public Material Get_Material()
    {
		return m_material;
    }

	public float GetRadius()
    {
		return m_radius;
    }

	public float Get_Line_Length()
    {
		// Start-to-end distance plus head depth; in the example above 4.8 + 0.2 = 5, which is the
		// length of m_position, and Circle compares this against m_min_length and m_max_length.
		Vector3 line_vector = m_point_position_1 - m_point_position_2;
		line_vector.z = 0;
		return line_vector.magnitude + m_triangle_length;
    }

	public Vector3 Get_Triangle_Position()
    {
		return m_triangle_point_position;
    }

	public float Get_Triangle_Length()
    {
		return m_triangle_length;
    }

	//Bouton pour modifer la flêche directement
	public void Add_Force(float p_force_to_add)
    {
		float theta = Mathf.Atan2(m_position.y, m_position.x);
		float distance = m_position.magnitude;
		// Caps growth at m_max_length: length 5, max 6 and a request of 2 add only 1, along the
		// current direction.
		if(distance + p_force_to_add >= m_max_length)
        {
			p_force_to_add = m_max_length - distance;
        }
		Vector3 movement = new Vector3(Mathf.Cos(theta) * p_force_to_add, Mathf.Sin(theta) * p_force_to_add, 0);
		moveArrow(movement);

		//Il faut aussi déplacer le Circle pour se placer tout au bout de la flêche
		m_circle_GameObject.transform.position += movement;
	}

	//Bouton pour modifer la flêche directement
	public void Remove_Force(float p_force_to_remove)
	{
		float theta = Mathf.Atan2(m_position.y, m_position.x);
		float distance = m_position.magnitude;
		// Caps shrinking at m_min_length: length 1.5, min 1 and a request of 2 remove only 0.5.
		if (distance - p_force_to_remove <= m_min_length)
		{
			p_force_to_remove = distance - m_min_length;
		}
		Vector3 movement = (new Vector3(Mathf.Cos(theta) * p_force_to_remove, Mathf.Sin(theta) * p_force_to_remove, 0)) * (-1); //on inverse le signe
		moveArrow(movement);
		m_circle_GameObject.transform.position += movement;
	}

	//Bouton pour modifer la flêche directement
	public void Add_Angle(float p_angle_to_add)
	{
		p_angle_to_add *= -1; //Mathf atan2 est inverser par rapport a notre repère
		// The angle is in radians, since it is added to the Atan2 result; the length is kept, so
		// movement is the rotated vector minus the current one.
		float theta = Mathf.Atan2(m_position.y, m_position.x) + p_angle_to_add;
		float distance = m_position.magnitude;
		Vector3 movement = new Vector3(Mathf.Cos(theta) * distance, Mathf.Sin(theta) * distance, 0) - m_position;
		
		moveArrow(movement);

		//Il faut modifier la position locale du circle pour suivre l'arrow point

		Vector3 local_circle_position = m_position;
		// The circle is placed past the tip by its own radius plus the arrow's radius, matching
		// Circle.InitiatePosition.
		local_circle_position.x += (m_circle_GameObject.GetComponent<Circle>().m_radius + m_radius) * Mathf.Cos(theta);
		local_circle_position.y += (m_circle_GameObject.GetComponent<Circle>().m_radius + m_radius) * Mathf.Sin(theta);
		m_circle_GameObject.transform.localPosition = local_circle_position;
	}

	//Bouton pour modifer la flêche directement
	public void Remove_Angle(float p_angle_to_remove)
	{
		Add_Angle(-1f * p_angle_to_remove);
	}
}
