/*
 * Runs the implant screen: it shows the bio chip balance, prices and performs draws of a random
 * not-yet-owned implant out of 22, and enables the awaken button by stage tier. The draw price
 * comes from a table indexed by how many implants are open and is refreshed every 0.5 seconds in
 * OnUpdate, while the draw button's state is checked every frame. A draw updates the save data,
 * rebuilds the BlTable of UIImplantCellData rows and saves. OnLevelExit and OnLevelEnter store and
 * restore the table state followed by the awaken layer's open flag, so both must keep that order.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIImplantLayer : UILayer
{
	public Text m_bioChipText;

	private BlTable m_table;

	public Image m_awakenBackground;

	private UIAwakenLayer m_awakenLayer;

	public UILayerButton m_awakenButton;

	public UIDoubleTextButton m_pullUpButton;

	[SerializeField]
	private Text m_awakenTitle;

	[SerializeField]
	private Text m_awakenExplainText;

	private UIImplantExplain m_implantExplain;

	/// <summary>
	/// m_updateTime starts equal to m_updateLatency, so the first OnUpdate refreshes at once.
	/// Disable resets it the same way for the next opening.
	/// </summary>
	private float m_updateLatency = 0.5f;

	private float m_updateTime = 0.5f;

	private int m_requireBioChip;

	public UIPopupImplantInfo popupImplantInfo;

	public bool IsAwakenLayerOpened
	{
		get
		{
			if (m_awakenLayer == null)
			{
				return false;
			}
			return m_awakenLayer.gameObject.activeSelf;
		}
	}

	/// <summary>
	/// Adds 90000000 bio chips to the saved balance without saving.
	/// </summary>
	public void AddTestBioChip()
	{
		BlSingleton<GameSaveDataManager>.Instance.gnb_implant.bioChip = (int)BlSingleton<GameSaveDataManager>.Instance.gnb_implant.bioChip + 90000000;
	}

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

	public override void OnLevelEnter(BlMemoryStream memoryStream)
	{
		memoryStream.SeekToBegin();
		m_table.LoadTableAllInfo(memoryStream);
		bool awakenLayerOpened = memoryStream.ReadBool();
		// The flag only reopens the awaken layer. OnAwake has already hidden it, so a false flag
		// leaves it closed.
		if (m_awakenLayer != null && awakenLayerOpened)
		{
			m_awakenLayer.gameObject.SetActive(awakenLayerOpened);
			m_awakenBackground.gameObject.SetActive(awakenLayerOpened);
		}
	}

	public override void OnLevelExit(BlMemoryStream memoryStream)
	{
		memoryStream.SeekToBegin();
		m_table.SaveTableAllInfo(memoryStream);
		memoryStream.Write(m_awakenLayer.gameObject.activeSelf);
	}

	protected override void OnAwake()
	{
		m_table = GetComponentInChildren<BlTable>();
		m_awakenLayer = GetComponentInChildren<UIAwakenLayer>();
		m_awakenLayer.gameObject.SetActive(value: false);
		if (m_awakenBackground != null)
		{
			m_awakenBackground.gameObject.SetActive(value: false);
		}
		// includeInactive finds the explain panel even if it is already hidden.
		m_implantExplain = GetComponentInChildren<UIImplantExplain>(includeInactive: true);
		m_implantExplain.CheckImplantExplain();
		// Registers ImplantCallBack for this layer's close events.
		m_callBack += new EventLayerCallback(ImplantCallBack);
	}

	private void Start()
	{
		m_pullUpButton.SecondText.text = LanguageFontSizeDataTable.SetFontSize(FontSizeType.Mid_A, BlSingleton<StringDataTable>.Instance.Get("imp005"));
		GetData(BlSingleton<GameSaveDataManager>.Instance.gnb_implant.openImplant.Count);
		RefreshRequireBioChip();
		RefreshAwakenExplain();
		CheckAwakenButtonState();
	}

	protected override void OnUpdate()
	{
		m_updateTime += Time.deltaTime;
		if (m_updateTime >= m_updateLatency)
		{
			GetData(BlSingleton<GameSaveDataManager>.Instance.gnb_implant.openImplant.Count);
			RefreshCurrency();
			RefreshRequireBioChip();
			CheckAwakenButtonState();
			// Subtracting instead of zeroing keeps the refresh on a steady 0.5 second cadence even
			// when a frame overshoots.
			m_updateTime -= m_updateLatency;
		}
		CheckPullUpButtonState();
	}

	public void RefreshCurrency()
	{
		if (m_bioChipText != null)
		{
			m_bioChipText.text = LanguageFontSizeDataTable.SetFontSize(FontSizeType.Mid_B, BlSingleton<GameSaveDataManager>.Instance.gnb_implant.bioChip.ToString());
		}
	}

	public void RefreshRequireBioChip()
	{
		if (m_pullUpButton != null)
		{
			// With all 22 implants open nothing is left to draw, so the button shows a price of
			// "0".
			if (BlSingleton<GameSaveDataManager>.Instance.gnb_implant.openImplant.Count < 22)
			{
				m_pullUpButton.ButtonText.text = LanguageFontSizeDataTable.SetFontSize(FontSizeType.Mid_B, m_requireBioChip.ToString());
			}
			else
			{
				m_pullUpButton.ButtonText.text = LanguageFontSizeDataTable.SetFontSize(FontSizeType.Mid_B, "0");
			}
		}
	}

	private void RefreshEnableRequireAwakenTier()
	{
		m_strBuilder.Length = 0;
		m_strBuilder.AppendFormat("<size=25>{0}</size>", BlSingleton<StringDataTable>.Instance.Get("imp002"));
		LanguageFontSizeDataTable.SetFontSize(FontSizeType.Mid_B, m_strBuilder);
		m_awakenButton.ButtonText.text = m_strBuilder.ToString();
	}

	private void RefreshDisableAwakenPopupButton()
	{
		m_strBuilder.Length = 0;
		m_strBuilder.AppendFormat("<size=25>{0}</size>\n", BlSingleton<StringDataTable>.Instance.Get("imp002"));
		LanguageFontSizeDataTable.SetFontSize(FontSizeType.Mid_B, m_strBuilder);
		// The disabled label adds a second, smaller line with imp004 and the minimum tier needed
		// to unlock awakening.
		m_strBuilder.AppendFormat("<size=20>{0} {1}</size>", BlSingleton<StringDataTable>.Instance.Get("imp004"), BlSingleton<GameSaveDataManager>.Instance.gnb_implant.GNB_Awaken_MinimumTierIdentifierToOpen());
		LanguageFontSizeDataTable.SetFontSize(FontSizeType.Small_A, m_strBuilder);
		m_awakenButton.ButtonText.text = m_strBuilder.ToString();
	}

	private void RefreshAwakenExplain()
	{
		m_awakenTitle.text = LanguageFontSizeDataTable.SetFontSize(FontSizeType.Mid_A, BlSingleton<StringDataTable>.Instance.Get("imp002"));
		m_awakenExplainText.text = LanguageFontSizeDataTable.SetFontSize(FontSizeType.Mid_B, BlSingleton<StringDataTable>.Instance.Get("imp051"));
	}

	protected override void Disable()
	{
		m_updateTime = m_updateLatency;
	}

	protected void ImplantCallBack(UILayer layer, EventLayer eventLayer)
	{
		switch (eventLayer)
		{
		// The awaken layer is closed before this layer closes. Once this layer has closed, the
		// info popup and the layer's own rect are hidden.
		case EventLayer.WillBeClose:
			if (m_awakenLayer.gameObject.activeSelf)
			{
				m_awakenLayer.Close();
			}
			break;
		case EventLayer.Closed:
			if (popupImplantInfo != null)
			{
				popupImplantInfo.gameObject.SetActive(value: false);
			}
			m_rectTransform.gameObject.SetActive(value: false);
			break;
		}
	}

	private bool CheckRequireCurrency()
	{
		bool result = true;
		if ((int)BlSingleton<GameSaveDataManager>.Instance.gnb_implant.bioChip < m_requireBioChip)
		{
			result = false;
		}
		return result;
	}

	private void CheckAwakenButtonState()
	{
		if ((int)BlSingleton<GameSaveDataManager>.Instance.stage.currentTier >= BlSingleton<GameSaveDataManager>.Instance.gnb_implant.GNB_Awaken_MinimumTierIdentifierToOpen())
		{
			m_awakenButton.SetButtonInteractable(true);
			RefreshEnableRequireAwakenTier();
		}
		else
		{
			m_awakenButton.SetButtonInteractable(false);
			RefreshDisableAwakenPopupButton();
		}
	}

	private void CheckPullUpButtonState()
	{
		// A draw needs the price, at least one unopened implant, and no running table animation,
		// so it cannot start while rows are still sliding in.
		if (CheckRequireCurrency() && BlSingleton<GameSaveDataManager>.Instance.gnb_implant.openImplant.Count < 22 && !m_table.IsAnimation)
		{
			m_pullUpButton.SetButtonInteractable(true);
		}
		else
		{
			m_pullUpButton.SetButtonInteractable(false);
		}
	}

	public void OnAwakenClick()
	{
		BlSoundManager.Instance.Play(BlAudioSource.Type.Effect, "UI_button_touch(-3d).wav");
		if (m_awakenLayer != null)
		{
			m_awakenLayer.gameObject.SetActive(value: true);
			m_awakenLayer.Open();
		}
	}

	public void OnPullUpImplantClick()
	{
		// Re-prices from openCount before checking, since the cached price may be up to 0.5
		// seconds old.
		GetData(BlSingleton<GameSaveDataManager>.Instance.gnb_implant.openCount);
		if (!CheckRequireCurrency())
		{
			return;
		}
		BlSoundManager.Instance.Play(BlAudioSource.Type.Effect, "UI_button_touch(-3d).wav");
		while (true)
		{
			// Random.Range with int bounds excludes 22, giving indices 0 to 21. The loop retries
			// until it hits an unowned index; with 20 owned, each try succeeds with chance 2/22.
			int implantIndex = Random.Range(0, 22);
			if (!BlSingleton<GameSaveDataManager>.Instance.gnb_implant.openImplant.Contains(implantIndex))
			{
				BlSingleton<GameSaveDataManager>.Instance.gnb_implant.bioChip = (int)BlSingleton<GameSaveDataManager>.Instance.gnb_implant.bioChip - m_requireBioChip;
				BlSingleton<GameSaveDataManager>.Instance.gnb_implant.openList[implantIndex] = true;
				BlSingleton<GameSaveDataManager>.Instance.gnb_implant.levelList[implantIndex] = 1;
				// The new implant is marked open, set to level 1 and appended to openImplant,
				// whose length is the count that statistics and the table use.
				BlSingleton<GameSaveDataManager>.Instance.gnb_implant.openImplant.Add(implantIndex);
				BlSingleton<StatisticsDataManager>.Instance.implantStatistics.SetAcquiredImplant(BlSingleton<GameSaveDataManager>.Instance.gnb_implant.openImplant.Count);
				// The wave-count implant changes wave info the same way its level-up does.
				if (implantIndex == (int)GNBDataTableImplant.Category.Wave_DecreaseNormalWaveInTier)
				{
					TZSceneHelper.Scene().GetZombieHealthBarController().InitializeWaveInfo();
				}
				// Prices the next draw now that one more implant is open.
				GetData(BlSingleton<GameSaveDataManager>.Instance.gnb_implant.openCount);
				m_table.UpdateCellList();
				BlSingleton<GameSaveDataManager>.Instance.FileSave();
				BlSingleton<StatisticsDataManager>.Instance.FileSave();
				break;
			}
		}
		RefreshRequireBioChip();
		CheckPullUpButtonState();
		m_implantExplain.CheckImplantExplain();
	}

	private void GetData(int implantCount)
	{
		// The price is indexed by the number of implants already opened, so with none open, entry
		// 0 prices the first draw.
		m_requireBioChip = BlSingleton<HeroDataTableImplantRequiredChip>.Instance.Get(implantCount).requiredChipAmount;
	}

	public void OnCloseAwakenLayer()
	{
		// Closes the awaken layer only when it exists and is active.
		if (m_awakenLayer != null && IsAwakenLayerOpened)
		{
			m_awakenLayer.Close();
		}
	}
}
