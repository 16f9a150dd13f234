/*
 * Moves a body under inverse-square gravity from every other Orbit that Gravity_Manager lists.
 * Matter and antimatter repel, wormholes exert no pull, and each type's pull is divided by a
 * per-type divisor. FixedUpdate does nothing until the GameManager reports that the game has
 * started. Away from the Black_Hole, velocity takes the last computed m_gravity_force and then
 * moves the position. Near the Black_Hole, a time factor limits movement through the m_to_go
 * budget. FixedUpdate itself calls apply_Gravity_with_all_object only in the slowed branch;
 * otherwise it uses whatever force was last computed.
 */
using System.Collections.Generic;
using UnityEngine;
using static Type;

/// <summary>
/// Script qui applique la loi de la gravitation
/// </summary>
public class Orbit : MonoBehaviour
{

    public const float m_const_grav = 0.012f;

    public float m_mass;

    public Vector3 initVelocity = new Vector3(0.0f, 0.0f, 0.0f);

    /// <summary>
    /// A value of 1 means normal time. It is recomputed every fixed step from the Black_Hole.
    /// </summary>
    private float m_BH_Time_Effect = 1.0f;

    // Privates
    private Vector3              m_velocity;
    public  bool                 m_antimatter;
    private Black_Hole           m_Black_Hole_script;
    private Vector3              m_gravity_force;
    private bool                 m_black_hole;
    private Rotate               m_Rotate_script;
    private GameManager          m_gameManager_script;
    private Gravity_Manager      m_gravity_manager_script;
    

    // Stucknest
    public  float                m_stucknest = 1.0f;
    /// <summary>
    /// The fraction of one gravity step still left to move before the velocity is next updated.
    /// </summary>
    private float                m_to_go = 1.0f;

    private Type.Object_Type     m_object_type;

    private List<Orbit> m_otherGameObject = new List<Orbit>();


    void Awake()
    {

        // Set in Awake, so the tag is in place before any Start runs.
        gameObject.tag = "AsMass";

        Set_Initial_Mass();
    }

    // Start is called before the first frame update
    void Start()
    {
        Arrow arrow_1 = transform.parent.GetComponentInChildren<Arrow>();
        if (arrow_1 != null && arrow_1.m_adjustableArrow) {
            // The first try keeps the inspector velocity and clears the shared flag. Later tries
            // take the velocity saved in Between_Scene_Values.
            if (!Between_Scene_Values.m_first_try) { // If Not First Try
                initVelocity = Between_Scene_Values.m_init_velocity; // Get The New Velocity

            } else { // If First Try
                Between_Scene_Values.m_first_try = false;
            }
        }

        m_gameManager_script = FindObjectOfType<GameManager>();
        m_gravity_manager_script = FindObjectOfType<Gravity_Manager>();

        m_velocity = initVelocity;

        // This must come after Gravity_Manager is found, because the list is read from it.
        Set_Other_Game_Object_List();

        Set_Black_Hole();

        m_object_type = gameObject.GetComponent<Type>().m_type;
        m_Rotate_script = gameObject.GetComponent<Rotate>();

        Set_Stucknest();

        Calculate_Black_Holes_Time_Effect();
    }

    void FixedUpdate()
    {
        if (m_gameManager_script != null && !m_gameManager_script.Get_Game_Started()) return;
        

        Calculate_Black_Holes_Time_Effect();
        if (m_Rotate_script != null)
            m_Rotate_script.Set_BH_Time_Effect(m_BH_Time_Effect);

        // If is not affected by black hole, then move it the usual way
        if (m_BH_Time_Effect == 1.0f && m_to_go == 1.0f) {

            m_velocity -= m_gravity_force;

            transform.localPosition += m_velocity * Time.deltaTime;
        }

        // If is affected by black hole
        else {
            // If it has to go a slower pace
            if (m_to_go < m_BH_Time_Effect) {

                transform.localPosition += m_velocity * Time.deltaTime * m_to_go;

                apply_Gravity_with_all_object();
                m_velocity -= m_gravity_force;

                transform.localPosition += m_velocity * Time.deltaTime * (m_BH_Time_Effect - m_to_go);

                m_to_go = 1.0f - (m_BH_Time_Effect - m_to_go);
            }

            // Else if it has to go a faster pace
            else {
                m_to_go -= m_BH_Time_Effect;

                transform.localPosition += m_velocity * Time.deltaTime * m_BH_Time_Effect;

            }
        }
    }

