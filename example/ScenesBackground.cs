// The play scene's background (camera fit, walls, barricade, dust) and the host's physics for drop/lift.
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes {
    /// <summary>
    /// Set by RegisterBackgroundPrefabs and read by BuildBackground, so registration has to come
    /// first or the wall prefab stays null.
    /// </summary>
    static GameObject s_wall;
    /// <summary>
    /// Bodies made by Drop since the last Lift.
    /// </summary>
    static List<GameObject> s_bodies = new List<GameObject>();

    static void BuildBackground() {
        GameObject bg = new GameObject("Background");
        // Kept inactive until its children and fields are set, then activated at the end so
        // scripts that start on activation see a finished object.
        bg.SetActive(false);
        bg.AddComponent<BackgroundManager>().invisibleWallPrefab = s_wall;
        bg.AddComponent<testtest>();
        Sprite2D("_Sprite", bg.transform, Art("background", 640f, 960f));
        GameObject go = new GameObject("Barricade");
        go.transform.SetParent(bg.transform);
        BackgroundBarricadeController barricade = go.AddComponent<BackgroundBarricadeController>();
        barricade.spriteArray = new[] { Art("barricade_0", 640f, 100f), Art("barricade_1", 640f, 100f), Art("barricade_2", 640f, 100f) };
        BackgroundScriptData data = bg.AddComponent<BackgroundScriptData>();
        // Zombie limits are 2.9 to the left and right of centre and 2.9 from the bottom.
        data.zombieLimitPositionLeftFromCenter = data.zombieLimitPositionRightFromCenter = 2.9f;
        data.zombieLimitPositionFromBottom = 2.9f;
        bg.AddComponent<BackgroundAdapt>();
        bg.AddComponent<BackgroundController>();
        bg.SetActive(true);
    }

    static void Sprite2D(string name, Transform parent, Sprite sprite) {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent);
        go.AddComponent<SpriteRenderer>().sprite = sprite;
    }

    static void RegisterBackgroundPrefabs() {
        s_wall = EngineHost.CreatePrefab("InvisibleWall");
        s_wall.AddComponent<BoxCollider2D>();
        GameObject dust = EngineHost.CreatePrefab("dust");
        Sprite2D("Particle", dust.transform, Art("dust", 32f, 32f));
        dust.transform.Find("Particle").gameObject.AddComponent<ParticleSystem>().duration = 1f;
        EngineHost.RegisterPrefab("dust", dust);
    }

    // The host's physics: a 1x1 body lands at x on the floor's top and touches the floor if the boxes overlap.
    public static void Drop(float x) {
        BackgroundInvisibleWallController floor = Object.FindObjectOfType<BackgroundInvisibleWallController>();
        if (floor == null) { System.Console.WriteLine("no floor"); return; }
        Transform t = floor.transform;
        GameObject body = new GameObject("Body");
        body.AddComponent<Rigidbody2D>();
        // The body centre is 0.4 above the floor's top edge: with a floor at y -4 and y scale 1
        // the top is -3.5, the centre -3.1 and the 1x1 body's bottom -3.6, an overlap of 0.1.
        body.transform.position = new Vector3(x, t.position.y + t.localScale.y / 2f + 0.4f, 0f);
        s_bodies.Add(body);
        // The floor only gets OnCollisionEnter2D when the boxes touch; a body that misses the
        // floor is still tracked for Lift.
        if (body.AddComponent<BoxCollider2D>().IsTouching(floor.GetComponent<Collider2D>())) floor.SendMessage("OnCollisionEnter2D", new Collision2D(body));
    }

    /// <summary>
    /// Every tracked body is moved 100 up, reported to the floor with OnCollisionExit2D whether or
    /// not it had entered, and destroyed, and then the list is emptied; already destroyed bodies
    /// are skipped.
    /// </summary>
    public static void Lift() {
        BackgroundInvisibleWallController floor = Object.FindObjectOfType<BackgroundInvisibleWallController>();
        foreach (GameObject body in s_bodies) {
            if (body == null) continue;
            body.transform.position += new Vector3(0f, 100f, 0f);
            if (floor != null) floor.SendMessage("OnCollisionExit2D", new Collision2D(body));
            Object.Destroy(body);
        }
        s_bodies.Clear();
    }
}
