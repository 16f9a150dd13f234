/*
 * Tracks the orbiting object around an elliptical ring and paints the ring's sectors green as it
 * sweeps through them while staying between the inner and outer ellipses. Each FixedUpdate follows
 * the orbit centre, measures the object's angle and squared distance from the ellipse centre, then
 * either advances sector tracking in Set_Material_1 or resets everything through Clear_Lines.
 * Sector changes are resolved by Find_Pivot and draw_lines, which walk the circular index with
 * Right and Left. m_bool_array and m_number_of_green_line record painted sectors so
 * Level_Completed can report when all are done.
 */
using UnityEngine;

public class OrbitManager : MonoBehaviour
{
    //since only one exist into a level
    public static GameObject m_object_in_orbit;
    /// <summary>
    /// Inspector value copied into the static m_object_in_orbit in Awake; FixedUpdate reads only
    /// the static.
    /// </summary>
    public GameObject object_in_orbit;
    /// <summary>
    /// Static, so other code can retarget the orbit centre; FixedUpdate and ObjectInOrbit read it
    /// every step, and Reset_to_initial_orbit_arround restores the object captured in Start.
    /// </summary>
    public static GameObject m_orbit_arround;
    public GameObject orbit_arround;
    private GameObject m_initial_orbit_arround;
    private Disc m_Disc_script;
    /// <summary>
    /// Number of ring sectors, copied from Disc.m_number_of_lines; every sector index here lies in
    /// 0..m_number_of_points-1 and wraps through Right and Left.
    /// </summary>
    private int m_number_of_points;
    private MyLineRenderer m_outside_line;
    private MyLineRenderer m_inside_line;
    private LineRenderer m_outside_variable_line;
    private LineRenderer m_inside_variable_line;


    /// <summary>
    /// Object's angle in degrees from Atan2, so within -180..180; set in ObjectInOrbit and reused
    /// by Set_Material_1 and draw_variable_lines in the same step.
    /// </summary>
    private float m_theta;
    private int m_number_of_green_line;
    private int m_case_actuelle;
    /// <summary>
    /// One flag per sector, true once that sector is painted, so repeated sweeps never count a
    /// sector twice.
    /// </summary>
    private bool[] m_bool_array;
    private GameManager m_gameManager_script;
    /// <summary>
    /// Direction of the latest sector change as decided by Find_Pivot; m_last_turning_right keeps
    /// the previous one so Set_Material_1 can detect a reversal.
    /// </summary>
    private bool m_turning_right;
    private bool m_last_turning_right;


    /// <summary>
    /// -1 means no sector recorded since the object entered the band or since Clear_Lines.
    /// </summary>
    private int m_last_case = -1;
    /// <summary>
    /// Stays -1 until the first sector change after entering the band; while -1, staying in one
    /// sector draws nothing.
    /// </summary>
    private int m_last_drawn_case = -1;
    /// <summary>
    /// Ring point index the variable lines attach to, chosen by Find_Pivot.
    /// </summary>
    private int m_pivot = -1;
    private Vector3 m_z_offset;

    //outside ellipse radia
    private float m_outside_ellipse_furthest_point;
    //inside ellipse radia
    private float m_inside_ellipse_furthest_point;
    /// <summary>
    /// True from the first step inside the band until Clear_Lines runs, so Clear_Lines skips the
    /// reset on every step spent outside.
    /// </summary>
    private bool m_inside_ellipse;
    private void Awake()
    {
        // Set in Awake so the statics exist before any Start reads them.
        m_object_in_orbit = object_in_orbit;
        m_orbit_arround = orbit_arround;
    }

