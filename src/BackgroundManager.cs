/*
 * A component that only holds the invisible wall prefab, which the play scene's builder assigns.
 */
using UnityEngine;

public class BackgroundManager : MonoBehaviour {
    public GameObject invisibleWallPrefab;
}
