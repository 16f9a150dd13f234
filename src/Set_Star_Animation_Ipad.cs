/*
 * Replaces the "Star Animation" clip in a per-object override of the Animator's controller with
 * one of two clips, chosen by the screen aspect ratio.
 */
using UnityEngine;

public class Set_Star_Animation_Ipad : MonoBehaviour
{
    public AnimationClip[] m_animations;
    protected Animator animator;
    protected AnimatorOverrideController animatorOverrideController;

    public void Start()
    {
        animator = GetComponent<Animator>();

        animatorOverrideController = new AnimatorOverrideController(animator.runtimeAnimatorController);

        animator.runtimeAnimatorController = animatorOverrideController;

        // A width-to-height ratio at or below 1.583, such as 4:3 at 1.333, picks m_animations[1];
        // wider screens, such as 16:9 at 1.778, pick m_animations[0]. The array needs at least two
        // clips.
        if ((float)Screen.width / (float)Screen.height <= 1.583f)
            animatorOverrideController["Star Animation"] = m_animations[1];
        else
            animatorOverrideController["Star Animation"] = m_animations[0];
    }
}