    // Start is called before the first frame update
    void Start()
    {
        m_z_offset = new Vector3(0.0f, 0.0f, 5.0f);
        m_Disc_script = FindObjectOfType<Disc>();
        m_number_of_points = m_Disc_script.m_number_of_lines;
        m_outside_line = m_Disc_script.Get_Outside_My_Line_Renderer();
        m_inside_line = m_Disc_script.Get_Inside_My_Line_Renderer();
        m_outside_variable_line = m_Disc_script.Get_Outside_Variable_Line_Renderer();
        m_inside_variable_line = m_Disc_script.Get_Inside_Variable_Line_Renderer();

        m_initial_orbit_arround = m_orbit_arround;

        Set_Bool_Arrays();
        m_gameManager_script = FindObjectOfType<GameManager>();
    }
    private void Set_Bool_Arrays()
    {
        m_bool_array = new bool[m_Disc_script.m_number_of_lines];
        for (int i = 0; i < m_bool_array.Length; i++)
        {
            m_bool_array[i] = false;
        }
    }
    private void Set_Bool_Array_to_False()
    {
        for(int i = 0, length = m_bool_array.Length; i < length; i++)
        {
            m_bool_array[i] = false;
        }
    }
    public void Reset_to_initial_orbit_arround()
    {
        m_orbit_arround = m_initial_orbit_arround;
    }
    void FixedUpdate()
    {
        // The follow happens even while the orbiting object is inactive; only the tracking below
        // is skipped.
        transform.position = m_orbit_arround.transform.position + m_z_offset;

        if (!m_object_in_orbit.activeSelf)
        {
            return;
        }

        // GameManager may be absent at Start, so it is searched for again each step; tracking
        // waits until one is found.
        if (m_gameManager_script == null)
        {
            m_gameManager_script = FindObjectOfType<GameManager>();
        }
        if (m_gameManager_script)
        {
            ObjectInOrbit(m_object_in_orbit.transform.position);
        }

        
    }
    //Check if the level is completed by looking if 
    //the amount of pieces of the lines' colors are complete.
    public bool Level_Completed()
    {
        // Reached only when every sector has been painted, since each sector adds to the count at
        // most once between resets.
        if (m_number_of_green_line >= m_number_of_points)
        {
            return true;
        }
        return false;
    }
    public int Angle_to_index(float p_angle)
    {
        if (p_angle < -180.0f)
        {
            Debug.Log("OrbitManager - Angle_to_index, l'angle est plus petit que -180 : " + p_angle + " degré");
        }
        if (p_angle > 180.0f)
        {
            Debug.Log("OrbitManager - Angle_to_index, l'angle est plus grand ou égale à 180 : " + p_angle + " degré");
        }
        // Example with 8 sectors: size 45, angle 100 gives floor(2.22) = 2, angle -10 gives 8 +
        // floor(-0.22) = 7. Any angle in -180..180 maps to 0..m_number_of_points-1.
        float l_one_case_size = 360.0f / m_number_of_points;
        
        //si p_angle est un no positif
        if(p_angle >= 0.0f)
        {
            return Mathf.FloorToInt(p_angle / l_one_case_size);
        }
        else
        {
            return (m_number_of_points + Mathf.FloorToInt(p_angle / l_one_case_size));
        }
    }
    public void ObjectInOrbit(Vector3 p_position)
    {
        //Le x_offset_from_orbit_arround est calculer ici à chaque fois
        //pour pouvoir permettre de changer au milieu d'un level si on le désire.
        p_position.x -= m_orbit_arround.transform.position.x;
        p_position.y -= m_orbit_arround.transform.position.y;
        // m_h and m_k move the origin to the ellipse centre, so the angle and distances below are
        // measured from it.
        p_position.x -= m_Disc_script.m_h;
        p_position.y -= m_Disc_script.m_k;

        m_theta = (Mathf.Atan2(p_position.y, p_position.x) * Mathf.Rad2Deg);
        //calculate ellipse radia
        float l_x = (m_Disc_script.m_a + m_Disc_script.m_space_between) * Mathf.Cos(m_theta * Mathf.Deg2Rad);
        float l_y = (m_Disc_script.m_b + m_Disc_script.m_space_between) * Mathf.Sin(m_theta * Mathf.Deg2Rad);
        m_outside_ellipse_furthest_point = Mathf.Pow(l_x, 2.0f) + Mathf.Pow(l_y, 2.0f);
        l_x = m_Disc_script.m_a * Mathf.Cos(m_theta * Mathf.Deg2Rad);
        l_y = m_Disc_script.m_b * Mathf.Sin(m_theta * Mathf.Deg2Rad);
        m_inside_ellipse_furthest_point = Mathf.Pow(l_x, 2.0f) + Mathf.Pow(l_y, 2.0f);

        // The object is in the band when its squared distance is at least the inner value and at
        // most the outer value; failing either clears the painting.
        if (Outside_Inside_Ellipse(p_position))
        {
            if (Inside_Outside_Ellipse(p_position))
            {
                m_inside_ellipse = true;
                Set_Material_1();
            }
            else
            {
                Clear_Lines();
            }
        }
        else
        {
            Clear_Lines();
        }
    }

