/*
 * Drives a level's play cycle. Start gathers the scene's objects and, after the first load,
 * restores slider, zoom and camera target from Between_Scene_Values. startGame snapshots each
 * object found with the AsMass tag, hides the arrows and unfreezes time, and Update then polls the
 * OrbitManager until it reports completion. Stopping takes one of two paths: while the tutorial
 * dialogue is active the level is reset in place from the snapshot; otherwise the values are saved
 * and the scene reloads. Completion freezes time, records the level, and a self-restarting
 * coroutine animates the text on unscaled time before loading another scene.
 */
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;

public class GameManager : MonoBehaviour
{

    /// <summary>
    /// Set true by startGame and cleared only by the in-place stopGame reset; the reload path
    /// starts a fresh instance where it is false.
    /// </summary>
    private bool m_gameStarted;
    public GameObject[] m_arrayOfGameObjects;
    private OrbitManager m_orbit_manager_script;

    public GameObject m_button;
    public GameObject m_exitButton;
    private Arrow[] m_arrow_scripts;

    public GameObject m_collisionText;
    /// <summary>
    /// Static, so other scripts can reach the text; reassigned by each Start, and Update uses its
    /// active state to detect the first completion.
    /// </summary>
    public static GameObject m_level_completed_text;
    public static Gameover_text m_gameover_text;
    public bool m_collisionDetected;

    /// <summary>
    /// Parallel to m_arrayOfGameObjects: index i holds object i's snapshot, written by
    /// CopyStarsAndPlanets and read back by ResetStarsAndPlanets.
    /// </summary>
    private Vector3[] initPosition;
    private Vector3[] initScale;
    private Quaternion[] initRotation;
    private Vector3[] initVelocity;

    public Slider m_slider;
    private GameObject[] m_trail;
    private Camera m_camera;
    private Swipe m_swipe;
    private LookAt m_lookAt;
    private SideMenu m_SideMenu_script;
    private GameObject[] m_Suns;
    private Type[] m_types_script;
    private Gravity_Manager m_Gravity_Manager;
    private GameObject m_Small_Force_Controller;
    private Wormhole m_wormhole_script;
    private Black_Hole m_Black_Hole_script;
    private GameObject m_back_button_gameObject;
    private Disc m_disc;
    private SceneFader m_SceneFader_script;
    private DialogueManager m_DialogueManager;
    private Hint m_Hint;
    public AnalyticsTracker m_level_complete_tracker;

    void Awake()
    {
        // Time.timeScale is global and survives scene loads, and levelCompleted sets it to 0, so
        // each new instance restores normal speed before Start runs.
        Time.timeScale = 1f;
    }


    // Use this for initialization
    void Start()
    {
        m_slider = FindObjectOfType<Slider>();
        m_camera = Camera.main;
        m_button = GameObject.Find("StartButton").gameObject;
        m_exitButton = GameObject.Find("Exit Button").gameObject;
        m_arrow_scripts = FindObjectsOfType<Arrow>();
        m_exitButton.SetActive(false);
        m_orbit_manager_script = FindObjectOfType<OrbitManager>();
        // Must be filled before the four snapshot arrays are sized from its length and before
        // DeactivateTrails loops over it.
        m_arrayOfGameObjects = GameObject.FindGameObjectsWithTag("AsMass");
        initPosition = new Vector3[m_arrayOfGameObjects.Length];
        initScale = new Vector3[m_arrayOfGameObjects.Length];
        initRotation = new Quaternion[m_arrayOfGameObjects.Length];
        initVelocity = new Vector3[m_arrayOfGameObjects.Length];
        m_swipe = m_camera.GetComponent<Swipe>();
        m_lookAt = FindObjectOfType<LookAt>();
        m_SideMenu_script = FindObjectOfType<SideMenu>();
	    Set_Suns();
        m_types_script = FindObjectsOfType<Type>();
        DeactivateTrails();
        m_Gravity_Manager = FindObjectOfType<Gravity_Manager>();
        m_wormhole_script = FindObjectOfType<Wormhole>();
        m_Black_Hole_script = FindObjectOfType<Black_Hole>();
        m_back_button_gameObject = FindObjectOfType<Back_Button>().gameObject;
        Initiate_Force_Controller();
        m_level_completed_text = GameObject.FindGameObjectWithTag("LevelCompletedText");
        // Hidden here so the activeSelf test in Update stays false until the level is completed.
        m_level_completed_text.SetActive(false);
        m_gameover_text = GameObject.FindGameObjectWithTag("GameOverText").GetComponent<Gameover_text>();
        m_disc = FindObjectOfType<Disc>();
        m_SceneFader_script = FindObjectOfType<SceneFader>();
	    Set_Arrow_Layer();
        m_DialogueManager = FindObjectOfType<DialogueManager>();
        m_Hint = FindObjectOfType<Hint>();
        // Runs last because it writes to m_slider and m_camera, which are fetched above.
        Load_Values();
    }

