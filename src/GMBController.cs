using UnityEngine;

/// <summary>
/// The game menu bar (Canvas/GMB) with the gem market button.
/// </summary>
public class GMBController : MonoBehaviour {
    // Opens the item shop (unless open) at its first gem row.
    public void OnGemMarketClicked() {
        UILayerController controller = BlSingleton<UILayerController>.Instance;
        UIItemShopLayer shop = (UIItemShopLayer)controller.LayerArray[(int)UILayerController.GNBLayer.ItemShop];
        if (controller.CurrentLayer != shop) {
            controller.SetCurrentlayer(UILayerController.GNBLayer.ItemShop, null);
        }
        shop.ShowGemRows();
    }
}
