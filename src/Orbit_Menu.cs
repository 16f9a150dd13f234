/*
 * Moves a body each physics step under gravity from every object in m_otherGameObject, and each of
 * those objects must carry an Orbit_Menu for its mass. The pull is recomputed each step and
 * subtracted from the velocity. Then velocity times the fixed step is added to the local position.
 */
using System.Collections.Generic;
using UnityEngine;

public class Orbit_Menu : MonoBehaviour {
    public float m_mass;
    public Vector3 initVelocity = new Vector3 (0.0f, 0.0f, 0.0f);
    public float m_stucknest = 1.0f;
    public List<GameObject> m_otherGameObject = new List<GameObject> ();
    Vector3 m_velocity;
    Vector3 m_gravity_force;
    public const float m_const_grav = 0.012f;
    Type.Object_Type m_object_type;

    void Awake () {
        // Tagged in Awake, before any Start runs.
        this.gameObject.tag = "AsMass";
    }

    void Start () {
        m_velocity = initVelocity;
    }

    public List<GameObject> Get_arrayOtherGameObject () {
        return m_otherGameObject;
    }

    void FixedUpdate () {
        apply_Gravity_with_all_object ();
        m_velocity -= m_gravity_force;
        this.transform.localPosition += m_velocity * Time.fixedDeltaTime;
    }

    /// <summary>
    /// Pull is mass / d x 0.012, where d is the squared x-y distance. Mass 100 at distance 2 gives
    /// 100 / 4 x 0.012 = 0.3.
    /// </summary>
    float grav_accel (GameObject p_object) {
        float d = (this.transform.position.x - p_object.transform.position.x) * (this.transform.position.x - p_object.transform.position.x) +
            (this.transform.position.y - p_object.transform.position.y) * (this.transform.position.y - p_object.transform.position.y);
        return  p_object.GetComponent<Orbit_Menu> ().m_mass / d * m_const_grav;
    }

    public float Get_Mass () {
        return m_mass;
    }
    public void apply_Gravity_with_all_object () {
        m_gravity_force = Vector3.zero;
        for (int i = 0; i < m_otherGameObject.Count; i++) {
            // The direction points from the other body to this one, so subtracting it in
            // FixedUpdate pulls toward the other body. m_stucknest divides each term.
            m_gravity_force += grav_accel (m_otherGameObject[i]) * (this.transform.position - m_otherGameObject[i].transform.position).normalized / m_stucknest;
        }
    }

    public void Set_Velocity (Vector3 p_velocity) {
        m_velocity = p_velocity;
    }

    public Vector3 Get_Velocity () {
        return m_velocity;
    }
}