    /// <summary>
    /// Renvoi l'acceleration par rapport à un objet
    /// OUTPUT: float
    /// </summary>
    private float grav_accel(Orbit p_object)
    {
        // Wormholes pull on nothing.
        if (p_object.Get_Type() == Object_Type.Wormhole) return 0.0f;

        float sqr_dist = (transform.position.x - p_object.transform.position.x) *
                           (transform.position.x - p_object.transform.position.x) +
                         (transform.position.y - p_object.transform.position.y) *
                           (transform.position.y - p_object.transform.position.y);

        // Bodies of the same kind attract and mixed kinds repel. For example, a mass of 10 at
        // distance 2 gives 10 / 4 × 0.012 = 0.03.
        if (m_antimatter == p_object.m_antimatter)
            return p_object.m_mass / sqr_dist * m_const_grav;

        else
            return -1.0f * p_object.m_mass / sqr_dist * m_const_grav;
    }

    public float Get_Mass() { return m_mass; }

    public void Set_Mass(float p_mass) {
        m_mass = p_mass;
    }

    private void Set_Initial_Mass() {
        if (GetComponent<Type>().m_type == Type.Object_Type.Sun)
            GetComponent<Sun_Color>().Set_Mass();
    }

    public void apply_Gravity_with_all_object()
    {
        // These early returns leave m_gravity_force as it was. A black hole never computes a
        // force, so it keeps the initial zero.
        if (m_black_hole)
            return;

        if (!enabled)
            return;

        if (m_object_type == Type.Object_Type.Wormhole)
            return;

        m_gravity_force.Set(0, 0, 0);

        // The direction points from the other body to this one, and the force is subtracted from
        // the velocity, so a positive acceleration pulls towards the other body. Because of the
        // division, a Sun feels half the pull of a planet.
        for (int i = 0; i < m_otherGameObject.Count; i++)
            m_gravity_force += grav_accel(m_otherGameObject[i]) *
                    (transform.position - m_otherGameObject[i].transform.position).normalized
                    / m_stucknest;
    }

    /// <summary>
    /// Set a velocity
    /// </summary>
    public void Set_Velocity(Vector3 p_velocity) { m_velocity = p_velocity; }

    public Vector3 Get_Velocity() { return m_velocity; }

    private void Set_Stucknest() {

        Object_Type object_type = GetComponent<Type>().m_type;

        // Types not listed keep the current value, which starts at 1.
        if (object_type == Object_Type.Small_Planet || object_type == Object_Type.Normal_Planet || object_type == Object_Type.Big_Planet || object_type == Object_Type.Antimatter || object_type == Object_Type.Black_Hole)
            m_stucknest = 1.0f;
        else if (object_type == Object_Type.Sun)
            m_stucknest = 2.0f;
        else if (object_type == Object_Type.Neutron_Star)
            m_stucknest = 3.0f;
        else if (object_type == Object_Type.Wormhole)
            m_stucknest = 1000000000.0f;
    }

    public void Set_Other_Game_Object_List() {
        m_otherGameObject.Clear();
        
        Orbit[] array = m_gravity_manager_script.Get_Orbit_Scripts();

        for (int i = 0; i < array.Length; ++i) {
            // Compares GameObjects so that the body never pulls on itself.
            if (array[i].gameObject != gameObject) {
                m_otherGameObject.Add(array[i]);
            }
        }
    }

    public void Show_Other_GameObject_List() {
        string str = gameObject.name + " : ";

        for (int i = 0; i < m_otherGameObject.Count; ++i) {
            str += m_otherGameObject[i].name;
            str += ", ";
        }

        Debug.Log(str);
    }

    private List<Orbit> Get_arrayOtherGameObject() { return m_otherGameObject; }

    private void Calculate_Black_Holes_Time_Effect() {
        // Reset first, so with no Black_Hole the factor stays at 1.
        m_BH_Time_Effect = 1;

        if (m_Black_Hole_script == null) return;

        m_BH_Time_Effect = m_Black_Hole_script.Get_Black_Hole_Time_Effect(transform.position);
    }

    public void Set_Black_Hole() {
        if (GetComponent<Type>().m_type == Type.Object_Type.Black_Hole) {
            m_Black_Hole_script = null;
            m_black_hole = true;
        }
        else {
            // Only the one Black_Hole that FindObjectOfType returns slows this body.
            m_Black_Hole_script = FindObjectOfType<Black_Hole>();
            m_black_hole = false;
        }
    }

    public Object_Type Get_Type() { return m_object_type; }
}
