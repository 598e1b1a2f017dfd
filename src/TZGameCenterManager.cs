/*
 * Reports achievement progress through Social and logs whether the report succeeded.
 */
using UnityEngine;

public class TZGameCenterManager : MonoBehaviour {
    public void SetAchievementData(string achievementID, double progress) {
        Social.ReportProgress(achievementID, progress, success => Debug.Log("Achievement " + achievementID + (success ? " reported" : " not reported")));
    }
}
