using System;
using System.Collections.Generic;
using UnityEngine;

public class TZGameCenterManager : MonoBehaviour, BlGameCenterInterface {
    private bool m_authenticated;
    private Dictionary<string, double> m_achievements = new Dictionary<string, double>();
    private Dictionary<string, long> m_scores = new Dictionary<string, long>();

    public void Initialize() {
        Authenticate(null);
    }

    public void Authenticate(Action<Boolean> successCallback) {
        m_authenticated = true;
        if (successCallback != null) successCallback(true);
    }

    public bool IsAuthenticated() {
        return m_authenticated;
    }

    public void SetAchievementData(string achievementID, double progress) {
        SetAchievementData(achievementID, progress, null);
    }

    public void SetAchievementData(string achievementID, double progress, Action<Boolean> successCallback) {
        m_achievements[achievementID] = progress;
        Social.ReportProgress(achievementID, progress, success => {
            if (successCallback != null) successCallback(success);
        });
    }

    public void SetIncreasementAchievementData(string achievementID, double progress, Action<Boolean> successCallback) {
        double current;
        m_achievements.TryGetValue(achievementID, out current);
        SetAchievementData(achievementID, current + progress, successCallback);
    }

    public void SetLeaderboardScore(string leaderboardID, long score, Action<Boolean> successCallback) {
        long best;
        m_scores[leaderboardID] = m_scores.TryGetValue(leaderboardID, out best) ? Math.Max(best, score) : score;
        if (successCallback != null) successCallback(true);
    }

    public void ShowAchievementUI() {
        foreach (KeyValuePair<string, double> achievement in m_achievements) {
            Debug.Log(achievement.Key + ": " + achievement.Value);
        }
    }

    public void ShowLeaderboardUI() {
        foreach (KeyValuePair<string, long> score in m_scores) {
            Debug.Log(score.Key + ": " + score.Value);
        }
    }
}
