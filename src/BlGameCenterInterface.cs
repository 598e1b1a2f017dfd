/*
 * Contract for a game-center service: set up, authenticate, report achievement progress and
 * leaderboard scores, open their screens; outcomes arrive through boolean callbacks.
 */
using System;
using UnityEngine;


public interface BlGameCenterInterface
{
    // Functions
    void Initialize();
    void Authenticate(Action<Boolean> successCallback);
    bool IsAuthenticated();
    void SetAchievementData(string achievementID, double progress, Action<Boolean> successCallback);
    void SetIncreasementAchievementData(string achievementID, double progress, Action<Boolean> successCallback);
    void SetLeaderboardScore(string leaderboardID, long score, Action<Boolean> successCallback);
    void ShowAchievementUI();
    void ShowLeaderboardUI();
}