    //Diviser en 4 layer les Moving_Circle, une fleche dans un layer et dessous pleins de masque, max 4 fleches
    private void Set_Arrow_Layer()
    {
        Moving_Circle[] array_of_circle = FindObjectsOfType<Moving_Circle>();
        if(array_of_circle.Length <= 1) //Si il y a pas d'arrow ou juste 1
        {
            return;
        }
        else if(array_of_circle.Length >= 5)
        {
            // Only logs; the loop still runs, and circles from the fifth on get the custom range
            // flag but no layers.
            Debug.Log("Trop de fleche pour Set_Arrow_Layer");
        }
        // Circles are layered in the order FindObjectsOfType returns them: circle i draws its
        // sprite on Layer_(i+1), and its mask's custom range runs from Layer_i at the back to
        // Layer_(i+1) at the front. Example: i = 2 puts the sprite on Layer_3 with mask back
        // Layer_2 and front Layer_3.
        for (int i=0;i<array_of_circle.Length;i++)
        {
            array_of_circle[i].m_GameObject_mask.GetComponent<SpriteMask>().isCustomRangeActive = true;
            // The first circle sets only the front layer, leaving its mask's back layer as it was.
            if (i == 0)
            {
                array_of_circle[i].m_GameObject_mask.GetComponent<SpriteMask>().frontSortingLayerID = SortingLayer.NameToID("Layer_1");
                array_of_circle[i].m_GameObject_sprite.GetComponent<SpriteRenderer>().sortingLayerID = SortingLayer.NameToID("Layer_1");
            }
            else if (i == 1)
            {
                array_of_circle[i].m_GameObject_mask.GetComponent<SpriteMask>().frontSortingLayerID = SortingLayer.NameToID("Layer_2"); //front
                array_of_circle[i].m_GameObject_mask.GetComponent<SpriteMask>().backSortingLayerID = SortingLayer.NameToID("Layer_1");
                array_of_circle[i].m_GameObject_sprite.GetComponent<SpriteRenderer>().sortingLayerID = SortingLayer.NameToID("Layer_2"); 
            }
            else if (i == 2)
            {
                array_of_circle[i].m_GameObject_mask.GetComponent<SpriteMask>().frontSortingLayerID = SortingLayer.NameToID("Layer_3"); //front
                array_of_circle[i].m_GameObject_mask.GetComponent<SpriteMask>().backSortingLayerID = SortingLayer.NameToID("Layer_2");
                array_of_circle[i].m_GameObject_sprite.GetComponent<SpriteRenderer>().sortingLayerID = SortingLayer.NameToID("Layer_3");
            }
            else if (i == 3)
            {
                array_of_circle[i].m_GameObject_mask.GetComponent<SpriteMask>().frontSortingLayerID = SortingLayer.NameToID("Layer_4"); //front
                array_of_circle[i].m_GameObject_mask.GetComponent<SpriteMask>().backSortingLayerID = SortingLayer.NameToID("Layer_3");
                array_of_circle[i].m_GameObject_sprite.GetComponent<SpriteRenderer>().sortingLayerID = SortingLayer.NameToID("Layer_4");
            }
            else
            { 
            }
        }
    }


