/*
 * Small factories for a 2D vector from coordinates and for a zero 3D vector.
 */
using UnityEngine;

public static class BlVector2Helper {
    public static Vector2 Create(float x, float y) { return new Vector2(x, y); }
}

public static class BlVector3Helper {
    public static Vector3 Create() { return Vector3.zero; }
}
