/*
 * Shop entry for the auto-tap item, implementing the UIItemData interface that the item shop uses
 * to list, label and trigger items. RefreshData must run before the checks and text methods,
 * because it sets the cost from the system table and the current shopID and loads the free ticket
 * count. A use spends a ticket first, or otherwise spends the currency that matches the shopID. It
 * then locks input and closes the current layer. The effect starts only in SendEffectEvent, the
 * close callback, which also unlocks input. The StringBuilder passed to the text methods is
 * cleared and reused, so their returned strings must be copied before another call.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIItemAutoTapData : UIItemData
{
    #region field
    private double m_amountCurrency;
    private int m_exponentCurrency;

    /// <summary>
    /// Default cost, used until RefreshData replaces it for shopID 0 or 1.
    /// </summary>
    private int m_requireGems = 100;
    private int m_requireData = 25000;
    private int m_ticket;
    private int m_order;

    private AnalyticsItemType m_itemType = AnalyticsItemType.AutoTap;
    /// <summary>
    /// False from UseItem until SendEffectEvent runs. This blocks a second use while the layer is
    /// closing.
    /// </summary>
    private bool m_bButtonInteraction = true;
    #endregion

    #region property

    public double AmountCurrency
    {
        set
        {
            m_amountCurrency = value;
        }
        get
        {
            return m_amountCurrency;
        }
    }

    public int ExponentCurrency
    {
        set
        {
            m_exponentCurrency = value;
        }
        get
        {
            return m_exponentCurrency;
        }
    }

    public int RequireGems
    {
        get 
        {
            return m_requireGems;
        }
    }

    public int RequireData
    {
        get
        {
            return m_requireData;
        }
    }

    public AnalyticsItemType itemType
    {
        get
        {
            return m_itemType;
        }
    }

    public int TicketCount
    {
        get 
        {
            return m_ticket;
        }
    }

    #endregion

    public UIItemAutoTapData()
    {
        // Price table keys are the item type plus one, and the stored order is made 0-based.
        m_order = BlSingleton<ItemPriceTable>.Instance.Get(Market.Google, (int)m_itemType + 1).order - 1;
    }

    #region UIItemData

    /// <summary>
    /// Always reports true, and assignments are ignored.
    /// </summary>
    public bool IsEnable
    {
        get
        {
            return true;
        }

        set
        {
        }
    }

    public int order
    {
        get { return m_order; }
        set
        {
            m_order = value;
        }
    }

    public string ItemName(System.Text.StringBuilder strBuilder)
    {
        strBuilder.Length = 0;
        strBuilder.Append(BlSingleton<StringDataTable>.Instance.Get("itm024"));

        return strBuilder.ToString();
    }

    public string ItemExplain(System.Text.StringBuilder strBuilder)
    {
        strBuilder.Length = 0;
        strBuilder.AppendFormat(BlSingleton<StringDataTable>.Instance.Get("itm030"),
            BlSingleton<SystemDataTable>.Instance.Get(SystemDataTableRecord.Type.Item_AutoTapping_Value).value,
            BlSingleton<SystemDataTable>.Instance.Get(SystemDataTableRecord.Type.Item_AutoTapping_Duration).value);
        return strBuilder.ToString();
    }

    public string ItemButtonContextText(System.Text.StringBuilder strBuilder)
    {
        strBuilder.Length = 0;

        // Priority for the label: tickets first, then an effect already running (shown as "0"),
        // then the crystal or heart cost.
        if (m_ticket > 0)
        {
            strBuilder.Append(BlSingleton<StringDataTable>.Instance.Get("itm037") + " x " + m_ticket);
        } // 티켓
        else if(BlSingletonMonoBehaviourObject<HeroSkillEffectBoard>.Instance.Exists(HeroSkill.Type.Item_AutoTapping)) // 이미 사용중인 아이템.
        {
            strBuilder.Append("0");
        }
        else
        {
            strBuilder.Append(m_requireGems);
        }

        return strBuilder.ToString();
    }


    public void RefreshData()
    {
        SystemDataTableRecord itemRecord = BlSingleton<SystemDataTable>.Instance.Get(SystemDataTableRecord.Type.Item_AutoTapping_RequiredCrystal);
        // shopID 0 uses the table value directly. shopID 1 multiplies it by 250, so a value of 100
        // becomes 25000. Any other shopID keeps the previous cost.
        if (TZDataSaveManager.Instance.shopID == 0)
        {
            m_requireGems = (int)itemRecord.value;
        }
        else if( TZDataSaveManager.Instance.shopID == 1 )
        {
            m_requireGems = (int)itemRecord.value * 250;  // heart
        }

        // Ticket count is read again each refresh, so tickets granted elsewhere show up here.
        m_ticket = BlSingleton<GameSaveDataManager>.Instance.gnb_itemShop.freeTicket.GetTicketCount((int)m_itemType);
    }

    public bool CheckItemUseable()
    {
        bool result = true;

        // The item is usable unless one of these holds: the player can't pay and has no ticket,
        // the auto-tap effect is already active, or a previous use is still closing. shopID 0
        // checks crystals and shopID 1 checks resource.data. Any other shopID always returns true.
        if (TZDataSaveManager.Instance.shopID == 0)
        {
            if ((BlSingleton<GameSaveDataManager>.Instance.resource.crystal.Get() < m_requireGems && m_ticket == 0)
                || BlSingletonMonoBehaviourObject<HeroSkillEffectBoard>.Instance.Exists(HeroSkill.Type.Item_AutoTapping) || m_bButtonInteraction == false)
            {
                result = false;
            }
        }
        else if (TZDataSaveManager.Instance.shopID == 1)
        {
            if ((BlSingleton<GameSaveDataManager>.Instance.resource.data < m_requireGems && m_ticket == 0)
              || BlSingletonMonoBehaviourObject<HeroSkillEffectBoard>.Instance.Exists(HeroSkill.Type.Item_AutoTapping) || m_bButtonInteraction == false)
            {
                result = false;
            }
        }

        return result;
    }

    public bool CheckItemEnable()
    {
        return false;
    }

    /// <summary>
    /// Does not recheck CheckItemUseable itself, so callers are expected to gate on it first.
    /// </summary>
    public void UseItem()
    {
        // A ticket is consumed before any currency, so the player pays nothing while tickets
        // remain. The cached count is read again afterwards.
        if (m_ticket > 0)       // ticket 하나 씀.
        {
            BlSingleton<GameSaveDataManager>.Instance.gnb_itemShop.freeTicket.UsedTicket((int)m_itemType);
            m_ticket = BlSingleton<GameSaveDataManager>.Instance.gnb_itemShop.freeTicket.GetTicketCount((int)m_itemType);
        }
        else if(TZDataSaveManager.Instance.shopID == 0)
        {
            BlSingleton<GameSaveDataManager>.Instance.resource.crystal.Use(m_requireGems);

            BlSingleton<StatisticsDataManager>.Instance.itemStatistics.SetUsedCrystal(m_requireGems);
        }
        else if (TZDataSaveManager.Instance.shopID == 1)
        {
            // Adding a negative amount is how hearts are spent here.
            TZDataSaveManager.Instance.Add(-m_requireGems);  // heart
        }

        m_bButtonInteraction = false;
        // The GNB buttons are also locked during the close animation, and they are unlocked again
        // in SendEffectEvent.
        BlSingleton<UILayerController>.Instance.GNBController.IsButtonInteract = false;

        // The effect is activated only after the layer finishes closing, through this callback.
        BlSingleton<UILayerController>.Instance.CurrentLayer.Close(SendEffectEvent);

        BlSingleton<UILayerController>.Instance.GNBController.ChangeToGNBButtonImage(UILayerController.GNBLayer.ItemShop);
    }

    private void SendEffectEvent()
    {
        m_bButtonInteraction = true;
        BlSingleton<UILayerController>.Instance.GNBController.IsButtonInteract = true;

        BlSingleton<ItemManager>.Instance.Activate(HeroSkill.Type.Item_AutoTapping);
    }

    // image control
    public void SetItemIconImage(Image iconImage, UIImageList iconList)
    {
        // Icon list is indexed by the AnalyticsItemType value.
        iconImage.sprite = iconList.Images[(int)m_itemType];
    }

    public void RefreshButtonText(System.Text.StringBuilder strBuilder, UIDoubleTextButton button)
    {
        button.ButtonText.text = LanguageFontSizeDataTable.SetFontSize(FontSizeType.Small_A, ItemButtonContextText(strBuilder));
        button.SecondText.text = LanguageFontSizeDataTable.SetFontSize(FontSizeType.Mid_B, BlSingleton<StringDataTable>.Instance.Get("itm003"));
    }

    public void RefreshButtonState(UIImageList currencyIconImage, UIDoubleTextButton button, Vector2 buttonTextPosition, Vector2 buttonTitlePosition)
    {
        // The Vector2 is a copy, so these changes only affect the positions applied below, not the
        // caller's value. With tickets the text is centered and placed 3 units lower at -12.
        buttonTextPosition.y = -9;
        if (m_ticket > 0)
        {
            // Alpha 0 hides the currency icon when a ticket will be used instead of currency.
            currencyIconImage.SetImageWithAlpha(0, 0);
            button.ButtonText.alignment = TextAnchor.MiddleCenter;
            buttonTextPosition.y = -12;
        }
        else
        {
            currencyIconImage.SetImageWithAlpha(0, 1f);
            button.ButtonText.alignment = TextAnchor.MiddleRight;
        }

        button.buttonTextTM.localPosition = buttonTextPosition;
        button.secondTextTM.localPosition = buttonTitlePosition;
    }

    public void CheckButtonState(UIDoubleTextButton button)
    {
        // The button image index combines two flags. 0 is usable without ticket, 1 is unusable
        // without ticket, 2 is usable with ticket, and 3 is unusable with ticket.
        int imageIndex = 0;
        if (CheckItemUseable())
        {
            button.SetButtonInteractable(true, false);
        }
        else
        {
            button.SetButtonInteractable(false, false);
            imageIndex++;
        }
        if (m_ticket > 0)
        {
            imageIndex += 2;
        }
        button.ImageList.SetImage(imageIndex);
    }

    public void OnApplicationPause(bool pauseState)
    {

    }

    #endregion
}
