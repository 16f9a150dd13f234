/*
 * Switches the frame rate between 30 (saver, stored as 1) and 60 (any other stored value,
 * rewritten as 0), and updates the button sprite and an English or French label to match.
 */
using UnityEngine;
using UnityEngine.UI;

public class Battery_Saver : MonoBehaviour
{
	int m_battery_saver;
	public Sprite m_sprite_active_battery_saver;
	public Sprite m_sprite_inactive_battery_saver;
	public Text m_FPS_text;

	// Start is called before the first frame update
	void Start()
	{
		m_battery_saver = Between_Scene_Values.m_saved_data.m_battery_saver;
		Set_Battery_Consumption_Mode();
	}

	void Set_Battery_Consumption_Mode()
    {
		if (m_battery_saver == 1)
		{
			Application.targetFrameRate = 30;
			// Only the in-memory save data changes here; this method writes nothing to disk.
			Between_Scene_Values.m_saved_data.m_battery_saver = 1;
			GetComponent<Image>().sprite = m_sprite_active_battery_saver;

			if(Between_Scene_Values.m_saved_data.m_language == Between_Scene_Values.s_Language_French)
            {
				m_FPS_text.text = "30 images par seconde";
			}
            else
            {
				m_FPS_text.text = "30 frames per second";
			}			
		}
        else
        {
			Application.targetFrameRate = 60;
			Between_Scene_Values.m_saved_data.m_battery_saver = 0;
			GetComponent<Image>().sprite = m_sprite_inactive_battery_saver;


			if (Between_Scene_Values.m_saved_data.m_language == Between_Scene_Values.s_Language_French)
			{
				m_FPS_text.text = "60 images par seconde";
			}
			else
			{
				m_FPS_text.text = "60 frames per second";
			}
		}		
	}


	//Pour changer a l'aide d'un bouton
	public void Change_Battery_Mode()
    {
		// Toggles the mode: 1 becomes 0 and anything else becomes 1, then the mode is applied
		// again.
		if(m_battery_saver == 1)
        {
			m_battery_saver = 0;
		}
        else
        {
			m_battery_saver = 1;
		}
		Set_Battery_Consumption_Mode();
	}
}
