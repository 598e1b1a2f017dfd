/*
 * Keeps the row of hero tabs in step with the save data. Tab i shows hero i + 1 because hero slot
 * 0 is not shown, so every method indexes tabs by identifier minus one. Two shared images move
 * between the tabs: the selection marker and a glow on the next hero that can be unlocked.
 * SetSelectImage and SetLockImage both track m_selectHero and m_unlockableHero, so the glow is
 * hidden whenever it would sit on the selected tab.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIHeroSelectController : MonoBehaviour
{
    [SerializeField] UIHeroSelectTap[] m_heroSelectTaps;

    public Image selectImage;
    public Image unlockGlowImage;

    private HeroScriptData.Identifier m_selectHero;
    private HeroScriptData.Identifier m_unlockableHero;

    /// <summary>
    /// Offset of the selection marker inside a tab; the glow is placed at the tab's origin instead.
    /// </summary>
    private Vector3 glowEffectPosition = new Vector3(0f, 7f, 0f);

    public UIHeroSelectTap[] heroSelectTaps
    {
        get { return m_heroSelectTaps; }
    }

    private void OnEnable()
    {
        // Each enable reloads levels and open states before looking for an unlockable hero.
        Initialize();
        CheckUnlockableHeroes();
    }

    public void Initialize()
    {
        for (int i = 0; i < m_heroSelectTaps.Length; i++)
        {
            m_heroSelectTaps[i].SetLevelText((int)(BlSingleton<GameSaveDataManager>.Instance.gnb_heroes.gnb_heroes_weaponLevel[i + 1]));
            m_heroSelectTaps[i].SetHeroTapButtonState(BlSingleton<GameSaveDataManager>.Instance.gnb_heroes.gnb_heroes_opened[i + 1]);
        }
    }

    public void UpdateLevelText(HeroScriptData.Identifier heroType)
    {
        m_heroSelectTaps[(int)heroType - 1].SetLevelText((int)(BlSingleton<GameSaveDataManager>.Instance.gnb_heroes.gnb_heroes_weaponLevel[(int)heroType]));
    }

    public void UpdateHeroTapButtonState(HeroScriptData.Identifier heroType)
    {
        m_heroSelectTaps[(int)heroType - 1].SetHeroTapButtonState(BlSingleton<GameSaveDataManager>.Instance.gnb_heroes.gnb_heroes_opened[(int)heroType]);
    }

    public void SetSelectImage(HeroScriptData.Identifier selectHero)
    {
        m_selectHero = selectHero;
        m_heroSelectTaps[(int)selectHero - 1].SetSelectImage(selectImage, glowEffectPosition);

        // Selecting the hero that carries the glow hides the glow.
        if (m_selectHero == m_unlockableHero)
            unlockGlowImage.gameObject.SetActive(false);
    }

    /// <summary>
    /// Records the hero as the next unlockable one; the glow is only moved onto it when it is not
    /// the selected hero, else hidden, so the two markers never share a tab.
    /// </summary>
    public void SetLockImage(HeroScriptData.Identifier heroType, bool isUnlock)
    {
        m_unlockableHero = heroType;
        m_heroSelectTaps[(int)heroType - 1].SetLockImage(isUnlock);

        if (m_selectHero != m_unlockableHero)
        {
            unlockGlowImage.gameObject.SetActive(isUnlock);
            m_heroSelectTaps[(int)heroType - 1].SetSelectImage(unlockGlowImage, Vector3.zero);
        }
        else
            unlockGlowImage.gameObject.SetActive(false);
    }

    public void AttachNotificationTag(HeroScriptData.Identifier heroType)
    {
        m_heroSelectTaps[(int)heroType - 1].AttachNotificationTag();
    }

    public void DetachNotificationTag(HeroScriptData.Identifier heroType)
    {
        m_heroSelectTaps[(int)heroType - 1].DetachNotificationTag();
    }

    public void CheckUnlockableHeroes()
    {
        bool bIsAllOpen = true;
        // Checks heroes 2 to 5 and stops at the first locked hero whose predecessor is open, so
        // only one hero is marked. For example, with heroes 1 and 2 open and hero 3 locked, hero 3
        // is chosen.
        for (int i = 2; i < 6; i++)
        {
            if ((bool)BlSingleton<GameSaveDataManager>.Instance.gnb_heroes.gnb_heroes_opened[i - 1] &&
                !(bool)BlSingleton<GameSaveDataManager>.Instance.gnb_heroes.gnb_heroes_opened[i])
            {
                // The glow is lit only when enzyme exceeds that hero's required currency and the
                // Jason level check passes.
                if (BlSingleton<GameSaveDataManager>.Instance.resource.enzyme > BlSingleton<GNBDataManager>.Instance.currentHeroRequireCurrency[i] &&
                    GNBDataManager.CheckRequireJasonLevel(i))
                    SetLockImage((HeroScriptData.Identifier)i, true);
                else
                    SetLockImage((HeroScriptData.Identifier)i, false);

                bIsAllOpen = false;
                break;
            }
        }

        // If no locked hero follows an open one, the glow is hidden.
        if (bIsAllOpen)
            unlockGlowImage.gameObject.SetActive(false);
    }
}
