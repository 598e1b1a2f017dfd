/*
 * Confirmation popup for selling an opened implant in exchange for crystals. Initialize stores the
 * implant's table user, level and category, fills in the info and the refund text, and sets
 * whether the button can be pressed. OnStart fills in the fixed title and labels. On confirm, the
 * implant is reset and removed from the open list, the refund is credited, crystals are deducted,
 * both save files are written and the table list is refreshed. Both the crystal cost and the
 * biochip refund depend on how many implants are open, so they are computed before that list
 * changes.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class UIPopupImplantInfo : UIPopup 
{
	private UIImplantTableUser m_implantTableUser = null;

	/// <summary>
	/// Optional caller to refresh after selling. When it is null, the refresh is skipped.
	/// </summary>
	[SerializeField]
	protected UIDoubleTextButton m_button;
	[SerializeField]
	protected Text m_headContextText;
	[SerializeField]
	protected Text m_tailContextText;

	[SerializeField]
	protected Text m_implantNameText;
	[SerializeField]
	protected Text m_implantLevelText;
	[SerializeField]
	protected Text m_implantAbilityText;

	[SerializeField]
	protected Image m_implantIcon;

	private int m_implantLevel = 0;
	private GNBDataTableImplant.Category m_implantType;

	protected override UIPopup.AnimationType OpenAnimationType()
	{
		return AnimationType.Scale;
	}

	protected override UIPopup.AnimationType CloseAnimationType()
	{
		return AnimationType.Scale;
	}

	/// <summary>
	/// The popup is only deactivated, not destroyed, so it can be initialized and opened again.
	/// </summary>
	protected override void OnFinishClosedAnimation()
	{
		gameObject.SetActive(false);
	}

	protected override void OnStart ()
	{
		SetTitleText();
		SetHeadContextText();
		SetButtonNameText();
	}

	private void Update()
	{
		// The Escape key, which is the Android back button in Unity, closes the popup.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Close();
		}
	}

	public void Initialize(UIImplantTableUser tableUser, Sprite icon, string implantName, string implantLevelText, string implantAbilityText, int implantLevel, GNBDataTableImplant.Category implantType)
	{
		m_implantTableUser = tableUser;

		m_implantLevel = implantLevel;
		m_implantType = implantType;

		SetImplantInfo(icon, implantName, implantLevelText, implantAbilityText);

		SetTailContextText();
		SetButtonCrystalText();

		// The affordability check also sets the button's interactable state at open time.
		CheckButtonState(GetCrystalCost());
	}

	public void OnButtonClicked()
	{
		// Both values are computed before openImplant.Remove below. Both formulas use
		// openImplant.Count, and removing first would lower the cost and the refund.
		int costCrystal = GetCrystalCost();
		int returnedBiochip = GetReturnedBiochip();

		// Affordability is checked again at click time, since crystals may have changed since
		// Initialize.
		if (CheckButtonState(costCrystal) == false) return;

		int index = (int)m_implantType;

		// 수량 복구
		BlSingleton<GameSaveDataManager>.Instance.gnb_implant.openList[index] = false;
		BlSingleton<GameSaveDataManager>.Instance.gnb_implant.levelList[index] = 0;
		// 액션 해제
		BlSingleton<GameSaveDataManager>.Instance.gnb_implant.openImplant.Remove(index);
		// 티켓 돌려줌
		BlSingleton<GameSaveDataManager>.Instance.gnb_implant.bioChip += returnedBiochip;

		// 다이아몬드 차감

		BlSingleton<GameSaveDataManager>.Instance.resource.crystal.Use(costCrystal);
		// Both managers are saved so the implant state and the crystal statistics stay in step on
		// disk.
		BlSingleton<StatisticsDataManager>.Instance.itemStatistics.SetUsedCrystal(costCrystal);
		BlSingleton<GameSaveDataManager>.Instance.FileSave();
		BlSingleton<StatisticsDataManager>.Instance.FileSave();

		// Refresh UI !
		if (m_implantTableUser != null) 
		{
			m_implantTableUser.UpdateTableList();
		}

		Close();
	}

	private int GetReturnedBiochip()
	{
		// The chip cost for the most recently opened slot is refunded, indexed by the open count
		// minus one and clamped at 0. With 3 open implants, index 2 is used.
		int openImplantCount = BlSingleton<GameSaveDataManager>.Instance.gnb_implant.openImplant.Count-1;
		openImplantCount = openImplantCount>0?openImplantCount:0;
		int requireChipCount = BlSingleton<HeroDataTableImplantRequiredChip>.Instance.Get(openImplantCount).requiredChipAmount;
		float rateOfReturn = (float)BlSingleton<SystemDataTable>.Instance.Get(SystemDataTableRecord.Type.SellImplantRateOfReturnBiochip).value;
		int sumLevelOfBiochip = 0;

		// Only upgrade costs from levels 2 through the current level are summed. At level 1 or
		// below the loop does not run and only the slot chips are returned.
		for (int i=m_implantLevel; i>1; i--) // 임플란트 구매한 기본 칩을 반환하는 것은 아니므로 1부터 표시하지 않는다.
		{
			sumLevelOfBiochip += BlSingleton<GNBDataTableImplant>.Instance.Get(m_implantType, i).requiredBioChips;
		}

		// The scaled upgrade sum is truncated. For example, with a slot cost of 10, upgrade costs
		// of 20 and 30 and a rate of 0.5, the refund is 10 + 25 = 35.
		return requireChipCount + (int)(sumLevelOfBiochip * rateOfReturn);
	}

	private int GetCrystalCost()
	{
		int returnCost = (int)BlSingleton<SystemDataTable>.Instance.Get(SystemDataTableRecord.Type.SellImplantBasisCostCrystal).value;
		float openImplantIncreCost = (float)BlSingleton<SystemDataTable>.Instance.Get(SystemDataTableRecord.Type.SellImplantIncreaseCostCrystal).value;
		// Cost grows with the number of open implants. With a base of 100, an increase of 50 and 3
		// open, the cost is 250 before rounding.
		returnCost += (int)(openImplantIncreCost * BlSingleton<GameSaveDataManager>.Instance.gnb_implant.openImplant.Count);
		returnCost = BlMath.RoundNumber(returnCost, 1);

		return returnCost;
	}

	private void SetImplantInfo(Sprite icon, string implantName, string implantLevel, string implantAbility)
	{
		m_implantIcon.sprite = icon;
		m_implantNameText.text = implantName;
		m_implantLevelText.text = implantLevel;
		m_implantAbilityText.text = implantAbility;
	}

	private void SetTitleText()
	{
		m_popupTitleText.text = LanguageFontSizeDataTable.SetFontSize(FontSizeType.Big_A, BlSingleton<StringDataTable>.Instance.Get("imp067"));
	}

	private void SetHeadContextText()
	{
		m_headContextText.text = LanguageFontSizeDataTable.SetFontSize(FontSizeType.Mid_A, BlSingleton<StringDataTable>.Instance.Get("imp069"));
	}

	private void SetTailContextText()
	{
		int returnedBiochip = GetReturnedBiochip();
		// The refund count is wrapped in a color tag and then placed into the imp070 format
		// string.
		string context = string.Format("<color=#ffA000>{0}</color>", returnedBiochip);
		context = string.Format(BlSingleton<StringDataTable>.Instance.Get("imp070"), context);
		m_tailContextText.text = LanguageFontSizeDataTable.SetFontSize(FontSizeType.Mid_A, context);
	}

	private void SetButtonNameText()
	{
		m_button.SecondText.text = LanguageFontSizeDataTable.SetFontSize(FontSizeType.Mid_B, BlSingleton<StringDataTable>.Instance.Get("imp068"));
	}

	private void SetButtonCrystalText()
	{
		int costCrystal = GetCrystalCost();
		m_button.ButtonText.text = LanguageFontSizeDataTable.SetFontSize(FontSizeType.Small_A, costCrystal.ToString());
	}

	private bool CheckButtonState(int costCrystal)
	{
		bool hasCrystal = true;
		
		if (BlSingleton<GameSaveDataManager>.Instance.resource.crystal.Get() < costCrystal) 
		{
			hasCrystal = false;
		}
		// Sets the button's interactable state as a side effect and returns the same result, so
		// callers can both refresh the button and gate on it.
		m_button.SetButtonInteractable(hasCrystal, true);

		return hasCrystal;
	}


}
