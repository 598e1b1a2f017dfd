/*
 * Shows and upgrades one acquired implant as a table row. SetImplantID loads the saved level and
 * max level, GetData reads the current ability values and next-level bio chip costs from the
 * implant table, and RefreshAllText writes them into the labels. The level-up handlers spend bio
 * chips, write the new level to the save data, save, and rerun the same load-and-refresh steps.
 * Update re-checks both upgrade buttons every frame against the live bio chip balance. After a
 * purchase the row calls back through its UIImplantTableUser so the layer's currency label
 * updates.
 */
using System;
using System.Text;
using CodeStage.AntiCheat.ObscuredTypes;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UIImplantCellData : MonoBehaviour
{
	public delegate string AbilityText(int level, double value, double attack, bool name);

	/// <summary>
	/// Every Refresh method shares this builder and clears it with Length = 0 before building its
	/// text.
	/// </summary>
	private StringBuilder m_strBuilder = new StringBuilder();

	private UIImplantTableUser m_tableUser;

	private GNBDataTableImplant.Category m_implantID;

	/// <summary>
	/// SetImplantID sets m_level and m_maxLevel together. GetData and CheckButtonState compare
	/// them, so both must be current before either runs.
	/// </summary>
	private int m_maxLevel = 1;

	private int m_level = 1;

	public Text m_nameText;

	public Text m_levelText;

	public Text m_abilityText;

	public UIDoubleTextButton m_levelUpButton;

	public UIDoubleTextButton m_10LevelUpButton;

	public UILayerButton m_sellButton;

	private Image m_implantIcon;

	public Animator m_implantLevelUpEffect;

	private double m_firstAbilityPower;

	private double m_secondAbilityPower;

	/// <summary>
	/// Both costs are 0 once m_level reaches m_maxLevel, so at max level the buttons are disabled
	/// by the level check, not by the balance.
	/// </summary>
	private int m_requireLevelUpBioChip;

	private int m_require10LevelUpBioChip;

	/// <summary>
	/// These offsets are added to the implant category to form string table keys; category 0 gives
	/// "imp006" for the name and "imp029" for the ability line.
	/// </summary>
	private int m_offsetImplantNameNumber = 6;

	private int m_offsetImplantAbilityNumber = 29;

	private UIPopupImplantInfo m_popupImplantInfo;

	[SerializeField]
	private UISpreadButton m_uiSpreadButton;

	public UIImplantTableUser TableUser
	{
		set
		{
			m_tableUser = value;
		}
	}

	private void Awake()
	{
		Image[] images = GetComponentsInChildren<Image>();
		// Index 1 is the second Image in child order, after index 0, which comes first in
		// GetComponentsInChildren and includes this object. Reordering the prefab's images changes
		// which one receives the icon sprite.
		m_implantIcon = images[1];
		m_implantLevelUpEffect.gameObject.SetActive(false);
	}

	private void Start()
	{
		m_levelUpButton.SecondText.text = LanguageFontSizeDataTable.SetFontSize(FontSizeType.Mid_B, BlSingleton<StringDataTable>.Instance.Get("imp003"));
		m_10LevelUpButton.SecondText.text = LanguageFontSizeDataTable.SetFontSize(FontSizeType.Mid_B, BlSingleton<StringDataTable>.Instance.Get("itm054"));
		m_sellButton.ButtonText.text = LanguageFontSizeDataTable.SetFontSize(FontSizeType.Mid_B, BlSingleton<StringDataTable>.Instance.Get("imp068"));
	}

	private void Update()
	{
		CheckButtonState();
	}

	private bool CheckRequireCurrency(int requireBiochip)
	{
		bool result = true;
		// A balance equal to the cost counts as affordable.
		if ((int)BlSingleton<GameSaveDataManager>.Instance.gnb_implant.bioChip < requireBiochip)
		{
			result = false;
		}
		return result;
	}

	private void CheckButtonState()
	{
		if (CheckRequireCurrency(m_requireLevelUpBioChip) && m_level < m_maxLevel)
		{
			m_levelUpButton.SetButtonInteractable(true);
		}
		else
		{
			m_levelUpButton.SetButtonInteractable(false);
		}
		if (CheckRequireCurrency(m_require10LevelUpBioChip) && m_level < m_maxLevel)
		{
			m_10LevelUpButton.SetButtonInteractable(true);
		}
		else
		{
			m_10LevelUpButton.SetButtonInteractable(false);
		}
	}

	public void SetImplantID(GNBDataTableImplant.Category implantID, int index, Sprite implantIcon, UIPopupImplantInfo popupImplantInfo)
	{
		// When a recycled row is handed a different implant, the spread button is closed so it
		// does not keep the previous implant's open state.
		if (m_implantID != implantID)
		{
			m_uiSpreadButton.OnCloseButton();
		}
		m_implantID = implantID;
		m_implantIcon.sprite = implantIcon;
		m_popupImplantInfo = popupImplantInfo;
		// Level and max level must be read before GetData, which uses both to decide whether a
		// next-level cost exists.
		m_level = (int)BlSingleton<GameSaveDataManager>.Instance.gnb_implant.levelList[(int)implantID];
		m_maxLevel = BlSingleton<GNBDataTableImplant>.Instance.GetMaxUpgradeLevel(m_implantID);
		GetData(m_implantID, m_level);
		CheckButtonState();
		RefreshAllText();
	}

	public void OnLevelUpButtonClick()
	{
		// Does nothing while the spread button reports isOpenByPressButton.
		if (!m_uiSpreadButton.isOpenByPressButton)
		{
			OnLevelUpButtonClick(1, m_requireLevelUpBioChip);
		}
	}

	public void On10LevelUpButtonClick()
	{
		OnLevelUpButtonClick(10, m_require10LevelUpBioChip);
	}

	public void OnLevelUpButtonClick(int levelUp, int requireBiochip)
	{
		if (CheckRequireCurrency(requireBiochip))
		{
			BlSoundManager.Instance.Play(BlAudioSource.Type.Effect, "UI_levelup_common(-3d).wav");
			m_level += levelUp;
			// Clamps at the max and reduces levelUp to the levels actually gained. At level 95 of
			// 100, a +10 gives 105, so levelUp becomes 10 - 5 = 5 and the level becomes 100.
			// Statistics record 5, while requireBiochip is deducted as passed.
			if (m_level > m_maxLevel)
			{
				levelUp -= m_level - m_maxLevel;
				m_level = m_maxLevel;
			}
			BlSingleton<StatisticsDataManager>.Instance.implantStatistics.SetImplantLevelUpCount(levelUp);
			BlSingleton<GameSaveDataManager>.Instance.gnb_implant.bioChip = (int)BlSingleton<GameSaveDataManager>.Instance.gnb_implant.bioChip - requireBiochip;
			BlSingleton<GameSaveDataManager>.Instance.gnb_implant.levelList[(int)m_implantID] = m_level;
			BlSingleton<GameSaveDataManager>.Instance.FileSave();
			BlSingleton<StatisticsDataManager>.Instance.FileSave();
			// This implant changes the wave count, so the health bar controller rebuilds its wave
			// info after the level change.
			if (m_implantID == GNBDataTableImplant.Category.Wave_DecreaseNormalWaveInTier)
			{
				TZSceneHelper.Scene().GetZombieHealthBarController().InitializeWaveInfo();
			}
			GetData(m_implantID, m_level);
			RefreshAllText();
			if (m_tableUser != null)
			{
				m_tableUser.Layer.RefreshCurrency();
			}
			// Jumping to the "None" state before reactivating lets the effect start over on every
			// level-up, including repeated clicks.
			m_implantLevelUpEffect.Play("None");
			m_implantLevelUpEffect.gameObject.SetActive(true);
			m_implantLevelUpEffect.SetBool("bPlay", value: true);
			CheckButtonState();
		}
	}

	public void OnSellImplantButtonClicked()
	{
		if (m_popupImplantInfo != null)
		{
			m_popupImplantInfo.gameObject.SetActive(true);
			m_popupImplantInfo.Reset();
			m_popupImplantInfo.StopAllCoroutines();
			m_popupImplantInfo.Open();
			// The popup receives the row's current label texts, so those must already be
			// refreshed.
			m_popupImplantInfo.Initialize(m_tableUser, m_implantIcon.sprite, m_nameText.text, m_levelText.text, m_abilityText.text, m_level, m_implantID);
		}
	}

	private void RefreshAllText()
	{
		RefreshRequireBioChipText();
		RefreshRequire10LevelUpBioChipText();
		RefreshNameText(m_implantID);
		RefreshLevelText(m_level);
		RefreshAbilityText(m_implantID);
	}

	private void RefreshRequireBioChipText()
	{
		m_strBuilder.Length = 0;
		m_strBuilder.Append(m_requireLevelUpBioChip);
		LanguageFontSizeDataTable.SetFontSize(FontSizeType.Small_A, m_strBuilder);
		m_levelUpButton.ButtonText.text = m_strBuilder.ToString();
	}

	public void RefreshRequire10LevelUpBioChipText()
	{
		m_strBuilder.Length = 0;
		m_strBuilder.Append(m_require10LevelUpBioChip);
		LanguageFontSizeDataTable.SetFontSize(FontSizeType.Small_A, m_strBuilder);
		m_10LevelUpButton.ButtonText.text = m_strBuilder.ToString();
	}

	private void RefreshNameText(GNBDataTableImplant.Category implantID)
	{
		m_strBuilder.Length = 0;
		string key = string.Format("imp{0:000}", (int)(implantID + m_offsetImplantNameNumber));
		m_strBuilder.Append(BlSingleton<StringDataTable>.Instance.Get(key));
		LanguageFontSizeDataTable.SetFontSize(FontSizeType.Mid_B, m_strBuilder);
		m_nameText.text = m_strBuilder.ToString();
	}

	private void RefreshLevelText(int level)
	{
		m_strBuilder.Length = 0;
		m_strBuilder.AppendFormat("Lv. {0:0}", level);
		LanguageFontSizeDataTable.SetFontSize(FontSizeType.Small_B, m_strBuilder);
		m_levelText.text = m_strBuilder.ToString();
	}

	private void RefreshAbilityText(GNBDataTableImplant.Category implantID)
	{
		m_strBuilder.Length = 0;
		string key = string.Format("imp{0:000}", (int)(implantID + m_offsetImplantAbilityNumber));
		if (implantID != GNBDataTableImplant.Category.Wave_DecreaseNormalWaveInTier)
		{
			// The first value is shown as a percentage, so 0.15 becomes "15"; the wave implant's
			// value is shown unscaled. "{0:0}" rounds to a whole number.
			m_strBuilder.AppendFormat(BlSingleton<StringDataTable>.Instance.Get(key), string.Format("{0:0}", m_firstAbilityPower * 100.0));
		}
		else
		{
			m_strBuilder.AppendFormat(BlSingleton<StringDataTable>.Instance.Get(key), string.Format("{0:0}", m_firstAbilityPower));
		}
		m_strBuilder.AppendLine();
		// CoolTime_Jason gets only the first line. Other implants add the imp028 line with the
		// attack value times 100.
		if (implantID != GNBDataTableImplant.Category.CoolTime_Jason)
		{
			m_strBuilder.AppendFormat(BlSingleton<StringDataTable>.Instance.Get("imp028"), string.Format("{0:0}", m_secondAbilityPower * 100.0));
		}
		LanguageFontSizeDataTable.SetFontSize(FontSizeType.Small_B, m_strBuilder);
		m_abilityText.text = m_strBuilder.ToString();
	}

	private void GetData(GNBDataTableImplant.Category implantID, int level)
	{
		m_firstAbilityPower = BlSingleton<GNBDataTableImplant>.Instance.Get(implantID, level).value;
		m_secondAbilityPower = BlSingleton<GNBDataTableImplant>.Instance.Get(implantID, level).attack;
		// Level + 1 is looked up only below max, so at max level no entry past the max is
		// requested. The ten-level cost comes from GetUpgradeRequrieCurrency starting at the next
		// level.
		if (m_level < m_maxLevel)
		{
			m_requireLevelUpBioChip = BlSingleton<GNBDataTableImplant>.Instance.Get(implantID, level + 1).requiredBioChips;
			m_require10LevelUpBioChip = BlSingleton<GNBDataTableImplant>.Instance.GetUpgradeRequrieCurrency(implantID, level + 1, 10);
		}
		else
		{
			m_requireLevelUpBioChip = 0;
			m_require10LevelUpBioChip = 0;
		}
	}
}
