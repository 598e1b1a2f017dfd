/*
 * Side-panel button for removing ads. CreateUIRemoveAD registers it with InfoSideController only
 * while the remove-ad purchase flag is false. A click opens the gem market through the GMB
 * controller.
 */
using UnityEngine;
using DG.Tweening;

public class UISideInfoRemoveAd : MonoBehaviour {

    private RectTransform m_rectTransform;
    private BlTable m_table;
    private GMBController GMB;
    public GameObject UIItemShopGO;

    private void Awake() {
        GMB = GameObject.Find("Canvas/GMB").GetComponent<GMBController>();
    }

    public void CreateUIRemoveAD() {
        if ( BlSingleton<GameSaveDataManager>.Instance.systemInfo.hasPayForRemoveAd == false ) {
            // Add to InfoSideController
            BlSingleton<InfoSideController>.Instance.Add( gameObject );
        }

        m_rectTransform = GetComponent<RectTransform>();
        // The scale is applied whether or not the item was registered.
        m_rectTransform.localScale = new Vector3( 0.6f, 0.6f );
    }

    public void OnClick() {
        // Show the Gem Market
        GMB.OnGemMarketClicked();
        
        // Cache BlTable
        m_table = UIItemShopGO.GetComponentInChildren<BlTable>();
        // Set ForceOffsetPosition to 10
        m_table.SetForceOffsetPosition(10);
    }
}
