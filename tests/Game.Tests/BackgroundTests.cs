/*
 * Checks the play scene's background: the camera, the background sprite, the invisible walls and
 * the three barricade parts laid out for the screen, then how bodies landing on the floor shake
 * the parts and draw dust particle systems from BackgroundMemoryPoolManager's pool. Shaking counts
 * the parts in the Vibrating state. Dust includes inactive pooled systems, so a returned particle
 * is still found but inactive.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BackgroundTests : GameTest {
    static BackgroundBarricadeSubPartController[] Parts() { return Object.FindObjectsOfType<BackgroundBarricadeSubPartController>(); }
    static ParticleSystem[] Dust() { return BlSingleton<BackgroundMemoryPoolManager>.Instance.GetComponentsInChildren<ParticleSystem>(true); }
    static int Shaking() { return Parts().Count(p => p.State == BackgroundBarricadeSubPartController._State.Vibrating); }

    [Fact]
    public void Camera_and_walls_fit_a_tall_screen_from_the_script_data() {
        // A 1:2 portrait screen; the camera size, camera height and sprite scale below are
        // expected for this ratio.
        EngineHost.SetScreen(720, 1440);
        EngineHost.LoadScene("ScenePlay");
        Frames(1);
        Assert.Equal(6.4f, Camera.main.orthographicSize, 3);
        Assert.Equal(1.6f, Camera.main.transform.position.y, 3);
        Assert.Equal(1.81f, GameObject.Find("Background/_Sprite").transform.localScale.y, 2);
        // Relies on the children's order: the floor, then the left wall, then the right wall.
        Transform[] walls = GameObject.Find("Background").GetComponentsInChildren<BoxCollider2D>().Select(c => c.transform).ToArray();
        // The floor's top edge at -1.9 matches the barricade's topPosition checked at the end.
        Assert.Equal(-1.9f, walls[0].position.y + walls[0].localScale.y / 2, 3);
        Assert.Equal(19.2f, walls[0].localScale.x, 3);
        Assert.True(walls[0].GetComponent<Rigidbody2D>().isKinematic && walls[0].GetComponent<BackgroundInvisibleWallController>() != null);
        Assert.Equal(-2.9f, walls[1].position.x + walls[1].localScale.x / 2, 3);
        Assert.Equal(2.9f, walls[2].position.x - walls[2].localScale.x / 2, 3);
        Assert.Equal(3, Parts().Length);
        Assert.All(Parts(), p => Assert.Equal(-2.4f, p.transform.position.y, 3));
        Assert.Equal(-1.9f, Object.FindObjectOfType<BackgroundBarricadeController>().topPosition, 3);
    }

    [Fact]
    public void A_body_on_the_floor_shakes_the_barricade_and_its_dust_returns() {
        EngineHost.LoadScene("ScenePlay");
        Frames(1);
        // Dropped from 20, the body has not reached the floor after ten frames, so nothing shakes
        // yet.
        Scenes.Drop(20f);
        Frames(10);
        Assert.Equal(0, Shaking());
        Scenes.Lift();
        Scenes.Drop(0f);
        Frames(10);
        // Landing shakes one to three parts, counts as a fever touch and activates between 5 and
        // 27 dust systems.
        Assert.InRange(Shaking(), 1, 3);
        Assert.True(TZSceneHelper.Scene().feverModeController.touchCount > 0);
        Assert.InRange(Dust().Count(d => d.gameObject.activeInHierarchy), 5, 27);
        Scenes.Lift();
        // Sixty frames after the body is lifted, every part rests again at -2.4 and all dust is
        // back in the pool.
        Frames(60);
        Assert.Equal(0, Shaking());
        Assert.All(Parts(), p => Assert.Equal(-2.4f, p.transform.position.y, 3));
        Assert.DoesNotContain(Dust(), d => d.gameObject.activeInHierarchy);
    }

    [Fact]
    public void Updates_off_pause_the_dust_and_a_new_background_returns_it() {
        EngineHost.LoadScene("ScenePlay");
        Frames(1);
        Scenes.Drop(0f);
        Frames(20);
        testtest switcher = GameObject.Find("Background").GetComponent<testtest>();
        switcher.dis();
        // Only dust part-way through its run is kept, because it is the only dust whose time could
        // visibly freeze or advance.
        ParticleSystem[] live = Dust().Where(d => d.gameObject.activeInHierarchy && d.time > 0 && d.time < d.duration).ToArray();
        float[] times = live.Select(d => d.time).ToArray();
        Frames(10);
        Assert.NotEmpty(live);
        // After dis, ten frames pass without any live system's time changing.
        Assert.Equal(times, live.Select(d => d.time));
        switcher.en();
        Frames(1);
        // After en and one frame, each system is playing and has moved past its frozen time.
        Assert.All(live.Zip(times, (d, t) => d.isPlaying && d.time > t), Assert.True);
        // Loading the scene again leaves no pooled dust active.
        EngineHost.LoadScene("ScenePlay");
        Frames(1);
        Assert.DoesNotContain(Dust(), d => d.gameObject.activeInHierarchy);
    }
}
