/*
 * Bridges the game to a native Android ad SDK and turns ad results into one-shot rewards. On
 * Android, Start creates the Java object that every Show_, Ready_ and Open_ wrapper calls by
 * method name; elsewhere it stays null, so Ready and Open return false and Show does nothing. Game
 * code subscribes a handler to one of the events before showing an ad; VigameAdFinish or
 * VigameAdFail then runs or drops each pending handler and clears it. GetDiamondWithAD is the full
 * path for the home ad, and CheckDiamond refreshes its button once per second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class VigameSDK : MonoBehaviour
{
    private GMBController GMB;
    public GameObject diamondGO;

    /// <summary>
    /// Null until a VigameSDK has run Awake; the last one to awake replaces any earlier one.
    /// </summary>
    public static VigameSDK Instance {
        get {
            return instance;
        }
    }

    private static VigameSDK instance;
    /// <summary>
    /// Null off Android; every wrapper checks it before calling.
    /// </summary>
    private AndroidJavaObject currentJo = null;
    AndroidJavaObject jo ;

    [HideInInspector]
    public bool shop_mfzs;

    [HideInInspector]
    public bool double_mfzs;

    [HideInInspector]
    public bool dj_mfzs;

    [HideInInspector]
    public bool home_mfzs;
    [HideInInspector]
    public bool banner;

    /// <summary>
    /// Handlers get the literal string "msg", never SDK data; HomeDe takes no argument.
    /// </summary>
    public delegate void  OfflineRewardDe(string msg);
    public delegate void LevelWinDe(string msg);
    public delegate void EnzymeBuffDe(string msg);
    public delegate void EnzymeBuffFailDe(string msg);
    public delegate void LoginDe(string msg);
    public delegate void DroneDe(string msg);
    public delegate void DroneFailDe(string msg);
    public delegate void HomeDe();

    /// <summary>
    /// Each event is a one-shot slot: it is set to null once run or dropped.
    /// </summary>
    public event OfflineRewardDe OfflineReward;
    public event LevelWinDe LevelWin;
    public event EnzymeBuffDe EnzymeBuff;
    public event EnzymeBuffFailDe EnzymeBuffFail;
    public event LoginDe Login;
    public event DroneDe Drone;
    public event DroneFailDe DroneFail;
    public event HomeDe Home;
    void Awake()
    {
        instance = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        // Java objects are created only on Android.
        if(Application.platform == RuntimePlatform.Android) {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
           jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
           currentJo = new AndroidJavaObject("com.elranix.mivevan.vigame_unity.MainActivity");
        }
            // Runs on every platform and throws if Canvas/GMB or its GMBController is missing.
            GMB = GameObject.Find("Canvas/GMB").GetComponent<GMBController>();
            
            StartCoroutine(CheckDiamond());
    }

    /// <summary>
    /// Runs pending handlers in this fixed order, then clears each so one ad grants each reward
    /// once; EnzymeBuffFail and DroneFail are left as they are here.
    /// </summary>
    public void VigameAdFinish() {
        if (OfflineReward != null)
        {
            OfflineReward("msg");
            OfflineReward = null;
        }
        if (LevelWin != null)
        {
            LevelWin("msg");
            LevelWin = null;
        }
        if (EnzymeBuff != null)
        {
            EnzymeBuff("msg");
            EnzymeBuff = null;
        }
        if (Login != null)
        {
            Login("msg");
            Login = null;
        }
        if (Drone != null)
        {
            Drone("msg");
            Drone = null;
        }
        if (Home != null)
        {
            Home();
            Home = null;
        }
       
        // Sound resumes even when no handler was pending.
        BlSoundManager.Instance.UnPauseAll();
   }

   /// <summary>
   /// Drops pending rewards without running them. EnzymeBuffFail and DroneFail run only if their
   /// matching success handler was still pending; a dropped home reward also ends the pause.
   /// </summary>
   public void VigameAdFail() {
        // Each slot is cleared without being invoked.
        if (OfflineReward != null)
        {
            OfflineReward = null;
        }
        if (LevelWin != null)
        {
            LevelWin = null;
        }
        if (EnzymeBuff != null)
        {
            EnzymeBuff = null;
            if (EnzymeBuffFail != null)
            {
                EnzymeBuffFail("msg");
                EnzymeBuffFail = null;
            }
        }
        if (Login != null)
        {
            Login = null;
        }
        if (Drone != null)
        {
            Drone = null;
            if (DroneFail != null)
            {
                DroneFail("msg");
                DroneFail = null;
            }
        }
        if (Home != null)
        {
            Home = null;
            BlSystemInfo.PauseOff();
        }

        // As on finish, sound resumes whether or not anything was pending.
        BlSoundManager.Instance.UnPauseAll();
    }

   /// <summary>
   /// Each ad slot has a triple forwarded by Java method name; Show_ calls ask for a string result
   /// and discard it.
   /// </summary>
   public void Show_Banner() {if(currentJo != null) { currentJo.Call<string>("Show_Banner");} }
   public bool Ready_Banner() {if(currentJo != null) {return currentJo.Call<bool>("Ready_Banner");} else {return false; }}
   public bool Open_Banner() {if(currentJo != null) {return currentJo.Call<bool>("Open_Banner");} else {return false; }}

   public void Show_level_win() {if(currentJo != null) { currentJo.Call<string>("Show_level_win");} }
   public bool Ready_level_win() {if(currentJo != null) {return currentJo.Call<bool>("Ready_level_win");} else {return false; }}
   public bool Open_level_win() {if(currentJo != null) {return currentJo.Call<bool>("Open_level_win");} else {return false; }}

   public void Show_level_fail() {if(currentJo != null) { currentJo.Call<string>("Show_level_fail");} }
   public bool Ready_level_fail() {if(currentJo != null) {return currentJo.Call<bool>("Ready_level_fail");} else {return false; }}
   public bool Open_level_fail() {if(currentJo != null) {return currentJo.Call<bool>("Open_level_fail");} else {return false; }}

   public void Show_pause() {if(currentJo != null) { currentJo.Call<string>("Show_pause");} }
   public bool Ready_pause() {if(currentJo != null) {return currentJo.Call<bool>("Ready_pause");} else {return false; }}
   public bool Open_pause() {if(currentJo != null) {return currentJo.Call<bool>("Open_pause");} else {return false; }}

   public void Show_exit_game() {if(currentJo != null) { currentJo.Call<string>("Show_exit_game");} }
   public bool Ready_exit_game() {if(currentJo != null) {return currentJo.Call<bool>("Ready_exit_game");} else {return false; }}
   public bool Open_exit_game() {if(currentJo != null) {return currentJo.Call<bool>("Open_exit_game");} else {return false; }}

   public void Show_game_awaken() {if(currentJo != null) { currentJo.Call<string>("Show_game_awaken");} }
   public bool Ready_game_awaken() {if(currentJo != null) {return currentJo.Call<bool>("Ready_game_awaken");} else {return false; }}
   public bool Open_game_awaken() {if(currentJo != null) {return currentJo.Call<bool>("Open_game_awaken");} else {return false; }}

   public void Show_splash() {if(currentJo != null) { currentJo.Call<string>("Show_splash");} }
   public bool Ready_splash() {if(currentJo != null) {return currentJo.Call<bool>("Ready_splash");} else {return false; }}
   public bool Open_splash() {if(currentJo != null) {return currentJo.Call<bool>("Open_splash");} else {return false; }}

   public void Show_shop_mfzs() {if(currentJo != null) { currentJo.Call<string>("Show_shop_mfzs");} }
   public bool Ready_shop_mfzs() {if(currentJo != null) {return currentJo.Call<bool>("Ready_shop_mfzs");} else {return false; }}
   public bool Open_shop_mfzs() {if(currentJo != null) {return currentJo.Call<bool>("Open_shop_mfzs");} else {return false; }}

   public void Show_double_mfzs() {if(currentJo != null) { currentJo.Call<string>("Show_double_mfzs");} }
   public bool Ready_double_mfzs() {if(currentJo != null) {return currentJo.Call<bool>("Ready_double_mfzs");} else {return false; }}
   public bool Open_double_mfzs() {if(currentJo != null) {return currentJo.Call<bool>("Open_double_mfzs");} else {return false; }}

   public void Show_dj_mfzs() {if(currentJo != null) { currentJo.Call<string>("Show_dj_mfzs");} }
   public bool Ready_dj_mfzs() {if(currentJo != null) {return currentJo.Call<bool>("Ready_dj_mfzs");} else {return false; }}
   public bool Open_dj_mfzs() {if(currentJo != null) {return currentJo.Call<bool>("Open_dj_mfzs");} else {return false; }}

   public void Show_home_mfzs() {if(currentJo != null) { currentJo.Call<string>("Show_home_mfzs");} }
   public bool Ready_home_mfzs() {if(currentJo != null) {return currentJo.Call<bool>("Ready_home_mfzs");} else {return false; }}
   public bool Open_home_mfzs() {if(currentJo != null) {return currentJo.Call<bool>("Open_home_mfzs");} else {return false; }}

   /// <summary>
   /// Unlike the Show_ calls, this one uses Call with no return type.
   /// </summary>
   public void OpenExitGame() {if(currentJo != null) { currentJo.Call("OpenExitGame");} }
   public bool IsExitGame() {if(currentJo != null) {return currentJo.Call<bool>("IsExitGame");} else {return false; }}

    /// <summary>
    /// Shows the home ad only when Ready_home_mfzs is true and Open_home_mfzs returns false; then
    /// GetDiamond waits on Home, and sound and system stay paused until the ad ends.
    /// </summary>
    public void GetDiamondWithAD() {
        if (Ready_home_mfzs() && Open_home_mfzs() == false) {
            Show_home_mfzs();

            // += adds GetDiamond again on each call, so two calls before a result run it twice and
            // grant the reward twice.
            Home += GetDiamond;
            BlSoundManager.Instance.PauseAll();

            // Ended by PauseOff in GetDiamond or in VigameAdFail.
            BlSystemInfo.PauseOn();
        } else {
            // Otherwise only a tip is shown; nothing is subscribed or paused.
            TipPop.GenerateTip("加载失败\n请检查网络是否正常", 1f);
        }
    }

    /// <summary>
    /// Runs through the Home event after a finished home ad. The ItemShop layer must be a
    /// UIItemShopLayer, or the cast throws.
    /// </summary>
    void GetDiamond() {
        GMB.OnGemMarketClicked();
        ((UIItemShopLayer)BlSingleton<UILayerController>.Instance.LayerArray[(int)UILayerController.GNBLayer.ItemShop]).PlayCrystalFlyEffect(10);
        // Invoke finds HidePause by its name, so renaming that method breaks this call.
        Invoke("HidePause", 0.05f);
        BlSoundManager.Instance.UnPauseAll();
        BlSystemInfo.PauseOff();
    }

    /// <summary>
    /// Hides the first active popup with the cloned name and decrements PopupCount to keep the
    /// count matching; if none is found, nothing changes.
    /// </summary>
    void HidePause() {
        GameObject Popup = GameObject.Find("UIOneButtonPopup(Clone)");
        if (Popup != null) {
            Popup.SetActive(false);
            BlSingleton<UILayerController>.Instance.PopupCount--;
        }
    }

    /// <summary>
    /// Loops for as long as the coroutine runs; diamondGO must be set in the Inspector. Off Android
    /// Ready_home_mfzs is false, so the button stays hidden.
    /// </summary>
    IEnumerator CheckDiamond() {
        while(true) {
            if (Ready_home_mfzs()) {
                diamondGO.SetActive(true);
            } else {
                diamondGO.SetActive(false);
            }
            // Polls once per second rather than each frame.
            yield return new WaitForSeconds(1.0f);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
