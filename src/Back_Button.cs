/*
 * Gives the Swap_Sprite_Button on the same object its two sprites, and routes back navigation
 * through the scene's SceneFader, using scene index 1 for level select and 0 for the main scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Back_Button : MonoBehaviour
{

	public Sprite m_first_sprite;
	public Sprite m_second_sprite;

	SceneFader m_SceneFader_script;

	// Start is called before the first frame update
	void Start()
	{
		GetComponent<Swap_Sprite_Button>().m_first_sprite = m_first_sprite;
		GetComponent<Image>().sprite = m_first_sprite;

		GetComponent<Swap_Sprite_Button>().m_second_sprite = m_second_sprite;

		m_SceneFader_script = FindObjectOfType<SceneFader>();
	}

	public void Load_Main_Menu()
    {
		m_SceneFader_script.Load_Main_Menu();
	}

	public void Load_Level_Select()
    {
		m_SceneFader_script.Load_Scene(1);

	}

	public void Load_Main()
	{
		m_SceneFader_script.Load_Scene(0);

	}
}
