/*
 * Animates one barricade piece. Setting State to Vibrating starts a half-second downward sawtooth
 * shake and spawns five to nine pooled dust effects. OnUpdate drives both until the time is up and
 * every dust effect has finished, then sets State back to Normal. Setting Normal snaps the piece
 * back to its rest height and returns any remaining dust to the pool. Pause and resume are passed
 * on to each dust effect.
 */
using UnityEngine;
using System.Collections.Generic;

public class BackgroundBarricadeSubPartController : BlMonoBehaviourObject {
    public enum _State {
        Normal,
        Vibrating,
    }

    private _State _state;
    public _State State {
        get {
            return _state;
        }

        // The setter does its work on every assignment, even with the same value. Assigning
        // Vibrating again adds another batch of dust to the list.
        set {
            _state = value;

            switch (_state) {
            case _State.Normal :
                transform.localPosition = BlVector2Helper.Create(0, relativePositionY);
                ReturnMemoryPoolDust();
                    break;
            case _State.Vibrating :
                // playTime stays fixed as the cycle length, while runTime counts down from it in
                // OnUpdate.
                playTime = 0.5f;
                runTime = playTime;
                power = Random.Range(0.1f, 0.2f);

                // Unity's integer Random.Range excludes the upper bound, so this yields 5 to 9
                // dust effects.
                int dustCount = Random.Range(5, 10);
                while (dustCount > 0) {
                    GameObject dustGameObject = BlSingleton <BackgroundMemoryPoolManager>.Instance.DustRequest();
                    BackgroundDustController dustController = new BackgroundDustController();
                    // Dust is spread across the middle 80% of the screen's world width at y -3.
                    // Each effect starts after its own delay of 0.1 to 0.5 seconds.
                    dustGameObject.transform.position = BlVector2Helper.Create(
                        Random.Range(BlScreenCoordinate2D.RectWorldCoordinate().Left() * 0.8f, BlScreenCoordinate2D.RectWorldCoordinate().Right() * 0.8f),
                        -3);

                    dustController.Initialize(dustGameObject, Random.Range(0.1f, 0.5f));
                    dustControllerList.Add(dustController);

                    --dustCount;
                }
                break;
            }
        }
    }

    private float playTime;
    private float runTime;
    private float power;
    /// <summary>
    /// Rest height in the parent's space. Both the Normal position and the shake offset are
    /// measured from it.
    /// </summary>
    private float relativePositionY = -2.4f;

    private List<BackgroundDustController> dustControllerList = new List<BackgroundDustController>();

    protected override void OnAwake() {
        _state = _State.Normal;
    }

    protected override void OnRelease() {

    }

    public void ReturnMemoryPool() {
        ReturnMemoryPoolDust();
    }

    private void ReturnMemoryPoolDust() {
        for (int i = dustControllerList.Count, j = 0; j < i; j++) {
            dustControllerList[j].ReturnMemory();
        }

        dustControllerList.Clear();
    }

    protected override void OnUpdate() {
        switch (_state) {
        case _State.Normal :
            break;
        case _State.Vibrating :
                {
                    runTime -= Time.deltaTime;

                    // Vibrating continues past the half second while any dust is still listed, so
                    // the shake keeps cycling until the last dust finishes.
                    if (runTime <= 0 && dustControllerList.Count == 0) {
                        State = _State.Normal;
                    } else {
                        // This is a sawtooth: elapsed time modulo a quarter second, so the piece
                        // sinks up to 0.25 times power and snaps back twice per half second. For
                        // example, runTime 0.3 gives an elapsed time of 0.2, and power 0.15 puts
                        // the piece at -2.4 - 0.03 = -2.43.
                        float subSinLength = (playTime - runTime) % (playTime / 2);
                        transform.localPosition = BlVector2Helper.Create(0, relativePositionY - subSinLength * power);

                        for (int i = 0; i < dustControllerList.Count; ++i) {
                            BackgroundDustController dustController = dustControllerList[i];
                            dustController.OnUpdate();

                            if (dustController.Finished()) {
                                dustController.ReturnMemory();
                                // Removing an item shifts the later ones down, so i is stepped
                                // back to avoid skipping the next one.
                                dustControllerList.Remove(dustController);
                                --i;
                            }
                        }
                    }
                }
            break;
        }
    }

    protected override void OnUpdatePause() {
        for (int i = dustControllerList.Count, j = 0; j < i; j++) {
            dustControllerList[j].OnUpdateStop();
        }
    }

    protected override void OnUpdateResume() {
        for (int i = dustControllerList.Count, j = 0; j < i; j++) {
            dustControllerList[j].OnUpdateResume();
        }
    }
}
