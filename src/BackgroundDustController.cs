/*
 * Wraps one pooled dust GameObject. Initialize stops its particle system, OnUpdate counts down the
 * delay and then plays it, and Finished reports true once playback time reaches the duration. The
 * owner calls OnUpdate every frame and ReturnMemory when the dust is done.
 */
using UnityEngine;

public class BackgroundDustController {
    public float delayTime;
    private bool began;

    private GameObject dustGameObject;
    private ParticleSystem particleSystem;

    public BackgroundDustController() {
    }

    public void Initialize(GameObject dustGameObject, float delayTime) {
        this.dustGameObject = dustGameObject;
        this.delayTime = delayTime;
        particleSystem = this.dustGameObject.GetComponentInChildren<ParticleSystem>();

        // Stopped here so the effect stays idle until its delay runs out in OnUpdate.
        particleSystem.Stop();

        began = false;
    }

    public void ReturnMemory() {
        BlSingleton<BackgroundMemoryPoolManager>.Instance.DustReturn(dustGameObject);
    }

    public void OnUpdate() {
        if (began == false) {
            delayTime -= Time.deltaTime;

            if (delayTime <= 0) {
                began = true;

                particleSystem.Play();
            }
        }
    }

    public void OnUpdateStop() {
        if (particleSystem != null && Finished() == false) {
            particleSystem.Pause();
        }
    }

    public void OnUpdateResume() {
        // Dust still waiting out its delay is not played on resume, because OnUpdate starts it
        // later.
        if (particleSystem != null && began == true && Finished() == false) {
            particleSystem.Play();
        }
    }

    public bool Finished() {
        if (began == true) {
            // Finished stays false until playback has begun, so delayed dust is never treated as
            // done early.
            if (particleSystem.time >= particleSystem.duration) {
                return true;
            }
        }

        return false;
    }
}
