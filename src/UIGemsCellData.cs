/*
 * Drives one purchasable gem cell in the shop: it fills in the icon, name, description, price and
 * tags from a UIGemsData, and runs the in-app purchase when its button is pressed. SetItemType
 * must be called after Awake, because Awake caches the child Image and Text references that every
 * refresh method writes to. A purchase flows from OnBuyButtonClick through IAPHelper to
 * handleIAPEvent. That handler applies the reward to the shared GameSaveDataManager state and
 * saves it. Whether the starter pack has been bought is kept in PlayerPrefs, so the disabled state
 * of the button survives restarts.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UIGemsCellData : MonoBehaviour
{
    #region field
    /// <summary>
    /// Found by position among the child Images in Awake, not assigned in the inspector.
    /// </summary>
    private Image           m_cellIcon;
    public Image            m_cellSaleTag;
    public UIImageList      m_cellInfoTag;
    public UIStrikeLine     m_strikeLine;
    private Text            m_cellNameText;
    private Text            m_cellExplainText;
    public UIDoubleTextButton       m_cellButton;
    /// <summary>
    /// Sprite list indexed by the integer value of CrystalType; it is supplied by SetItemType.
    /// </summary>
    private UIImageList     m_itemImageList;
    private UIGemsData      m_gemsData;

    #endregion 
    
    #region method

    // monobehaviour cycle method

    private void Awake()
    {
        // GetComponentsInChildren also returns an Image on this object itself, and the order
        // follows the hierarchy. Reordering or adding Images above the icon changes which one
        // index 2 picks.
        Image[] images = GetComponentsInChildren<Image>();
        m_cellIcon = images[2];

        // The first two Texts in hierarchy order are taken as the name and the explanation. Text
        // inside the child buttons must come after them.
        Text[] texts = GetComponentsInChildren<Text>();
        m_cellNameText = texts[0];
        m_cellExplainText = texts[1];

        // Slots 1 and 2 of the info tag list are swapped for language-specific sprites. If a
        // sprite is not found, the sprite already in that slot stays.
        string language = LocalizeImage.GetCurLanguage();
        string tagPopular = "Scene/LocalizeImg/tag_popular_" + LocalizeImage.LanguageMap[language];
        string tagBestValue = "Scene/LocalizeImg/tag_bestvalue_" + LocalizeImage.LanguageMap[language];
        Sprite spritePopular = Resources.Load<Sprite>(tagPopular);
        if (spritePopular != null)
        {
            m_cellInfoTag.Images[1] = spritePopular;
        }
        Sprite spriteBestValue = Resources.Load<Sprite>(tagBestValue);
        if (spriteBestValue != null)
        {
            m_cellInfoTag.Images[2] = spriteBestValue;
        }
    }

    private void Start()
    {
        // Button label is set in Start rather than Awake so the button component has finished its
        // own setup before its SecondText is written.
        m_cellButton.SecondText.text = LanguageFontSizeDataTable.SetFontSize(FontSizeType.Mid_B, BlSingleton<StringDataTable>.Instance.Get("itm003"));
    }

    #endregion

    #region Initialize

    /// <summary>
    /// m_gemsData must be stored before the Refresh calls, since each of them reads it. Calling
    /// this again with other data fully re-renders the cell.
    /// </summary>
    public void SetItemType(UIImageList iconImage, UIGemsData gemsData)
    {
        m_itemImageList = iconImage;
        m_gemsData = gemsData;

        RefreshGemPriceText();
        RefreshCellNameText();
        RefreshCellExplainText();


        m_cellIcon.sprite = m_itemImageList.Images[(int)gemsData.crystalType];

        CheckCellTag();

        // A starter pack already marked as bought in PlayerPrefs shows the inactive button image
        // and has its button disabled. Every other cell is explicitly re-enabled, so a reused cell
        // doesn't keep a stale disabled state.
        if (m_gemsData.crystalType == CrystalType.Crystal_3 && PlayerPrefs.GetInt("StarterPackBought") == 1)
        {
            m_cellButton.SetButtonImage(false);
            m_cellButton.UIButton.enabled = false;
        }
        else
        {
            m_cellButton.SetButtonImage(true);
            m_cellButton.UIButton.enabled = true;
        }
    }

    #endregion

    #region UI control

    public void OnBuyButtonClick()
    {
        if (BlSingleton<TutorialExtensionGuideEtc>.Instance.UserActionValid(TutorialSubStepUserAction.Type.Etc) == false)
            return;

        // Cells with order 7 do nothing while the hasPayForRemoveAd flag is set. No sound plays
        // and no purchase starts.
        if (BlSingleton<GameSaveDataManager>.Instance.systemInfo.hasPayForRemoveAd == true && m_gemsData.order == 7) return;

        BlSoundManager.Instance.Play(BlAudioSource.Type.Effect, "UI_button_touch(-3d).wav");



        // The loading layer stays up until handleIAPEvent hides it. That handler must therefore be
        // reached for every outcome of the purchase call.
        BlSingleton<UILayerController>.Instance.ShowLoadingLayer();

        IAPHelper.Instance.purchaseItem(m_gemsData.GemDataRecord.id, handleIAPEvent);
    }

    private void handleIAPEvent(object sender, IAPHelper.IAPEventArgs arg)
    {
        // Hidden before the result is checked, so failed or cancelled purchases also clear the
        // loading layer.
        BlSingleton<UILayerController>.Instance.HideLoadingLayer();

        Debug.Log(string.Format("result {0}, {1}, {2}", arg.result.ToString(), arg.eventCode.ToString(), arg.eventMsg));

        if (arg.result == true && arg.eventCode == IAPHelper.IAPEventArgs.IAPEventCode.IAP_SUCCESS)
        {
            if (m_gemsData.crystalType == CrystalType.Crystal_month)    // 월간 카드
            {

                // The fly effect with a fixed amount of 30 plays only when hasDailyDiamond is
                // false. The added days are credited in either case.
                if (BlSingleton<GameSaveDataManager>.Instance.systemInfo.hasDailyDiamond == false)
                {
                    (BlSingleton<UILayerController>.Instance.LayerArray[(int)UILayerController.GNBLayer.ItemShop] as UIItemShopLayer).PlayCrystalFlyEffect(30);
                }

                BlSingleton<GameSaveDataManager>.Instance.systemInfo.leftDiamondDays += 29;       // 네이버 앱스토어 예약 구매 문제 때문에 29일을 기준으로 

                BlSingleton<GameSaveDataManager>.Instance.FileSave();
            }
            else if (m_gemsData.crystalType == CrystalType.Crystal_removead)       // 광고 제거
            {
                BlSingleton<GameSaveDataManager>.Instance.systemInfo.hasPayForRemoveAd = true;
                BlSingleton<GameSaveDataManager>.Instance.FileSave();

                // Looked up by full scene path on every purchase. If that object is missing, Find
                // returns null and the SetActive call throws.
                GameObject removeAdButton = GameObject.Find("Canvas/InfoSideController/RemoveAD");
                removeAdButton.SetActive(false);
            }
            else
            {
                (BlSingleton<UILayerController>.Instance.LayerArray[(int)UILayerController.GNBLayer.ItemShop] as UIItemShopLayer).PlayCrystalFlyEffect(m_gemsData.GettingGem);

                // Bought state is recorded in PlayerPrefs and the button is disabled at once,
                // matching what SetItemType does on later loads.
                if (m_gemsData.crystalType == CrystalType.Crystal_3)         // 스타터 팩
                {
                    PlayerPrefs.SetInt("StarterPackBought", 1);
                    m_cellButton.SetButtonImage(false);
                    m_cellButton.UIButton.enabled = false;
                }
            }

            // Runs for every successful purchase type. The float price is truncated when cast, so
            // 4.99 adds 4 to totalCost.
            BlSingleton<GameSaveDataManager>.Instance.systemInfo.totalCost += (int)m_gemsData.Price;
            BlSingleton<GameSaveDataManager>.Instance.FileSave();
        }
    }

    #endregion

    #region private

    /// <summary>
    /// tagIdentifier values 0 and 1 hide the info tag. Any higher value n shows image n-1, so 2
    /// shows slot 1 and 3 shows slot 2, the two slots Awake may have localized.
    /// </summary>
    private void CheckCellTag()
    {
        PriceDataTableRecord priceRecord = m_gemsData.GemDataRecord;
        m_cellSaleTag.gameObject.SetActive(priceRecord.eventValid);

        int cellTag = priceRecord.tagIdentifier;
        if (cellTag == 0 || cellTag == 1)
        {
            m_cellInfoTag.gameObject.SetActive(false);
            return;
        }

        m_cellInfoTag.gameObject.SetActive(true);
        m_cellInfoTag.SetImage(cellTag - 1);
    }


    private void RefreshCellNameText()
    {
        // The value read here is always overwritten by one of the two branches below.
        float length = m_strikeLine.length;

        string textBefore;

        if (m_gemsData.GemDataRecord.eventValid == true)
        {
            // The plain base amount is written to the Text first so that preferredWidth measures
            // only that part. The strike line then covers just the old amount and not the bonus
            // appended after it.
            textBefore = m_gemsData.GemDataRecord.crystalAmountFinal.ToString();

            m_cellNameText.text = textBefore;

            length = m_cellNameText.preferredWidth;

            // The appended figure is base plus event bonus. For example, 100 base and 20 bonus
            // shows "100" struck through, followed by a colored "120" and the suffix string.
            int val = m_gemsData.GemDataRecord.eventCrystalBonusAmount + m_gemsData.GemDataRecord.crystalAmountFinal;
            textBefore += string.Format(" <color=#FF6503FF>{0:0} {1}</color>", val, BlSingleton<StringDataTable>.Instance.Get("itm012"));
        }
        else
        {
            textBefore = m_gemsData.GemName;
            // A length of zero collapses the strike line when there is no event.
            length = 0.0f;
        }

        m_cellNameText.text = LanguageFontSizeDataTable.SetFontSize(FontSizeType.Mid_B, textBefore);
        m_strikeLine.length = length;
    }

    private void RefreshCellExplainText()
    {
        string context;

        // During an event, the base bonus rate and the event rate are placed side by side inside
        // the itm014 format string. A second line follows, looked up as "iapItem" plus the crystal
        // type value plus one, so type 2 reads "iapItem3".
        if (m_gemsData.GemDataRecord.eventValid == true)
        {
            // 최종 아이템명 + 최종 설명 문장
            string itemExplainBefore = string.Format("{0} <color=#FF6503FF>+ {1}</color>", m_gemsData.GemDataRecord.crystalBonusRate, m_gemsData.GemDataRecord.eventRate);
            itemExplainBefore = string.Format(BlSingleton<StringDataTable>.Instance.Get("itm014"), itemExplainBefore);
            context = string.Format("{0}\n{1}", itemExplainBefore, BlSingleton<StringDataTable>.Instance.Get("iapItem" + ((int)m_gemsData.crystalType + 1).ToString()));
        }
        else
        {
            context = m_gemsData.GemExplain;
        }

        m_cellExplainText.text = LanguageFontSizeDataTable.SetFontSize(FontSizeType.Small_B, context);
    }

    private void RefreshGemPriceText()
    {
        string priceText = m_gemsData.PriceWithMarketCode;
        // Anything before the first "$" is removed. "US$0.99" becomes "$0.99", while a string that
        // starts with "$" or has no "$" (index 0 or -1) is left as it is.
        int findIndex = priceText.IndexOf("$");
        if (findIndex > 0)
        {
            priceText = priceText.Remove(0, findIndex);
        }
        m_cellButton.ButtonText.text = LanguageFontSizeDataTable.SetFontSize(FontSizeType.Small_A, priceText);
    }

    #endregion
}
