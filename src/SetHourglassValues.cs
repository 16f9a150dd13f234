using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Simple class designed to size and position the hourglass icon in the menu.
/// </summary>

public class SetHourglassValues : MonoBehaviour
{
    // Simple start method designed to size and orient the hourglass icon correctly
    void Start()
    {
        // Set icon size relative everything else
        float menu_width = GetComponentInParent<SetMenuValues>().Get_Menu_Width();
        // About 100 pixels on a 1080-pixel screen, a fixed share of the height that does not
        // depend on the menu values.
        float button_size = Screen.height * 0.092592f;
        GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, button_size);
        GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, button_size);


        // Sets icon position
        float position = -0.193209f * menu_width;
        // Sits 0.124444 of the screen height below the top edge, measured from the parent's
        // center.
        float height = Screen.height / 2f - 0.124444f * Screen.height;

        // set button so it begins above the parent menu object
        GetComponent<RectTransform>().localPosition = new Vector3(position, height, 0);
    }

    // Simple update function.
    void Update()
    {
        
    }
}