    public bool Get_if_Game_Started()
    {
        return m_gameStarted;
    }

    void Update()
    {
        // Showing the text inside levelCompleted makes later frames skip this call even while
        // Level_Completed stays true; if a fade made levelCompleted return early, the text is
        // still hidden and the check retries next frame.
        if (m_orbit_manager_script != null && m_orbit_manager_script.Level_Completed() && (m_level_completed_text.activeSelf == false))
        {
            levelCompleted();
        }
    }

    //Pour chaque planete, il y a un small force controller qui s'occupe de faire spin le planet, etc
    private void Initiate_Force_Controller()
    {
        // The prefab is loaded by name from Resources; the instance is kept so startGame can
        // deactivate it and stopGame reactivate it.
        m_Small_Force_Controller = (GameObject)Instantiate(Resources.Load("Small Force Controller", typeof(GameObject)));
        m_Small_Force_Controller.GetComponent<Small_Force_Controller>().Initiate_Controller();
    }

    //Identifie les étoiles
    private void Set_Suns()
    {
        // Two passes over the same array: the first counts Sun types to size m_Suns, the second
        // fills it with the GameObject of the Animate_Halo under each sun's parent. Example: 5
        // Types of which 2 are suns give a 2-element array.
        Type[] array = FindObjectsOfType<Type>();
        int size = 0;
        for (int i = 0; i < array.Length; i++)
        {
            if (array[i].m_type == Type.Object_Type.Sun)
            {
                size++;
            }
        }

        m_Suns = new GameObject[size];
        int counter = 0;
        for (int i = 0; i < array.Length; i++)
        {
            if (array[i].m_type == Type.Object_Type.Sun)
            {
                // Requires every sun's parent to have an Animate_Halo child; these halo objects
                // are what the resets rescale and reactivate.
                m_Suns[counter] = array[i].transform.parent.GetComponentInChildren<Animate_Halo>().transform.gameObject;
                counter++;
            }
        }
    }

    public void changeTimeScale(float p_newTimeScale)
    {
        // Takes effect at once; startGame later overwrites it with the slider value.
        Time.timeScale = p_newTimeScale;
    }

    public void startGame()
    {
        // The arrow velocity and the scene snapshot are taken before arrows are hidden and time
        // resumes, so a reset returns to the pre-launch state.
        Save_Init_Velocity();
        CopyStarsAndPlanets();
        CopyButton();
        CopyArrow();
        m_Small_Force_Controller.GetComponent<Small_Force_Controller>().Deactivate();
        // A slider at 0 launches with time still frozen.
        Time.timeScale = m_slider.value;
        m_gameStarted = true;
        m_back_button_gameObject.SetActive(false);
        m_orbit_manager_script.Reactivate_Variable_Lines();

        if (m_DialogueManager != null && m_DialogueManager.transform.parent.gameObject.activeSelf)
        {
            m_DialogueManager.Tutorial_Event_Resume_Time_2_of_3();
        }

        if (m_Hint != null)
        {
            m_Hint.Deactivate_Hint();
        }

        // Static counter, so it keeps counting across the reloads done by Stop_Game.
        Between_Scene_Values.m_number_of_try++;
    }

    //Safe la velocity de l'arrow quand le bouton startGame est activé
    private void Save_Init_Velocity()
    {
        // Stores only the first adjustable arrow's m_position; with none, the stored value is left
        // unchanged and only a log is written.
        for (int i=0;i<m_arrow_scripts.Length;i++)
        {
            if(m_arrow_scripts[i].m_adjustableArrow)
            {
                Between_Scene_Values.m_init_velocity = m_arrow_scripts[i].m_position;
                return;
            }
        }
        Debug.Log("Erreur, l'init velocity n'a pas ete save pcq il n'y avait pas d'adjustable arrow");
    }

