/*
 * Height of a sprite's bounds in its own units.
 */
using UnityEngine;

public static class BlSpriteExtension {
    public static float SizeHeight(this Sprite sprite) {
        return sprite.bounds.size.y;
    }
}
