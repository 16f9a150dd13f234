using UnityEngine;

public class Reset_Number_of_try : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Sets the static try counter back to 0 whenever a scene containing this object starts.
        Between_Scene_Values.m_number_of_try = 0;
    }
}