    public void Stop_Game()
    {
        // With the tutorial dialogue active the in-place reset runs; otherwise slider and zoom are
        // saved and the scene is reloaded, and the new instance's Load_Values reapplies them.
        if(m_DialogueManager != null && m_DialogueManager.transform.parent.gameObject.activeSelf)
        {
            stopGame();
            return;
        }
        StopAllCoroutines();
        if (AudioManager.instance != null)
        {
            AudioManager.instance.Stop_Sounds();
        }
        Save_Values();
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }

    private void stopGame()
    {
        // Stopping coroutines first halts a running level-complete chain before state is reset.
        StopAllCoroutines();
        ResetButton();
        ResetStarsAndPlanets();
        ResetArrow();
        m_Small_Force_Controller.GetComponent<Small_Force_Controller>().Activate();
        m_gameStarted = false;
        m_level_completed_text.SetActive(false);
        m_swipe.Set_Draging_to_false();
        m_lookAt.RecenterCamera();
        m_orbit_manager_script.Clear_Lines();
        Reset_All_Explosion();
        Reset_All_Fusion();
        Reset_All_Orbit_script();
        Reset_All_White_Dwarf_Explosion();
        m_SideMenu_script.Reactivate_Buttons();
        m_SideMenu_script.Reset_Initial_Menu();
        m_orbit_manager_script.Reset_to_initial_orbit_arround();
        Reset_Mass_and_Scale();
        m_Gravity_Manager.Reset_Orbit_scripts();
        m_back_button_gameObject.SetActive(true);
        if (m_wormhole_script != null)
        {
            m_wormhole_script.Reenable_All_Teleportation();
            m_wormhole_script.Reset_All_Scale();
            m_wormhole_script.Reset_Wormholes();
        }
        if (m_Black_Hole_script != null)
        {
            m_Black_Hole_script.Reset_All_Scale();
            m_Black_Hole_script.Initiate_other_object();
        }
        m_lookAt.Reset_Camera_to_lock();
        m_gameover_text.Reset_GameOver_Text();
        m_disc.gameObject.SetActive(true);
        m_orbit_manager_script.Reactivate_Variable_Lines();
        m_SideMenu_script.Reset_Initial_Suns_Color();
        if (AudioManager.instance != null)
        {
            AudioManager.instance.Stop_Sounds();
        }

        // Paired with the 2-of-3 call in startGame; both fire only while the dialogue's parent
        // object is active.
        if (m_DialogueManager != null && m_DialogueManager.transform.parent.gameObject.activeSelf)
        {
            m_DialogueManager.Tutorial_Event_Resume_Time_3_of_3();
        }

        m_SceneFader_script.QuickFadeIn();
    }

    private void Save_Values()
    {
        Between_Scene_Values.m_slider_value = m_slider.value;
        Between_Scene_Values.m_zoom = m_camera.orthographicSize;
    }
    private void Load_Values()
    {
        // When the static flag is true the scene keeps its own slider and zoom and the flag is
        // cleared, so later loads restore what Save_Values stored.
        if (!Between_Scene_Values.m_other_values_first_try)
        {
            m_slider.value = Between_Scene_Values.m_slider_value;
            m_camera.orthographicSize = Between_Scene_Values.m_zoom;
            Set_Init_Camera_Look_At();
        }
        else
        {
            Between_Scene_Values.m_other_values_first_try = false;
        }
    }

    private void Set_Init_Camera_Look_At()
    {
        SideMenu Side_Menu_Script = FindObjectOfType<SideMenu>();
        LookAt lookat_script = FindObjectOfType<LookAt>();
        // A stored -1 recenters the camera and puts the side menu in manual mode; any other value
        // is passed to Call_Look_At and the camera jumps straight to that target.
        if (Between_Scene_Values.m_look_at == -1)
        {
			lookat_script.RecenterCamera();
            Side_Menu_Script.Set_Manual();
        }
        else
        {
            Side_Menu_Script.Call_Look_At(Between_Scene_Values.m_look_at);
            lookat_script.Teleport_RecenterCamera();
        }
    }

    private void Reset_Mass_and_Scale()
    {
        for (int i=0;i<m_types_script.Length;i++)
        {
            m_types_script[i].Reset_To_Original();
        }

        for (int i=0;i<m_Suns.Length;i++)
        {
            m_Suns[i].GetComponent<Animate_Halo>().Reset_Scale();
        }
    }

