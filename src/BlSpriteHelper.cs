/*
 * Turns a sprite's bounds into a BlRect2D from its minimum corner.
 */
using UnityEngine;

public static class BlSpriteHelper {
    public static BlRect2D SpriteBounds(Sprite sprite) {
        Bounds bounds = sprite.bounds;
        return new BlRect2D(bounds.min, bounds.size);
    }
}
