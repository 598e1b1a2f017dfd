/*
 * Builds a barricade from one child sprite per entry in spriteArray, each driven by its own
 * BackgroundBarricadeSubPartController, and records the highest top edge among them in
 * topPosition. BackgroundController calls Shake when something touches its invisible floor. Shake
 * may start one resting sub-part vibrating, and that sub-part then spawns pooled dust.
 */
using UnityEngine;
using System.Collections.Generic;

public class BackgroundBarricadeController : BlMonoBehaviourObject {
    public float topPosition {
        get;
        private set;
    }

    public Sprite[] spriteArray;
    private List<BackgroundBarricadeSubPartController> subPartControllerList = new List<BackgroundBarricadeSubPartController>();

    protected override void OnAwake() {
        // topPosition starts far below any sprite, so the first sprite's top always replaces it.
        // With an empty spriteArray it stays at -10000.
        topPosition = -10000;

        for (int i = 0; i < spriteArray.Length; i++) {
            GameObject createdObject = new GameObject();
            SpriteRenderer spriteRenderer = createdObject.AddComponent<SpriteRenderer>();
            BackgroundBarricadeSubPartController subPartController = createdObject.AddComponent<BackgroundBarricadeSubPartController>();

            // The position is set before the object has a parent, so it is a world position, and
            // SetParent keeps it. Each sub-part therefore starts at world y -2.4, the same value
            // the sub-part controller uses as its rest height.
            createdObject.transform.localPosition = BlVector2Helper.Create(0f, -2.4f);
            spriteRenderer.sortingLayerName = "Background Barricade";
            spriteRenderer.sprite = spriteArray[i];
            createdObject.transform.SetParent(gameObject.transform);

            subPartControllerList.Add(subPartController);

            // The top edge is the centre y plus half of SizeHeight(). For example, a centre of
            // -2.4 and a height of 3 give -0.9, which is kept if it is higher than the best so
            // far.
            if (createdObject.transform.position.y + spriteRenderer.sprite.SizeHeight() / 2 > topPosition) {
                topPosition = createdObject.transform.position.y + spriteRenderer.sprite.SizeHeight() / 2;
            }
        }
    }

    protected override void OnRelease() {

    }

    public void Shake() {
        // A shake only happens when RollDice(100) returns under 70, so some calls do nothing at
        // all.
        if (BlRandomHelper.RollDice(100) < 70) {
            bool disableVibratingExist = true;

            // At least one sub-part must be Normal before the random search below runs, because
            // that search loops until it finds one.
            for (int i = subPartControllerList.Count, j = 0; j < i; j++) {
                if (subPartControllerList[j].State == BackgroundBarricadeSubPartController._State.Normal) {
                    disableVibratingExist = false;
                    break;
                }
            }

            if (disableVibratingExist == false) {
                // Sub-parts are picked at random, with repeats allowed, until a Normal one comes
                // up. A part that is already vibrating is never restarted.
                while (true) {
                    BackgroundBarricadeSubPartController subPartController = subPartControllerList.GetRandomItem<BackgroundBarricadeSubPartController>();

                    if (subPartController.State == BackgroundBarricadeSubPartController._State.Normal) {
                        subPartController.State = BackgroundBarricadeSubPartController._State.Vibrating;
                        break;
                    }
                }
            }
        }
    }
}
