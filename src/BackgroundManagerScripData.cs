/*
 * Holds a single inspector-set flag, showCollider, for other code to read.
 */
using UnityEngine;

public class BackgroundManagerScripData : MonoBehaviour {
    public bool showCollider;
}
