/*
 * Sets up a stage background. On start it sizes the main camera to the screen aspect and moves the
 * camera so its lower edge sits at minus half the background sprite's height. It then builds a
 * floor and two side walls from the BackgroundManager prefab, using the distances in
 * BackgroundScriptData. Only the floor gets a Rigidbody2D and a BackgroundInvisibleWallController.
 * Its events reach CollisionEventHandler, which shakes the barricade found among the children in
 * OnAwake. AdjustScreenResolutionByModifyingSprite is a separate fitting routine that scales and
 * moves the sprite instead of the camera.
 */
using UnityEngine;

public class BackgroundController : BlMonoBehaviourObject {
    public BackgroundScriptData script {
        get;
        private set;
    }

    public BackgroundBarricadeController barricadeController {
        get;
        private set;
    }

    public string prefabName;

    private int collisionCount;

    protected override void OnAwake() {
        BlSingleton<BackgroundMemoryPoolManager>.Instance.DustReturn();

        barricadeController = GetComponentInChildren<BackgroundBarricadeController>();

        prefabName = "Noname";
    }

    protected override void OnStart() {
        // script must be found here, before GenerateInvisibleWalls, because the wall positions
        // read its limit distances.
        script = transform.GetComponentInChildren<BackgroundScriptData>();

        AdjustScreenResolutionByModifyingCamera();
        GenerateInvisibleWalls();
    }

    private void AdjustScreenResolutionByModifyingSprite() {
        SpriteRenderer backGroundSpriteRenderer = transform.GetComponentInChildren<SpriteRenderer>();

        BlRect2D screenRect = BlDeviceInfo.ScreenRectScreenCoordinate();
        BlRect2D spriteRect = BlSpriteHelper.SpriteBounds(backGroundSpriteRenderer.sprite).ToScreenCoodinate();

        // The ratio is height over width; 1.5 matches a 640 by 960 portrait screen.
        float viewWidthHeightRate = screenRect.size.y / screenRect.size.x;
        float maxWidthHeightRate = 1.5f;
        
        // Within 0.01 of 1.5, the sprite keeps its scale and is only moved vertically so its
        // bottom edge lines up with the screen's bottom edge.
        if (Mathf.Abs(viewWidthHeightRate - maxWidthHeightRate) < 0.01f) {
            backGroundSpriteRenderer.transform.position = new Vector3(backGroundSpriteRenderer.transform.position.x, 
                backGroundSpriteRenderer.transform.position.y + 
                (screenRect.ToWorldCoordinate().leftBottom.y - spriteRect.ToWorldCoordinate().leftBottom.y),
                backGroundSpriteRenderer.transform.position.z);
        } else if (viewWidthHeightRate > maxWidthHeightRate) {
            // Taller screens squeeze the width by 1.5 over the ratio and stretch the height to
            // fill the screen. For example, 1080 by 2340 gives a ratio of about 2.17 and a width
            // scale of about 0.69.
            float widthScale = maxWidthHeightRate / viewWidthHeightRate;
            float heightScale = screenRect.size.y / spriteRect.size.y;

            backGroundSpriteRenderer.transform.localScale = new Vector3(widthScale, heightScale, 1);
        } else {
            // Wider screens scale the width to fit the screen and keep a height scale of 1, then
            // realign the bottom edges as in the first case.
            float widthScale = screenRect.size.x / spriteRect.size.x;
            float heightScale = 1;

            backGroundSpriteRenderer.transform.localScale = new Vector3(widthScale, heightScale, 1);

            backGroundSpriteRenderer.transform.position = new Vector3(backGroundSpriteRenderer.transform.position.x, 
                backGroundSpriteRenderer.transform.position.y +
                (screenRect.ToWorldCoordinate().leftBottom.y - spriteRect.ToWorldCoordinate().leftBottom.y * heightScale),
                backGroundSpriteRenderer.transform.position.z);
        }
    }

    private void AdjustScreenResolutionByModifyingCamera() {
        AdjustScreenResolutionByModifyingCamera_SetCameraOrthographicSize();
        AdjustScreenResolutionByModifyingCamera_SetBackgroundPosition();
    }

    private void AdjustScreenResolutionByModifyingCamera_SetCameraOrthographicSize() {
        // orthographicSize is half the view height in world units. Screens wider than 640:960 get
        // a fixed 9.6-unit-tall view. Narrower screens keep the view 6.4 units wide, so aspect 0.5
        // gives a size of 6.4 and a view 12.8 units tall.
        if (Camera.main.aspect > (640f / 960f)) {
            Camera.main.orthographicSize = 4.8f;
        } else {
            Camera.main.orthographicSize = 3.2f / Camera.main.aspect;
        }
    }

