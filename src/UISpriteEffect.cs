/*
 * On leaving its animator state, clears the bPlay flag and hides the animator's GameObject.
 */
using UnityEngine;

public class UISpriteEffect : StateMachineBehaviour
{
    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        animator.SetBool("bPlay", false);
        animator.gameObject.SetActive(false);
    }
}
