/*
 * Back button for the credits screen: same sprite setup as Back_Button, plus a return target that
 * depends on where the credits were opened from.
 */
using UnityEngine;
using UnityEngine.UI;

public class Back_Button_Credits : MonoBehaviour
{
	public Sprite m_first_sprite;
	public Sprite m_second_sprite;

	SceneFader m_SceneFader_script;
	public Timeline_Controller m_Timeline_Controller;

	// Start is called before the first frame update
	void Start()
	{
		GetComponent<Swap_Sprite_Button>().m_first_sprite = m_first_sprite;
		GetComponent<Image>().sprite = m_first_sprite;

		GetComponent<Swap_Sprite_Button>().m_second_sprite = m_second_sprite;

		m_SceneFader_script = FindObjectOfType<SceneFader>();
	}

	public void Load_Right_Scene()
    {
		// Tells the timeline that the back button was pressed. If the static flag is set, it is
		// cleared and scene 0 loads; otherwise level select (scene 1) loads.
		m_Timeline_Controller.m_back_button_pressed = true;
		if (Between_Scene_Values.m_credits_clicked_from_main_menu)
        {
			Between_Scene_Values.m_credits_clicked_from_main_menu = false;
			m_SceneFader_script.Load_Scene(0);
		}
        else
        {
			m_SceneFader_script.Load_Scene(1);
		}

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
