/*
 * Holds static values shared across scenes, with one persistent instance that loads the save data
 * and classifies the screen's aspect ratio.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Between_Scene_Values : MonoBehaviour
{
	public static Saved_Data m_saved_data;
	public static Vector3 m_position;
	public static bool m_new_star;
	public static bool m_ipad_resolution;
	public static Between_Scene_Values m_instance;
	public static bool m_back_button_active;
	public static Vector3 m_init_velocity;
	public static float m_slider_value;
	public static float m_zoom;
	public static int m_look_at;

	// Language codes of the save (Saved_Data.m_language), as Save_Load_Manager maps the system language.
	public const int s_Language_English = 1;
	public const int s_Language_French = 2;

	//Pour le boutons Credits
	public static bool m_credits_clicked_from_main_menu;

	//Pour enregistrer le nombre d'essai
	public static int m_number_of_try;
	public static bool m_first_try = true;
	public static bool m_other_values_first_try = true;


	private void Awake()
	{
		if (m_instance == null)
		{
			m_instance = this;
			DontDestroyOnLoad(this.gameObject);
		}
		else
		{
			if (m_instance != this)
			{
				// Only the duplicate component is removed, not its game object; the static fields
				// are shared either way.
				Destroy(this);
			}
		}
		m_saved_data = Save_Load_Manager.Load_Data();
	}

	// Start is called before the first frame update
	void Start()
	{
		m_saved_data = Save_Load_Manager.Load_Data();
		Calculate_Resolution();
	}

	void Calculate_Resolution()
    {
		// Ratios below 1.54 count as iPad: 2048x1536 (1.33) gives true, while 1920x1080 (1.78)
		// gives false.
		if(((float)Screen.width / (float)Screen.height) >= 1.54f)
        {
			m_ipad_resolution = false;
		}
        else
        {
			m_ipad_resolution = true;
		}
		
	}

	/// <summary>
	/// Replaces the shared data with Save_Load_Manager's maxed-out data and writes it out
	/// immediately.
	/// </summary>
	public void Max_Out()
    {
		Debug.Log("Supprimer ces fonctions dans la version finale");
		m_saved_data = Save_Load_Manager.Load_Maxed_Out();
		Save_Load_Manager.Save_Data(m_saved_data);
    }

	public void Reset_stars()
	{
		Debug.Log("Supprimer ces fonctions dans la version finale");
		// A fresh Saved_Data overwrites the stored save.
		m_saved_data = new Saved_Data();
		Save_Load_Manager.Save_Data(m_saved_data);
	}
}
