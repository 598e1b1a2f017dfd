/*
 * Inspector-set distances that BackgroundController reads to place the floor and both side walls.
 */
using UnityEngine;

public class BackgroundScriptData : MonoBehaviour {
    public float zombieLimitPositionLeftFromCenter;
    public float zombieLimitPositionRightFromCenter;
    public float zombieLimitPositionFromBottom;
}
