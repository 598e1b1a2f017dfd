/*
 * Tracks objects touching a wall. OnCollisionEnter2D records each collision once, and OnUpdate
 * drops entries whose collider no longer touches the wall. While any entry still touches, each
 * frame it notifies the fever mode controller and invokes CollisionEventReceiver with Stay.
 */
using UnityEngine;
using System.Collections.Generic;

public class BackgroundInvisibleWallController : BlMonoBehaviourObject {
    public enum CollisionEvent {
        Enter,
        Stay,
        Exit,
    }

    public delegate void CollisionEventHandler(BackgroundInvisibleWallController sender, CollisionEvent collisionEvent);
    public CollisionEventHandler CollisionEventReceiver;

    private List<Collision2D> collisionList = new List<Collision2D>();

    public int collisionCount;

    private Collider2D wallCollider;

    protected override void OnAwake() {
        // wallCollider is only set when a Rigidbody2D is present at this point. Otherwise OnUpdate
        // returns at once and no events are raised.
        if (GetComponent<Rigidbody2D>() != null) {
            wallCollider = GetComponent<Collider2D>();
        } else {
            wallCollider = null;
        }
    }

    void OnCollisionEnter2D(Collision2D coll) {
        if (UpdateValid() == false) {
            return;
        }

        collisionList.AddIfDoesNotContain(coll);
    }

    void OnCollisionStay2D(Collision2D coll) {
        if (UpdateValid() == false) {
            return;
        }
    }

    void OnCollisionExit2D(Collision2D coll) {
        if (UpdateValid() == false) {
            return;
        }
    }


    protected override void OnUpdate() {
        if (wallCollider == null) {
            return;
        }

        bool collision = false;

        // RemoveAt shifts the rest of the list down, so i is stepped back to check the item that
        // moved into this slot.
        for (int i = 0; i < collisionList.Count; ++i) {
            Collision2D collisionObject = collisionList[i];

            if (collisionObject.collider.IsTouching(wallCollider)) {
                collision = true;
            } else {
                collisionList.RemoveAt(i);
                --i;
            }
        }

        if (collision) {
            TZSceneHelper.Scene().feverModeController.TouchedBarricade();

            // Only Stay is raised here, once per frame, however many objects are touching.
            CollisionEventReceiver.Invoke(this, CollisionEvent.Stay);
        }
        
    }
}
