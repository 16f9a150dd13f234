/*
 * Sizes the level-select grid cells once at startup, so the cell width grows linearly with the
 * screen's width-to-height ratio.
 */
using UnityEngine;
using UnityEngine.UI;

public class Scale_Level_Select : MonoBehaviour {

    public GridLayoutGroup m_Grid_Layout_Group;

    // Use this for initialization
    void Start () {
        float l_screen_ratio = (float) Screen.width / (float) Screen.height;
        // The ratio is not clamped. At 16:9 (about 1.778) the width is about 593.4, and at 4:3
        // (about 1.333) it is about 577.3, with the height fixed at 381.6.
        m_Grid_Layout_Group.cellSize = new Vector2(36.135f * l_screen_ratio +529.12f, 381.6f);
    }
}