    /// <summary>
    /// True when the squared distance does not exceed the outer value, so a point exactly on the
    /// outer edge counts as inside.
    /// </summary>
    private bool Inside_Outside_Ellipse(Vector3 p_position)
    {
        float l_d = Mathf.Pow(p_position.x, 2.0f) + Mathf.Pow(p_position.y, 2.0f);
        if (l_d > m_outside_ellipse_furthest_point)
        {
            return false;
        }
        return true;
    }
    /// <summary>
    /// True when the squared distance is at or beyond the inner value.
    /// </summary>
    private bool Outside_Inside_Ellipse(Vector3 p_position)
    {
        float l_d = Mathf.Pow(p_position.x, 2.0f) + Mathf.Pow(p_position.y, 2.0f);
        if (l_d >= m_inside_ellipse_furthest_point)
        {
            return true;
        }
        return false;
    }


    /// <summary>
    /// The first step in the band only records the sector; the first change starts the variable
    /// lines without painting; later changes in the same direction paint the sectors passed, while
    /// a change of direction only moves the recorded sector on. Within one sector, only the
    /// variable lines are refreshed once drawing has started.
    /// </summary>
    private void Set_Material_1()
    {
        m_case_actuelle = Angle_to_index(m_theta);
        if(m_last_case == -1)
        {
            m_last_case = m_case_actuelle;
        }
        else
        {
            if(m_last_case != m_case_actuelle)
            {
                if (m_last_drawn_case == -1)
                {
                    m_last_drawn_case = m_case_actuelle;
                    Find_Pivot(m_last_case, m_case_actuelle);
                    draw_variable_lines();
                    m_last_case = m_case_actuelle;
                    return;
                }

                // Saved before Find_Pivot overwrites m_turning_right.
                m_last_turning_right = m_turning_right;

                Find_Pivot(m_last_case, m_case_actuelle);

                // On a reversal nothing is painted, so backing up leaves the sector just left
                // uncoloured; the next change in the new direction paints from here.
                if (m_last_turning_right != m_turning_right)
                {
                    m_last_case = m_case_actuelle;
                    return;
                }

                draw_lines(m_last_case, m_case_actuelle);

                m_last_case = m_case_actuelle;

                draw_variable_lines();
            }
            else
            {
                if (m_last_drawn_case == -1)
                {
                    return;
                }

                draw_variable_lines();
            }

            
        }
    }
    private void draw_variable_lines()
    {
        // Each variable line runs from the ellipse point at the object's angle to the ring point
        // at m_pivot, on both the outside and inside ellipses.
        m_outside_variable_line.SetPosition(0, m_Disc_script.Get_Outside_Ellipse_Point(m_theta) + m_z_offset);
        m_outside_variable_line.SetPosition(1, m_Disc_script.Get_Outside_My_Line_Renderer().Get_Point(m_pivot) + m_z_offset);
        m_inside_variable_line.SetPosition(0, m_Disc_script.Get_Inside_Ellipse_Point(m_theta) + m_z_offset);
        m_inside_variable_line.SetPosition(1, m_Disc_script.Get_Inside_My_Line_Renderer().Get_Point(m_pivot) + m_z_offset);

        //Pour qu'elle soit en arrière pour ne pas saillir devant 
        //la farandoles dessus laquelle elle est placé en avant.
        Vector3 l_variable_line_position = m_outside_variable_line.transform.position;
        l_variable_line_position.z = -0.01f;

        m_outside_variable_line.transform.position = l_variable_line_position;

        l_variable_line_position = m_inside_variable_line.transform.position;
        l_variable_line_position.z = -0.01f;

        m_inside_variable_line.transform.position = l_variable_line_position;
    }
    /// <summary>
    /// Steps right and left from the last sector in turn, counting steps, until one side reaches
    /// the current sector; that side paints that many sectors starting with the last one. Example
    /// with 8 sectors, last 2, current 4: right arrives after two steps, so 2 and 3 are painted and
    /// 4 waits until it is left. Right is tested first, so equal distances count as right.
    /// </summary>
    private void draw_lines(int p_last_case, int p_actual_case)
    {
        int l_movement_applied_right = 0;
        int l_index_right = p_last_case;
        int l_movement_applied_left = 0;
        int l_index_left = p_last_case;
        for (int i = 0; i < m_number_of_points; i++)
        {
            l_movement_applied_right++;
            l_index_right = Right(l_index_right);
            if(l_index_right == p_actual_case)
            {
                Set_Material_1_Right(p_last_case, l_movement_applied_right);
                break;
            }
            l_movement_applied_left++;
            l_index_left = Left(l_index_left);
            if(l_index_left == p_actual_case)
            {
                Set_Material_1_Left(p_last_case, l_movement_applied_left);
                break;
            }
        }
    }
    //Trouver quelle colonne est perpendiculaire au centre de l'orbit arround actuel
    private void Find_Pivot(int p_last_case, int p_actual_case)
    {
        if(p_last_case == p_actual_case)
        {
            Debug.Log("Find_Pivot : p_last_case == p_actual_case");
        }
        // Same alternating search as draw_lines; going right the pivot is the current index, going
        // left it is the next index up, wrapped. Example with 8 sectors: 7 to 0 is one step right,
        // pivot 0; 1 to 0 is one step left, pivot Right(0) = 1.
        int l_index_right = p_last_case;
        int l_index_left = p_last_case;
        for (int i = 0; i < m_number_of_points; i++)
        {
            l_index_right = Right(l_index_right);
            if(l_index_right == p_actual_case)
            {
                m_turning_right = true;
                m_pivot = p_actual_case;
                break;
            }
            l_index_left = Left(l_index_left);
            if(l_index_left == p_actual_case)
            {
                m_turning_right = false;
                m_pivot = Right(p_actual_case);
                break;
            }
        }
    }

