/*
 * Ten values numbered 0 to 9; Crystal_3 is last, numbered 9.
 */
using UnityEngine;
using UnityEngine.UI;

public enum CrystalType {
    Crystal_1,
    Crystal_6,
    Crystal_18,
    Crystal_30,
    Crystal_98,
    Crystal_328,
    Crystal_648,
    Crystal_month,
    Crystal_removead,
    Crystal_3
}
