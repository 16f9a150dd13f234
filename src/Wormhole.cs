/*
 * Drives two wormholes that teleport every other orbiting object between them and explode when
 * they meet. At Start it collects each Orbit object whose Type is not Wormhole, with per-object
 * teleport flags and starting scales in index-aligned arrays. Each physics step, until the
 * explosion, objects within the teleport radius of one wormhole jump to the other, objects near
 * either wormhole shrink, and the wormholes shrink as they close in. Reset_Wormholes undoes an
 * explosion so the checks resume.
 */
using UnityEngine;

public class Wormhole : MonoBehaviour
{
    public float m_min_distance_to_teleportation;
    public float m_min_distance_to_shrink;
    private GameObject[] m_other_gameObject;
    /// <summary>
    /// Per object, whether entering wormhole 1 may teleport it. Sending an object out of one
    /// wormhole clears the other wormhole's flag so it is not sent straight back; the flag is set
    /// again once the object is outside that wormhole's teleport radius.
    /// </summary>
    private bool[] m_teleportation_enabled_1;
    private bool[] m_teleportation_enabled_2;
    private Vector3[] m_initial_scale;
    public GameObject m_wormhole_1;
    public GameObject m_wormhole_2;
    private GameObject m_explosion_1;
    private GameObject m_explosion_2;
    public GameObject m_wormhole_explosion_1;
    public GameObject m_wormhole_explosion_2;
    /// <summary>
    /// Below this gap the wormholes are scaled to half their distance. Example: a gap of 4 gives a
    /// scale of 2 on each axis.
    /// </summary>
    private float m_distance_to_collision = 5.9f;
    private bool m_wormholes_exploded;
    public static Wormhole m_instance;
    private Vector3 m_initial_wormholes_scales;


    private void Awake()
    {
        // A second instance removes only this component and logs an error; m_instance keeps
        // pointing to the live one.
        if (m_instance != null)
        {
            Debug.LogError("Plus d'un wormhole script");
            Destroy(this);
            return;
        }
        m_instance = this;
    }

    void Start()
    {
        // Only wormhole 1's scale is kept, and Reset_Wormholes gives it to both.
        m_initial_wormholes_scales = m_wormhole_1.transform.localScale;
        Set_Other_GameObject();
    }

    void Update()
    {
    }

    void FixedUpdate()
    {
        // Once exploded, nothing is teleported or shrunk until Reset_Wormholes clears the flag.
        if (!m_wormholes_exploded)
        {
            Check_if_teleportation();
            Check_if_collision_between_wormhole();
        }
    }

    private void Check_if_collision_between_wormhole()
    {
        float distance_between_wormholes;

        distance_between_wormholes = (m_wormhole_1.transform.position - m_wormhole_2.transform.position).magnitude;
        // The wormholes explode when their gap falls to the object teleport radius.
        if (distance_between_wormholes <= m_min_distance_to_teleportation)
        {
            if (m_wormholes_exploded != true)
            {
                if (AudioManager.instance != null)
                {
                    AudioManager.instance.Play("Wormhole explosion", this.transform.position);
                }
                m_wormhole_1.SetActive(false);
                m_wormhole_2.SetActive(false);
                // Setting the flag here makes FixedUpdate skip both checks from the next step on.
                m_wormholes_exploded = true;
                m_explosion_1 = Instantiate(m_wormhole_explosion_1, m_wormhole_1.transform.position, m_wormhole_1.transform.rotation);
                m_explosion_2 = Instantiate(m_wormhole_explosion_2, m_wormhole_2.transform.position, m_wormhole_2.transform.rotation);
                // Each explosion instance is removed after two seconds unless Reset_Wormholes
                // removes it earlier.
                Destroy(m_explosion_1, 2f);
                Destroy(m_explosion_2, 2f);
                // Every object that was shrunk or zeroed gets its starting scale back, and all
                // no-return flags are cleared.
                Reset_All_Scale();
                Reenable_All_Teleportation();
            }
        }
        else if (distance_between_wormholes <= m_distance_to_collision)
        {
            m_wormhole_1.transform.localScale = new Vector3(distance_between_wormholes / 2, distance_between_wormholes / 2, distance_between_wormholes / 2);
            m_wormhole_2.transform.localScale = new Vector3(distance_between_wormholes / 2, distance_between_wormholes / 2, distance_between_wormholes / 2);
        }
    }