    //Met les lignes au bons indices en material_1 (vert).
    private void Set_Material_1_Right(int p_last_index, int p_movement)
    {
        for (int i = 0; i < p_movement; i++)
        {
            // The flag makes an already green sector a no-op, so the count grows only for newly
            // painted sectors.
            if (m_bool_array[p_last_index] == false)
            {
                m_outside_line.Set_Material_1(p_last_index);
                m_inside_line.Set_Material_1(p_last_index);
                m_bool_array[p_last_index] = true;
                m_number_of_green_line++;
            }
            p_last_index = Right(p_last_index);
        }
    }
    private void Set_Material_1_Left(int p_last_index, int p_movement)
    {
        for (int i = 0; i < p_movement; i++)
        {
            if (m_bool_array[p_last_index] == false)
            {
                m_outside_line.Set_Material_1(p_last_index);
                m_inside_line.Set_Material_1(p_last_index);
                m_bool_array[p_last_index] = true;
                m_number_of_green_line++;
            }
            p_last_index = Left(p_last_index);
        }
    }
    /// <summary>
    /// Wraps below 0 to the last index; Right wraps past the last index to 0.
    /// </summary>
    private int Left(int p_x)
    {
        p_x--;
        if (p_x < 0)
        {
            p_x = (m_number_of_points - 1);
        }
        return p_x;
    }
    private int Right(int p_x)
    {
        p_x++;
        if (p_x > (m_number_of_points - 1))
        {
            p_x = 0;
        }
        return p_x;
    }
    //Retourner les farandoles à leur couleur originelle.
    public void Clear_Lines()
    {
        if (!m_inside_ellipse)
        {
            return;
        }
        m_outside_line.Reset_All_To_Original_Material();
        m_inside_line.Reset_All_To_Original_Material();
        m_number_of_green_line = 0;
        m_last_case = -1;
        m_last_drawn_case = -1;

        //Deactivate variable lines
        m_outside_variable_line.SetPosition(0, Vector3.zero);
        m_outside_variable_line.SetPosition(1, Vector3.zero);
        m_inside_variable_line.SetPosition(0, Vector3.zero);
        m_inside_variable_line.SetPosition(1, Vector3.zero);
        Set_Bool_Array_to_False();
        m_inside_ellipse = false;
    }
    /// <summary>
    /// Disabling the renderers is independent of Clear_Lines, which never re-enables them; only
    /// Reactivate_Variable_Lines does.
    /// </summary>
    public void Deactivate_Variable_Lines()
    {
        //Deactivate variable lines
        m_outside_variable_line.enabled = false;
        m_inside_variable_line.enabled = false;
    }
    public void Reactivate_Variable_Lines()
    {
        m_outside_variable_line.enabled = true;
        m_inside_variable_line.enabled = true;
    }
    /// <summary>
    /// Logs how many sectors are flagged painted and how many are not.
    /// </summary>
    private void Show_Bool_Array()
    {
        int l_number_of_true = 0;
        int l_number_of_false = 0;
        for (int i = 0; i < m_bool_array.Length; i++)
        {
            if (m_bool_array[i])
            {
                l_number_of_true++;
            }
            else
            {
                l_number_of_false++;
            }
        }

        Debug.Log("Number of true : " + l_number_of_true);
        Debug.Log("Number of false : " + l_number_of_false);
    }
}
