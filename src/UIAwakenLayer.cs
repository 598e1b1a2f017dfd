/*
 * Runs the implant menu's awaken screen. It computes the biochip reward for awakening at the
 * current tier, shows how that reward breaks down, previews the reward for the next tier range,
 * and carries out either a normal awakening or a super awakening paid in crystals. OnStart and
 * Enable both call GetData before any refresh, because the text methods only read the fields
 * GetData fills; GetNextData must likewise run before RefreshNextStageBiochipText. An awakening
 * halts scene and GNB updates, reinitializes both save managers, recomputes and credits the
 * reward, applies the warp item presets, saves, reloads the managers that depend on the save, and
 * then hides this layer and plays the awaken sequence.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIAwakenLayer : UILayer
{
    [SerializeField] Text m_explainText;
    [SerializeField] Text m_noteText;

    [SerializeField] UIDoubleText m_heroBonusText;
    [SerializeField] UIDoubleText m_stageBonusText;
    [SerializeField] UIDoubleText m_implantBonusText;
    [SerializeField] UIDoubleText m_totalBonusText;

    [SerializeField] UIStrikeLine m_eventStrikeLine;

    [SerializeField] UIDoubleTextButton m_superAwakenButton;
    [SerializeField] UIDoubleTextButton m_normalAwakenButton;

    [SerializeField] Text m_nextStageBiochipText;

    [SerializeField] Text m_crystalText;

    /// <summary>
    /// Reward record for the current tier. The fields below hold its breakdown: m_originalBiochip
    /// is the sum of the three bonuses, and m_totalBiochip is that sum after the
    /// BonusBiochipMultiply table factor.
    /// </summary>
    private HeroDataTableImplantChipRecord m_biochipRecord;
    private int m_totalHeroBiochip;
    private int m_totalImplantBonusBiochip;
    private int m_totalStageBonusBiochip;
    private int m_originalBiochip;
    private int m_totalBiochip;

    private HeroDataTableImplantChipRecord m_nextBiochipRecord;
    private int m_nextStageBiochip;

    /// <summary>
    /// Set at the end of OnStart. Until then Enable does nothing, so it cannot refresh ahead of the
    /// first full setup.
    /// </summary>
    private bool m_bInitialize = false;
    /// <summary>
    /// Crystal cost of a super awakening. The value 300 holds only until GetData reads
    /// SuperAwakenRequireCrystal from the system table.
    /// </summary>
    private int m_superAwakenCrystal = 300;
    private int m_superAwakenBiochip;

    #region Implements Abstract Function
    public override UILayerController.GNBLayer GNBType()
    {
        return UILayerController.GNBLayer.Implant;
    }

    protected override SceneAnimation OpenAnimation()
    {
        return SceneAnimation.ScaleUp;
    }

    protected override SceneAnimation CloseAnimation()
    {
        return SceneAnimation.ScaleDown;
    }

    protected override bool IsResizingLayer()
    {
        return true;
    }
    #endregion

    protected override void OnAwake()
    {
        // Registers the close handler, so a Closed event hides this layer's object.
        m_callBack += new EventLayerCallback( AwakenCallBack );
    }

    protected override void OnStart()
    {
        // The first open refreshes every text, including the explanation and note texts, which
        // Enable does not touch.
        GetData();

        RefreshAllText();

        GetNextData();
        RefreshNextStageBiochipText();

        m_bInitialize = true;
    }

    //환생 버튼 체크
    public void OnSuperAwakenClicked()
    {
        // If the player has fewer crystals than the current cost, the click is ignored;
        // ProcessAwaken itself does no crystal check.
        if(BlSingleton<GameSaveDataManager>.Instance.resource.crystal.Get() < m_superAwakenCrystal )
            return;

        ProcessAwaken(true);

    }
    public void OnAwakenClicked()
    {
        ProcessAwaken(false);
    }

    //환생 버튼 (일반환생, 고급환생) 클릭시 호출
    private void ProcessAwaken( bool superAwaken )
    {
        // Achievements depend on the awaken count read before this awakening is recorded: a count
        // of 0 unlocks the first-awaken achievement and a count of 9 unlocks the ten-awakenings
        // one.
        if(BlSingleton<StatisticsDataManager>.Instance.implantStatistics.totalAwakenCount < 1)
        {
            BlSingleton<TZGameCenterManager>.Instance.SetAchievementData("ACHIEVEMENT_ID_FIRST_AWAKEN", 100);
        }
        else if(BlSingleton<StatisticsDataManager>.Instance.implantStatistics.totalAwakenCount == 9)
        {
            BlSingleton<TZGameCenterManager>.Instance.SetAchievementData("ACHIEVEMENT_ID_AWAKEN_TEN_TIMES", 100);
        }

        // Order matters here: updates are halted before both save managers are reinitialized, and
        // PostAwakenEvent then works on the reinitialized data.
        PreAwakenEvent(superAwaken);

        BlSingleton<GameSaveDataManager>.Instance.AwakenFileInitialize();
        BlSingleton<StatisticsDataManager>.Instance.AwakenFileInitialize();

        PostAwakenEvent(superAwaken);
    }

    private void PreAwakenEvent( bool superAwaken )
    {
        // Scene and GNB updates are switched off here, and nothing in this class switches them
        // back on.
        TZSceneHelper.Scene().stopUpdate = true;

        if (BlSingleton<UILayerController>.Instance.GNBController != null)
        {
            BlSingleton<UILayerController>.Instance.GNBController.EnableGNBUpdate = false;
        }

        BlSingleton<OfflineController>.Instance.RemoveUIOfflineEnzyme();
    }

    private void PostAwakenEvent( bool superAwaken )
    {
        TZSceneHelper.Scene().AwakenWillBeOccured();

        // Recomputes the reward fields from the save data as it stands after the reinitialization;
        // these recomputed values are what gets credited below.
        GetData();

        if (superAwaken)
        {
            // A super awakening replaces the normal total with the multiplied total, then pays the
            // crystal cost and records the spend in the statistics.
            m_totalBiochip = m_superAwakenBiochip;

            BlSingleton<GameSaveDataManager>.Instance.resource.crystal.Use(m_superAwakenCrystal);

            BlSingleton<StatisticsDataManager>.Instance.itemStatistics.SetUsedCrystal(m_superAwakenCrystal);
        }

        BlSingleton<GameSaveDataManager>.Instance.gnb_implant.bioChip += m_totalBiochip;
        // Clearing the penalty flag lets the next GetData compute a real reward instead of zeros.
        BlSingleton<GameSaveDataManager>.Instance.systemInfo.abusePunish = false;

        BlSingleton<StatisticsDataManager>.Instance.implantStatistics.SetAcquiredBiochip(m_totalBiochip);
        BlSingleton<StatisticsDataManager>.Instance.implantStatistics.SetAwakenCount(1);

        // The warp presets are written before FileSave so they persist, and before the managers
        // reload from the save.
        PostAwakenItemEffect();

        // Both files are saved before ReLoadAllData and the factory and item reinitialization,
        // which all read the save data.
        BlSingleton<GameSaveDataManager>.Instance.FileSave();
        BlSingleton<StatisticsDataManager>.Instance.FileSave();

        BlSingleton<GNBDataManager>.Instance.ReLoadAllData();
        BlSingleton<UIMineFactoryManager>.Instance.Initialize();

        BlSingleton<UINotificationManager>.Instance.ResetAllObject();
        BlSingleton<ItemManager>.Instance.ActivateItemEffectFromSaveData();

        // Hidden first: the implant layer would record it open and show the spent reward again.
        m_rectTransform.gameObject.SetActive( false );
        BlSingleton<UILayerController>.Instance.SetCurrentlayer(UILayerController.GNBLayer.None, null);

        //연출 재생
        TZSceneHelper.Scene().PlayAwaken();

        //환생 시점 색인 -04dB
        BlSoundManager.Instance.Play(BlAudioSource.Type.Effect, "UI_implant_awaken(-4d).wav",
                                       1, false, 1.0f);
    }

    //환생시 차원이동장치로 인한 초기 설정
    private void PostAwakenItemEffect()
    {
        // A warp tier of 0 or less means no warp, so stage and hero progress stay as the
        // reinitialization left them.
        int newWarpTier = UIItemAwakenWarpData.getCurrentAwakenWarpValue();

        if (newWarpTier > 0)
        {
            BlSingleton<GameSaveDataManager>.Instance.stage.currentTier = newWarpTier;
            BlSingleton<GameSaveDataManager>.Instance.stage.currentWave = 1;

            // Slot 0 is not a hero and stays 0. Slots 1 to 5 take their warp weapon level from the
            // system table, and only heroes with level 1 or more are opened, so a table value of 0
            // leaves that hero untouched.
            int[] heroLevels = new int[6];

            heroLevels[0] = 0;
            heroLevels[1] = (int)BlSingleton<SystemDataTable>.Instance.Get(SystemDataTableRecord.Type.Item_AwakenWarpJasonLv).value;
            heroLevels[2] = (int)BlSingleton<SystemDataTable>.Instance.Get(SystemDataTableRecord.Type.Item_AwakenWarpAmyLv).value;
            heroLevels[3] = (int)BlSingleton<SystemDataTable>.Instance.Get(SystemDataTableRecord.Type.Item_AwakenWarpKurtLv).value;
            heroLevels[4] = (int)BlSingleton<SystemDataTable>.Instance.Get(SystemDataTableRecord.Type.Item_AwakenWarpEdLv).value;
            heroLevels[5] = (int)BlSingleton<SystemDataTable>.Instance.Get(SystemDataTableRecord.Type.Item_AwakenWarpLarryLv).value;

            for(int i = 1; i< 6; i++)
            {
                if(heroLevels[i] >= 1)
                {
                    BlSingleton<GameSaveDataManager>.Instance.gnb_heroes.gnb_heroes_opened[i] = true;
                    BlSingleton<GameSaveDataManager>.Instance.gnb_heroes.gnb_heroes_weaponLevel[i] = heroLevels[i];
                }
            }

            BlSingleton<GameSaveDataManager>.Instance.gnb_factory.gnb_factory_goldLevel = (int)BlSingleton<SystemDataTable>.Instance.Get(SystemDataTableRecord.Type.Item_AwakenWarpMineLv).value;

            double startAmount = BlSingleton<SystemDataTable>.Instance.Get(SystemDataTableRecord.Type.Item_AwakenWarpStartEnzymeAmount).value;
            int startExponent = (int)BlSingleton<SystemDataTable>.Instance.Get(SystemDataTableRecord.Type.Item_AwakenWarpStartEnzymeExponent).value;
            // The table stores starting amounts as a mantissa and an exponent, and CurrencyHelper
            // expands them into a total.
            BlSingleton<GameSaveDataManager>.Instance.resource.enzyme = CurrencyHelper.GetExponentialCurrencyToTotal(startAmount, startExponent);

            startAmount = BlSingleton<SystemDataTable>.Instance.Get(SystemDataTableRecord.Type.Item_AwakenWarpStartGoldAmount).value;
            startExponent = (int)BlSingleton<SystemDataTable>.Instance.Get(SystemDataTableRecord.Type.Item_AwakenWarpStartGoldExponent).value;
            double startGoldTotal = CurrencyHelper.GetExponentialCurrencyToTotal(startAmount, startExponent);

            // Starting gold is capped at the mine's maximum gold.
            if(Bl_CALTETIA.BlSingletonNoneObject<UIMineManager>.Instance.maxGoldNum <= startGoldTotal)
            {
                startGoldTotal = Bl_CALTETIA.BlSingletonNoneObject<UIMineManager>.Instance.maxGoldNum;
            }

            BlSingleton<GameSaveDataManager>.Instance.resource.gold = startGoldTotal;
        }
    }

    /// <summary>
    /// Only Closed is handled, by hiding the layer's object; all other events are ignored.
    /// </summary>
    protected void AwakenCallBack( UILayer layer, EventLayer eventLayer )
    {
        switch( eventLayer )
        {
            case EventLayer.Closed:
            {
                m_rectTransform.gameObject.SetActive( false );
            }
            break;

            default:
            break;
        }
    }

    /// <summary>
    /// Reopening refreshes the computed values and their texts, but not the explanation and note
    /// texts, which OnStart sets once.
    /// </summary>
    protected override void Enable()
    {
        if( m_bInitialize == false )
            return;

        GetData();

        RefreshHeroBonusText();
        RefreshStageBonusText();
        RefreshTotalBiochipText();

        RefreshImplantAdditionalBonusBiochipText();

        RefreshButtonText();

        GetNextData();
        RefreshNextStageBiochipText();

        RefreshCrystalText();
    }

    //환생 보상에 필요한 정보 가져오기
    void GetData()
    {
        // Below the minimum awaken tier nothing is recomputed, so every field keeps its previous
        // value, which is zero on the first open.
        if ( CheckMinimumAwakenTier() == false )
        {
            return;
        }

        m_biochipRecord = BlSingleton<HeroDataTableImplantChip>.Instance.Get((int)BlSingleton<GameSaveDataManager>.Instance.stage.currentTier);

       
        // While the penalty flag is set, the whole reward is zero, and the super awaken cost and
        // button state are not updated.
        if (BlSingleton<GameSaveDataManager>.Instance.systemInfo.abusePunish == true)
        {
            m_totalHeroBiochip = 0;
            m_totalImplantBonusBiochip = 0;
            m_totalStageBonusBiochip = 0;

            m_originalBiochip = 0;
            m_totalBiochip = 0;
        }
        else
        {
            // If this tier has no record, the fields keep their previous values.
            if (m_biochipRecord == null)
            {
                return;
            }

            int heroes = 0;
            double totalLevel = 0;
            // Index 0 is skipped. Each opened hero adds its weapon level divided by 20 using
            // integer division, so weapon levels 45 and 100 add 2 and 5.
            for (int i = 1; i < BlSingleton<GameSaveDataManager>.Instance.gnb_heroes.gnb_heroes_weaponLevel.Length; ++i)
            {
                if (BlSingleton<GameSaveDataManager>.Instance.gnb_heroes.gnb_heroes_opened[i] == true)
                {
                    totalLevel += (int)BlSingleton<GameSaveDataManager>.Instance.gnb_heroes.gnb_heroes_weaponLevel[i] / 20;
                    ++heroes;
                }
            }
            // Worked example with those two heroes, a coefficient of 3 and a basic amount of 10:
            // the hero bonus is 7 * 3 / 3 = 7, and the stage bonus is 2 * 3 + 10 = 16.
            totalLevel = totalLevel * m_biochipRecord.evolutionBonusCoefficient / 3;

            m_totalHeroBiochip = (int)totalLevel;

            // From here on, heroes holds the stage bonus: the opened hero count times the
            // coefficient, plus the basic chip amount.
            heroes *= m_biochipRecord.evolutionBonusCoefficient;

            heroes += m_biochipRecord.basicChipAmount;

            double bonusItemValue = BlSingleton<GameSaveDataManager>.Instance.gnb_implant.Value(GNBDataTableImplant.Category.ImplantAcquireAmount);
            // The implant bonus scales the hero bonus plus the stage bonus by the
            // ImplantAcquireAmount value; with a value of 0.5, (7 + 16) * 0.5 = 11.5, which
            // truncates to 11.
            m_totalImplantBonusBiochip = (int)((m_totalHeroBiochip + heroes) * (bonusItemValue));

            m_totalStageBonusBiochip = heroes;

            m_originalBiochip = m_totalStageBonusBiochip + m_totalHeroBiochip + m_totalImplantBonusBiochip;

            // Continuing the example: the original total is 16 + 7 + 11 = 34. A
            // BonusBiochipMultiply of 2 makes the total 68, and a super multiplier of 3 makes the
            // super reward 204.
            m_totalBiochip = (int)(m_originalBiochip * BlSingleton<SystemDataTable>.Instance.Get(SystemDataTableRecord.Type.BonusBiochipMultiply).value);

            m_superAwakenCrystal = (int)BlSingleton<SystemDataTable>.Instance.Get(SystemDataTableRecord.Type.SuperAwakenRequireCrystal).value;

            m_superAwakenBiochip = (int)(m_totalBiochip * BlSingleton<SystemDataTable>.Instance.Get(SystemDataTableRecord.Type.SuperAwakenMultiplier).value );

            // The super button is enabled only when the crystals on hand cover the cost just read
            // from the table.
            if( BlSingleton<GameSaveDataManager>.Instance.resource.crystal.Get() < m_superAwakenCrystal )
            {
                m_superAwakenButton.SetButtonInteractable( false, true );
            }
            else
            {
                m_superAwakenButton.SetButtonInteractable( true, true );   
            }
        }
    }

    void GetNextData()
    {
        if ( CheckMinimumAwakenTier() == false )
        {
            return;
        }

        // GetNext looks up the record after the current tier. Past the last range it returns null,
        // which RefreshNextStageBiochipText checks for.
        m_nextBiochipRecord = BlSingleton<HeroDataTableImplantChip>.Instance.GetNext( (int)BlSingleton<GameSaveDataManager>.Instance.stage.currentTier );

        if (BlSingleton<GameSaveDataManager>.Instance.systemInfo.abusePunish == true)
        {
            m_nextStageBiochip = 0;
        }
        else
        {
            if (m_nextBiochipRecord == null)
            {
                return;
            }

            // Uses the same formula as GetData but with the next record's coefficient and basic
            // amount, and keeps only the final total rather than the breakdown.
            int heroes = 0;
            double totalLevel = 0;
            for (int i = 1; i < BlSingleton<GameSaveDataManager>.Instance.gnb_heroes.gnb_heroes_weaponLevel.Length; ++i)
            {
                if (BlSingleton<GameSaveDataManager>.Instance.gnb_heroes.gnb_heroes_opened[i] == true)
                {
                    totalLevel += (int)BlSingleton<GameSaveDataManager>.Instance.gnb_heroes.gnb_heroes_weaponLevel[i] / 20;
                    ++heroes;
                }
            }
            totalLevel = totalLevel * m_nextBiochipRecord.evolutionBonusCoefficient / 3;

            heroes *= m_nextBiochipRecord.evolutionBonusCoefficient;

            heroes += m_nextBiochipRecord.basicChipAmount;

            double bonusItemValue = BlSingleton<GameSaveDataManager>.Instance.gnb_implant.Value(GNBDataTableImplant.Category.ImplantAcquireAmount);
            int implantBoost = (int)((heroes + (int)totalLevel) * (bonusItemValue));
            m_nextStageBiochip = heroes + (int)totalLevel + implantBoost;

            m_nextStageBiochip = (int)(m_nextStageBiochip * BlSingleton<SystemDataTable>.Instance.Get(SystemDataTableRecord.Type.BonusBiochipMultiply).value);
        }
    }

    bool CheckMinimumAwakenTier()
    {
        bool enough = true;

        // Compares the tier, cast to int, with the implant data's minimum tier identifier for
        // opening awakening.
        if ((int)BlSingleton<GameSaveDataManager>.Instance.stage.currentTier < BlSingleton<GameSaveDataManager>.Instance.gnb_implant.GNB_Awaken_MinimumTierIdentifierToOpen())
        {
            enough = false;
        }

        return enough;
    }

    void RefreshAllText()
    {
        RefreshExplainText();
        RefreshNoteText();
        RefreshHeroBonusText();
        RefreshStageBonusText();
        RefreshTotalBiochipText();
        RefreshImplantAdditionalBonusBiochipText();
        RefreshButtonText();
        RefreshCrystalText();
    }

    void RefreshExplainText()
    {
        m_explainText.text = LanguageFontSizeDataTable.SetFontSize(FontSizeType.Small_A, BlSingleton<StringDataTable>.Instance.Get("imp052"));
    }

    void RefreshNoteText()
    {
        if (BlSingleton<GameSaveDataManager>.Instance.systemInfo.abusePunish == false)
        {
            m_noteText.text = LanguageFontSizeDataTable.SetFontSize(FontSizeType.Small_B, BlSingleton<StringDataTable>.Instance.Get("imp053") );
        }
        else
        {
            m_noteText.text = LanguageFontSizeDataTable.SetFontSize(FontSizeType.Small_B, BlSingleton<StringDataTable>.Instance.Get("abp004"));
        }
    }

    void RefreshHeroBonusText()
    {
        m_heroBonusText.UISecondText.text = LanguageFontSizeDataTable.SetFontSize(FontSizeType.Mid_B, BlSingleton<StringDataTable>.Instance.Get("imp054"));

        // m_strBuilder is shared by all the refresh methods, so its length is reset before each
        // use.
        m_strBuilder.Length = 0;
        m_strBuilder.Append(m_totalHeroBiochip);

        LanguageFontSizeDataTable.SetFontSize(FontSizeType.Mid_B, m_strBuilder);
        m_heroBonusText.UIText.text = m_strBuilder.ToString();
    }

    void RefreshStageBonusText()
    {
        m_stageBonusText.UISecondText.text = LanguageFontSizeDataTable.SetFontSize(FontSizeType.Mid_B, BlSingleton<StringDataTable>.Instance.Get("imp055"));

        m_strBuilder.Length = 0;
        m_strBuilder.Append(m_totalStageBonusBiochip);

        LanguageFontSizeDataTable.SetFontSize(FontSizeType.Mid_B, m_strBuilder);
        m_stageBonusText.UIText.text = m_strBuilder.ToString();
    }

    void RefreshImplantAdditionalBonusBiochipText()
    {
        m_implantBonusText.UISecondText.text = LanguageFontSizeDataTable.SetFontSize(FontSizeType.Mid_B, BlSingleton<StringDataTable>.Instance.Get("imp056"));

        m_strBuilder.Length = 0;
        m_strBuilder.Append(m_totalImplantBonusBiochip);

        LanguageFontSizeDataTable.SetFontSize(FontSizeType.Mid_B, m_strBuilder);
        m_implantBonusText.UIText.text = m_strBuilder.ToString();
    }

    void RefreshTotalBiochipText()
    {
        m_totalBonusText.UISecondText.text = LanguageFontSizeDataTable.SetFontSize(FontSizeType.Mid_B, BlSingleton<StringDataTable>.Instance.Get("imp057"));

        // CurrencyHelper's cipher count plus one is compared with 5 to choose between the two
        // boosted layouts.
        int biochipCipherNum = CurrencyHelper.GetNumberCipher(m_totalBiochip) + 1;

        // The strike line is cleared first and only gets a length in the first branch.
        m_eventStrikeLine.length = 0;

        // For a boosted total with a short number, the original value is set on its own first so
        // its preferredWidth can size the strike line. The boosted value, tinted with the line's
        // color, is then placed in front of it.
        if (m_originalBiochip != m_totalBiochip && biochipCipherNum < 5)
        {
            m_totalBonusText.UIText.text = LanguageFontSizeDataTable.SetFontSize(FontSizeType.Mid_B, m_originalBiochip.ToString());
            m_eventStrikeLine.length = m_totalBonusText.UIText.preferredWidth;

            string boostColor = "#" + ColorUtility.ToHtmlStringRGBA(m_eventStrikeLine.lineImage.color);
            m_totalBonusText.UIText.text = string.Format("<color=" + boostColor + ">{0} </color>", LanguageFontSizeDataTable.SetFontSize(FontSizeType.Mid_B, m_totalBiochip.ToString())) + m_totalBonusText.UIText.text;

        }
        else if (m_originalBiochip != m_totalBiochip && biochipCipherNum >= 5)
        {            
            // For longer numbers only the tinted boosted value is shown, with no struck-through
            // original.
            string boostColor = "#" + ColorUtility.ToHtmlStringRGBA(m_eventStrikeLine.lineImage.color);
            m_totalBonusText.UIText.text = string.Format("<color=" + boostColor + ">{0} </color>", LanguageFontSizeDataTable.SetFontSize(FontSizeType.Mid_B, m_totalBiochip.ToString()));

        }
        else
        {
            // Without a boost, only the original value is shown.
            m_totalBonusText.UIText.text = LanguageFontSizeDataTable.SetFontSize(FontSizeType.Mid_B, m_originalBiochip.ToString());

        }
    }

    void RefreshButtonText()
    {
        m_normalAwakenButton.ButtonText.text = m_totalBiochip.ToString();
        m_normalAwakenButton.SecondText.text = "FREE";

        // The super button shows the same product that GetData stores in m_superAwakenBiochip,
        // recomputed here from the table.
        m_superAwakenButton.ButtonText.text = ((int)(m_totalBiochip * BlSingleton<SystemDataTable>.Instance.Get(SystemDataTableRecord.Type.SuperAwakenMultiplier).value)).ToString();
        m_superAwakenButton.SecondText.text = BlSingleton<SystemDataTable>.Instance.Get(SystemDataTableRecord.Type.SuperAwakenRequireCrystal).value.ToString();
    }

    void RefreshNextStageBiochipText()
    {
        // Past the last tier range there is no next record, so there is no next stage to show.
        if (m_nextBiochipRecord == null)
        {
            m_nextStageBiochipText.text = string.Empty;
            return;
        }

        // The format uses the wave identifier as argument 0 and the chip count as argument 1.
        string nextbiochipText = string.Format(BlSingleton<StringDataTable>.Instance.Get("imp066"), m_nextBiochipRecord.minimumWaveIdentifier, m_nextStageBiochip);

        m_nextStageBiochipText.text = LanguageFontSizeDataTable.SetFontSize(FontSizeType.Small_B, nextbiochipText);
    }

    void RefreshCrystalText()
    {
        m_crystalText.text = BlSingleton<GameSaveDataManager>.Instance.resource.crystal.Get().ToString();
    }
}