    private void Check_if_teleportation()
    {
        float distance_to_wormhole_1;
        float distance_to_wormhole_2;

        for (int i = 0; i < m_other_gameObject.Length; i++)
        {
            distance_to_wormhole_1 = (m_other_gameObject[i].transform.position - m_wormhole_1.transform.position).magnitude;
            distance_to_wormhole_2 = (m_other_gameObject[i].transform.position - m_wormhole_2.transform.position).magnitude;
            // Wormhole 1 is tested first, so an object inside both radii goes to wormhole 2. A
            // blocked teleport falls through to the next test and then to Check_if_Shrink.
            if (distance_to_wormhole_1 <= m_min_distance_to_teleportation)
            {
                if (m_teleportation_enabled_1[i] == true)
                {
                    m_teleportation_enabled_2[i] = false;
                    Teleportation(i, m_wormhole_2);
                    continue;
                }
            }
            else
            {
                m_teleportation_enabled_1[i] = true;
            }
            if (distance_to_wormhole_2 <= m_min_distance_to_teleportation)
            {
                if (m_teleportation_enabled_2[i] == true)
                {
                    m_teleportation_enabled_1[i] = false;
                    Teleportation(i, m_wormhole_1);
                    continue;
                }
            }
            else
            {
                m_teleportation_enabled_2[i] = true;
            }
            // Reached only when the object was not teleported this step. Example: right after
            // arriving at wormhole 2 its flag for wormhole 2 is false, so it stays here at scale 0
            // until it leaves that radius, then grows back through the shrink band.
            Check_if_Shrink(i, distance_to_wormhole_1, distance_to_wormhole_2);
        }
    }

    private void Check_if_Shrink(int p_gameObject_index, float p_distance_to_wormhole_1, float p_distance_to_wormhole_2)
    {
        float min_distance;
        min_distance = Mathf.Min(p_distance_to_wormhole_1, p_distance_to_wormhole_2);
        min_distance = Mathf.Max(0, min_distance);
        if (min_distance <= m_min_distance_to_teleportation)
        {
            // Inside the teleport radius the object is hidden by a zero scale.
            m_other_gameObject[p_gameObject_index].transform.localScale = new Vector3(0, 0, 0);
        }
        else if (min_distance <= m_min_distance_to_shrink + m_other_gameObject[p_gameObject_index].transform.lossyScale.x / 2)
        {
            float shrink_ratio;
            // Measures from the object's surface, taking half its world x scale as the radius, and
            // no less than the teleport radius. Example: teleport 1, shrink 5, gap to surface 3
            // gives a ratio of 0.5.
            shrink_ratio = Shrink_Ratio(Mathf.Max(m_min_distance_to_teleportation, min_distance - m_other_gameObject[p_gameObject_index].transform.lossyScale.x / 2));
            m_other_gameObject[p_gameObject_index].transform.localScale = shrink_ratio * m_initial_scale[p_gameObject_index];
        }
        else
        {
            // Outside the band the scale captured at Start comes back.
            m_other_gameObject[p_gameObject_index].transform.localScale = m_initial_scale[p_gameObject_index];
        }
    }

    /// <summary>
    /// Gives 0 at the teleport radius and 1 at the shrink distance; m_min_distance_to_shrink has to
    /// be larger than m_min_distance_to_teleportation for the ratio to run from 0 to 1.
    /// </summary>
    private float Shrink_Ratio(float p_distance)
    {
        // The power of 1 makes the ratio linear; a gap at the teleport radius gives 0.
        return Mathf.Pow((p_distance - m_min_distance_to_teleportation) / (m_min_distance_to_shrink - m_min_distance_to_teleportation), 1);
    }

