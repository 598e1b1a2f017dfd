/*
 * Nine reward values numbered 0 to 8, then Max as 9.
 */
using UnityEngine;

public enum DroneAdRewardType {
    Enzyme,
    Gold,
    Crystal,
    AutoTap,
    Reload,
    Eraser,
    CooldownReset,
    OfflineEnzyme,
    GoldProduct,
    Max
}