    private void Reset_All_Orbit_script()
    {
        // Looked up at each reset rather than cached, so every Orbit present at that moment is
        // refreshed.
        Orbit[] orbit_scripts = FindObjectsOfType<Orbit>();
        for (int i=0;i<orbit_scripts.Length;i++)
        {
            orbit_scripts[i].Set_Other_Game_Object_List();
        }
    }

    private void Reset_All_Explosion()
    {
        Explosion[] explosion_scripts = FindObjectsOfType<Explosion>();
        for (int i=0;i<explosion_scripts.Length;i++)
        {
            explosion_scripts[i].Reset_Explosion();
        }
    }

    private void Reset_All_Fusion()
    {
        Fusion[] fusion_scripts = FindObjectsOfType<Fusion>();
        for(int i=0; i<fusion_scripts.Length;i++)
        {
            fusion_scripts[i].Reset_Explosion();
        }
    }


    private void Reset_All_White_Dwarf_Explosion()
    {
        // Destroy takes effect at the end of the frame, so these objects still exist for the rest
        // of this reset.
        GameObject[] array_of_explosion = GameObject.FindGameObjectsWithTag("WhiteDwarfExplosion");
        for(int i=0;i<array_of_explosion.Length;i++)
        {
            Destroy(array_of_explosion[i]);
        }
    }

    public bool Get_Game_Started()
    {
        return m_gameStarted;
    }

    private void CopyStarsAndPlanets()
    {
        for (int i = 0; i < m_arrayOfGameObjects.Length; i++)
        {
            initPosition[i] = m_arrayOfGameObjects[i].transform.position;
            initScale[i] = m_arrayOfGameObjects[i].transform.localScale;
            initRotation[i] = m_arrayOfGameObjects[i].transform.localRotation;
            // Each AsMass object needs an Orbit component; its velocity is captured along with the
            // transform.
            initVelocity[i] = m_arrayOfGameObjects[i].GetComponent<Orbit>().Get_Velocity();
        }
    }

    private void ResetStarsAndPlanets()
    {
        for (int i = 0; i < m_arrayOfGameObjects.Length; i++)
        {
            // Position is restored in world space and scale and rotation in local space, matching
            // what CopyStarsAndPlanets read.
            m_arrayOfGameObjects[i].transform.position = initPosition[i];
            m_arrayOfGameObjects[i].transform.localScale = initScale[i];
            m_arrayOfGameObjects[i].transform.localRotation = initRotation[i];
            m_arrayOfGameObjects[i].GetComponent<Orbit>().Set_Velocity(initVelocity[i]);
            // Objects are reactivated in case play disabled them, and the sun halos below
            // likewise.
            m_arrayOfGameObjects[i].SetActive(true);
        }
        for(int i=0;i<m_Suns.Length;i++)
        {
            m_Suns[i].SetActive(true);
        }
    }

    private void ResetTrails()
    {
        for (int i = 0; i < m_arrayOfGameObjects.Length; i++)
        {
            if (m_arrayOfGameObjects[i].GetComponent<TrailRenderer>() != null)
            {
                m_arrayOfGameObjects[i].GetComponent<TrailRenderer>().Clear();
            }
        }
    }

    private void DeactivateTrails()
    {
        for (int i = 0; i < m_arrayOfGameObjects.Length; i++)
        {
            if (m_arrayOfGameObjects[i].GetComponent<TrailRenderer>() != null)
            {
                m_arrayOfGameObjects[i].GetComponent<TrailRenderer>().enabled = false;
            }
        }
    }

    private void ActivateTrails()
    {
        for (int i = 0; i < m_arrayOfGameObjects.Length; i++)
        {
            if (m_arrayOfGameObjects[i].GetComponent<TrailRenderer>() != null)
            {
                m_arrayOfGameObjects[i].GetComponent<TrailRenderer>().enabled = true;
            }
        }
    }

