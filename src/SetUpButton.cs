using UnityEngine;

/// <summary>
/// Sets important numeric fields for the buttons
/// </summary>
public class SetUpButton : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Sets the up button / transition
        GetComponent<RectTransform>().localPosition = GetComponentInParent<SetMenuButtonValues>().Get_Arrow_Up_Position();
        // Depends on the parent's Start having converted its fractions to pixels first.
        GetComponent<RectTransform>().sizeDelta = GetComponentInParent<SetMenuButtonValues>().Get_Arrow_Size();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