    private void Teleportation(int p_gameObject_index, GameObject p_teleportation_destination)
    {
        if (AudioManager.instance != null)
        {
            AudioManager.instance.Play("Wormhole teleportation", this.transform.position);
        }
        // The object lands on the destination's centre at zero scale; the return flag cleared by
        // the caller keeps it from bouncing back.
        m_other_gameObject[p_gameObject_index].transform.position = p_teleportation_destination.transform.position;
        m_other_gameObject[p_gameObject_index].transform.localScale = new Vector3(0, 0, 0);
        // The orbit lines are cleared when the moved object is OrbitManager's m_object_in_orbit or
        // m_orbit_arround.
        if (OrbitManager.m_object_in_orbit == m_other_gameObject[p_gameObject_index] || OrbitManager.m_orbit_arround == m_other_gameObject[p_gameObject_index])
        {
            FindObjectOfType<OrbitManager>().Clear_Lines();
        }
        // Expects a LookAt in the scene. When it is following the teleported object, it is pointed
        // at the object again at its new place.
        LookAt look_at = FindObjectOfType<LookAt>();
        GameObject look_at_object = look_at.Get_Object_Currently_Looking_At();
        if (look_at_object != null)
        {
            if (look_at_object == m_other_gameObject[p_gameObject_index])
            {
                FindObjectOfType<LookAt>().Look_At_GameObject(m_other_gameObject[p_gameObject_index]);
            }
        }
    }

    private void OnTriggerEnter(Collider p_collision)
    {
        Debug.Log("Collision");
    }

    private void Set_Other_GameObject()
    {
        Orbit[] all_gameObject = FindObjectsOfType<Orbit>();
        int size = 0;
        for (int i = 0; i < all_gameObject.Length; i++)
        {
            // Every Orbit object must also carry a Type component. The first pass only counts, so
            // the array can be sized before the second pass fills it in the same order.
            if (all_gameObject[i].gameObject.GetComponent<Type>().m_type != Type.Object_Type.Wormhole)
            {
                size++;
            }
        }
        m_other_gameObject = new GameObject[size];
        int index = 0;
        for (int i = 0; i < all_gameObject.Length; i++)
        {
            if (all_gameObject[i].gameObject.GetComponent<Type>().m_type != Type.Object_Type.Wormhole)
            {
                m_other_gameObject[index] = all_gameObject[i].gameObject;
                index++;
            }
        }
        m_teleportation_enabled_1 = new bool[size];
        m_teleportation_enabled_2 = new bool[size];
        for (int i = 0; i < size; i++)
        {
            m_teleportation_enabled_1[i] = true;
            m_teleportation_enabled_2[i] = true;
        }
        m_initial_scale = new Vector3[size];
        for (int i = 0; i < size; i++)
        {
            // Scales are taken at Start; Reset_All_Scale and the shrink code return objects to
            // these values.
            m_initial_scale[i] = m_other_gameObject[i].transform.localScale;
        }
    }

    private void Show_Other_GameObject()
    {
        // Logs the name of each object that can be teleported.
        Debug.Log("Voici tous les gameObject pouvant etre teleporte :");
        for (int i = 0; i < m_other_gameObject.Length; i++)
        {
            Debug.Log(m_other_gameObject[i].name);
        }
    }

    public void Reenable_All_Teleportation()
    {
        for (int i = 0; i < m_teleportation_enabled_1.Length; i++)
        {
            m_teleportation_enabled_1[i] = true;
        }
        for (int i = 0; i < m_teleportation_enabled_2.Length; i++)
        {
            m_teleportation_enabled_2[i] = true;
        }
    }

    public void Reset_All_Scale()
    {
        for (int i = 0; i < m_initial_scale.Length; i++)
        {
            m_other_gameObject[i].transform.localScale = m_initial_scale[i];
        }
    }

    public void Reset_Wormholes()
    {
        // Both wormholes get wormhole 1's starting scale, are shown again and resume their checks;
        // explosion instances still alive are removed at once.
        m_wormhole_1.transform.localScale = m_initial_wormholes_scales;
        m_wormhole_2.transform.localScale = m_initial_wormholes_scales;
        m_wormhole_1.SetActive(true);
        m_wormhole_2.SetActive(true);
        m_wormholes_exploded = false;
        if (m_explosion_1 != null)
        {
            Destroy(m_explosion_1);
        }
        if (m_explosion_2 != null)
        {
            Destroy(m_explosion_2);
        }
    }
}
