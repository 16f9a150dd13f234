using UnityEngine;

public class First_Try : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Marks the next run as a first attempt and resets m_look_at for values carried between
        // scenes.
        Between_Scene_Values.m_first_try = true;



        Between_Scene_Values.m_other_values_first_try = true;



        Between_Scene_Values.m_look_at = 0;
    }
}