    private void CopyButton()
    {
        // Swaps the start button for the exit button while running; ResetButton swaps them back.
        m_button.SetActive(false);
        m_exitButton.SetActive(true);
    }

    private void ResetButton()
    {
        m_button.SetActive(true);
        m_exitButton.SetActive(false);
    }

    private void CopyArrow()
    {
        for(int i=0;i<m_arrow_scripts.Length;i++)
        {
            m_arrow_scripts[i].DeactivateArrow();
        }
    }
    private void ResetArrow()
    {
        for(int i=0;i<m_arrow_scripts.Length;i++)
        {
            m_arrow_scripts[i].ReactivateArrow();
        }
    }

    public void Set_Game_Over(bool p_gameOver)
    {
        // False is ignored; true restarts the level through the scene fader.
        if (p_gameOver)
        {
            GameOver();
        }
    }

    private void GameOver()
    {
        m_SceneFader_script.Restart_Level();
    }

    private void levelCompleted()
    {
        if (SceneFader.m_fading)
        {
            return;
        }
        Adjust_number_of_Stars();
        m_collisionDetected = true;
        m_level_completed_text.SetActive(true);
        // Time freezes here, so the coroutine waits with WaitForEndOfFrame and counts
        // unscaledDeltaTime; scaled waits would never finish.
        Time.timeScale = 0;
        m_SideMenu_script.Set_All_Buttons_Uninterractable();
        if(AudioManager.instance != null)
        {
            AudioManager.instance.Play_level_complete_sound();
        }
        if(m_level_complete_tracker != null)
        {
            m_level_complete_tracker.TriggerEvent();
        }

        StartCoroutine(ResumeAfterNSeconds_LevelComplete(1f));
    }
    private float m_level_complete_timer = 0f;
    /// <summary>
    /// Re-schedules itself once per frame until timePeriod seconds of unscaled time pass, easing
    /// the text scale toward 1; m_level_complete_timer is a field so the count survives across
    /// the chained coroutines and is reset to 0 at the end.
    /// </summary>
    private IEnumerator ResumeAfterNSeconds_LevelComplete(float timePeriod)
    {
        yield return new WaitForEndOfFrame();
        // The timer is a field, so each chained call adds to the same count until it reaches
        // timePeriod.
        m_level_complete_timer += Time.unscaledDeltaTime;
        if (m_level_complete_timer < timePeriod)
        {
            // Closes unscaledDeltaTime × 15 of the remaining gap each frame; at 60 fps that is
            // 0.25, so a scale of 0.2 becomes 0.4, then 0.55.
            m_level_completed_text.transform.localScale = Vector3.Lerp(m_level_completed_text.transform.localScale, new Vector3(1f, 1f, 1f), Time.unscaledDeltaTime * 15);
            StartCoroutine(ResumeAfterNSeconds_LevelComplete(timePeriod));
        }
        else
        {
            m_level_complete_timer = 0;
            m_SideMenu_script.Set_All_Buttons_Interractable();
            // Build index 61 leads once to build index 62, after setting m_the_end_played to 1 and
            // saving, so later completions there go to the main menu; other scenes go to the main
            // menu.
            if (SceneManager.GetActiveScene().buildIndex == 61 && Between_Scene_Values.m_saved_data.m_the_end_played == 0)
            {
                Between_Scene_Values.m_saved_data.m_the_end_played = 1;
                Save_Load_Manager.Save_Data(Between_Scene_Values.m_saved_data);
                m_SceneFader_script.Load_Scene(62);
            }
            else
            {
                m_SceneFader_script.Load_Main_Menu();
            }
        }
    }

    //On ajuste le nombre d'etoile dès qu'on gagne, pour pas perdre les etoiles si on quitte ou que l'on passe le niveau. 
    private void Adjust_number_of_Stars()
    {
        // Example: build index 5 gives level number 3.
        int level_number = SceneManager.GetActiveScene().buildIndex - 2;
        Between_Scene_Values.m_saved_data.Level_Completed(level_number);
    }

    public Slider Get_Slider()
    {
        return m_slider;
    }

}
