using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// This sets the Position and size of the Down Button transition.
/// This script will execute for each new button I create in
/// the options window.
/// </summary>
public class SetDownButton : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Sets the down button / transition
        GetComponent<RectTransform>().localPosition = GetComponentInParent<SetMenuButtonValues>().Get_Arrow_Down_Position();
        // Reads the values computed in SetMenuButtonValues.Start; this assumes that Start has
        // already run.
        GetComponent<RectTransform>().sizeDelta = GetComponentInParent<SetMenuButtonValues>().Get_Arrow_Size();
    }

    // Update is called once per frame
    void Update()
    {
    }
}