    private void AdjustScreenResolutionByModifyingCamera_SetBackgroundPosition() {
        // The camera y becomes orthographicSize minus half the sprite height, which puts the
        // view's lower edge at minus half the sprite height. For example, size 4.8 and sprite
        // height 12 put the camera at -1.2 with its bottom edge at -6. This runs after the size is
        // set because it reads that size.
        float boundingBoxLower = Camera.main.orthographicSize - GetComponentInChildren<SpriteRenderer>().sprite.bounds.size.y / 2;

        Vector3 cameraPosition = Camera.main.transform.position;
        cameraPosition.y = boundingBoxLower;
        Camera.main.transform.position = cameraPosition;
    }

    /// <summary>
    /// Enter and Stay both call Shake, and each call makes its own 70% roll. collisionCount rises
    /// on Enter and falls on Exit.
    /// </summary>
    private void CollisionEventHandler(BackgroundInvisibleWallController sender, BackgroundInvisibleWallController.CollisionEvent collisionEvent) {
        switch (collisionEvent) {
        case BackgroundInvisibleWallController.CollisionEvent.Enter :
            barricadeController.Shake();
            ++collisionCount;
            break;
        case BackgroundInvisibleWallController.CollisionEvent.Stay :
            barricadeController.Shake();
            break;
        case BackgroundInvisibleWallController.CollisionEvent.Exit :
            --collisionCount;
            break;
        }
    }

    private void GenerateInvisibleWalls() {
        BackgroundManager manager = FindObjectOfType<BackgroundManager>();

        #region Floor
        // The floor is three screen widths wide and 0.3 screen heights tall, centred at x 0.
        GameObject floorObject = Object.Instantiate(manager.invisibleWallPrefab);

        Vector3 position = BlVector3Helper.Create();
        Vector3 scale = BlVector3Helper.Create();

        scale.x = BlScreenCoordinate2D.RectWorldCoordinate().size.x * 3;
        scale.y = BlScreenCoordinate2D.RectWorldCoordinate().size.y * 0.3f;
        position.x = 0;
        // Subtracting half the height puts the floor's top edge at the screen bottom plus
        // zombieLimitPositionFromBottom.
        position.y = BlScreenCoordinate2D.RectWorldCoordinate().Bottom() + script.zombieLimitPositionFromBottom - scale.y / 2;

        floorObject.transform.localScale = scale;
        floorObject.transform.position = position;
        floorObject.gameObject.SetActive(true);
        // Assigning parent keeps the world position that was just set.
        floorObject.transform.parent = transform.root;
        // The Rigidbody2D is added before the wall controller, so it is already present if the
        // controller's OnAwake runs during AddComponent. Kinematic keeps the floor from being
        // moved by physics.
        Rigidbody2D floorRigidbody = floorObject.AddComponent<Rigidbody2D>();
        floorRigidbody.isKinematic = true;
        BackgroundInvisibleWallController floorInvisibleWallController = floorObject.AddComponent<BackgroundInvisibleWallController>();
        floorInvisibleWallController.CollisionEventReceiver += CollisionEventHandler;
        #endregion

        #region Left
        GameObject leftWallObject = Object.Instantiate(manager.invisibleWallPrefab);

        position = BlVector3Helper.Create();
        scale = BlVector3Helper.Create();

        scale.x = BlScreenCoordinate2D.RectWorldCoordinate().size.x * 0.3f;
        scale.y = BlScreenCoordinate2D.RectWorldCoordinate().size.y * 3;
        // Subtracting half the width puts the left wall's inner edge
        // zombieLimitPositionLeftFromCenter to the left of the screen centre. For example, a
        // 6.4-unit-wide screen gives 1.92-unit walls, and a limit of 2 centres this wall at -2.96.
        position.x = BlScreenCoordinate2D.RectWorldCoordinate().Center().x - script.zombieLimitPositionLeftFromCenter - scale.x / 2;
        position.y = 0;

        leftWallObject.transform.localScale = scale;
        leftWallObject.transform.position = position;
        leftWallObject.gameObject.SetActive(true);
        // The side walls get no Rigidbody2D or wall controller here, so this code subscribes to no
        // events from them.
        leftWallObject.transform.parent = transform.root;
        #endregion

        #region Right
        GameObject rightWallObject = Object.Instantiate(manager.invisibleWallPrefab);

        position = BlVector3Helper.Create();
        scale = BlVector3Helper.Create();

        scale.x = BlScreenCoordinate2D.RectWorldCoordinate().size.x * 0.3f;
        scale.y = BlScreenCoordinate2D.RectWorldCoordinate().size.y * 3;
        // This mirrors the left wall: the inner edge sits zombieLimitPositionRightFromCenter to
        // the right of the centre.
        position.x = BlScreenCoordinate2D.RectWorldCoordinate().Center().x + script.zombieLimitPositionRightFromCenter + scale.x / 2;
        position.y = 0;

        rightWallObject.transform.localScale = scale;
        rightWallObject.transform.position = position;
        rightWallObject.gameObject.SetActive(true);
        rightWallObject.transform.parent = transform.root;
        #endregion
    }
}
