using UnityEngine;

/// <summary>
/// Holds the Orbit components that pull on each other every physics step. The array is always
/// replaced by a new array and never resized in place.
/// </summary>
public class Gravity_Manager : MonoBehaviour
{
    Orbit[] m_Orbit_scripts;
    GameManager m_gameManager_script;

    // Start is called before the first frame update
    void Start()
    {
        m_Orbit_scripts = FindObjectsOfType<Orbit>();
        m_gameManager_script = FindObjectOfType<GameManager>();

    }

    /// <summary>
    /// Rebuilds the list from the scene and keeps only Orbits that are enabled and whose own
    /// GameObject is active. The first pass counts them and the second copies them into an array of
    /// exactly that size.
    /// </summary>
    public void Reset_Orbit_scripts() {
        m_Orbit_scripts = FindObjectsOfType<Orbit>();
        int nb_of_orbit_scripts_active = 0;

        for (int i = 0; i < m_Orbit_scripts.Length; i++) {
            if (m_Orbit_scripts[i].enabled && m_Orbit_scripts[i].gameObject.activeSelf)
            {
                nb_of_orbit_scripts_active += 1;
            }
        }

        Orbit[] temp_Orbit_scripts = new Orbit[nb_of_orbit_scripts_active];

        int orbit_index = 0;

        for (int i = 0; i < m_Orbit_scripts.Length; i++) {
             if (m_Orbit_scripts[i].enabled && m_Orbit_scripts[i].gameObject.activeSelf)
            {
                temp_Orbit_scripts[orbit_index] = m_Orbit_scripts[i];
                orbit_index += 1;
            }
        }

        m_Orbit_scripts = temp_Orbit_scripts;

        // This runs after the array swap so each Orbit rebuilds its list of others from the new
        // set.
        for (int i = 0; i < m_Orbit_scripts.Length; i++) {
            m_Orbit_scripts[i].Set_Other_Game_Object_List();
        }
    }

    // All Orbits will apply the gravity to the others
    void FixedUpdate()
    {
        // We check if game is started
        if (m_gameManager_script != null) {
            // Gravity waits for the game to start. If no GameManager was found, gravity runs on
            // every step.
            if (!m_gameManager_script.Get_Game_Started()) {
                return;
            }
        }
        

        // We update the gravity
        for (int i = 0; i < m_Orbit_scripts.Length; i++) {
            m_Orbit_scripts[i].apply_Gravity_with_all_object();
        }
    }

    public Orbit[] Get_Orbit_Scripts() {
        return m_Orbit_scripts;
    }

    // WE REMOVE THE *real* GAMEOBJECT BECOUSE IT CAN BE DESACTIVATED IN GAME SO WE NEED TO CHECK
    public void Remove_Object(GameObject p_gameObject) {

        // Precondition: p_gameObject carries exactly one Orbit in the current list, because the
        // new array is exactly one slot shorter.
        Orbit[] temp_Orbit_scripts = new Orbit[m_Orbit_scripts.Length - 1];

        int orbit_index = 0;

        for (int i = 0; i < m_Orbit_scripts.Length; i++)
        {
            if (m_Orbit_scripts[i].gameObject == p_gameObject)
            {
                continue;
            }
            temp_Orbit_scripts[orbit_index] = m_Orbit_scripts[i];
            orbit_index += 1;
        }

        m_Orbit_scripts = temp_Orbit_scripts;

        // Update Other_Game_Object_List
        for (int i = 0; i < m_Orbit_scripts.Length; i++)
        {
            m_Orbit_scripts[i].Set_Other_Game_Object_List();
        }

        // We have to remove Halo too
        GameObject halo_gameObject = p_gameObject.GetComponent<Type>().Get_Halo();
        if (halo_gameObject != null)
        {
            halo_gameObject.SetActive(false);
        }

        // The object is deactivated last, after its halo. An inactive object is skipped by
        // FindObjectsOfType, so a later Reset_Orbit_scripts will not bring it back.
        p_gameObject.SetActive(false);
    }
}
