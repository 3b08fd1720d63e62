/*
 * Bridges the game and a native Android plugin. Each request method sends a function name and
 * string arguments to the Java class in SDK_JAVA_CLASS through Android_IOSPlugin, and the matching
 * instance method ending in CallBack takes the string reply. Replies are stored in the shared
 * static fields (package type, device id, notice state, video readiness, flags) or passed on to
 * purchases, menus and player rewards. Start must run first: it sets instance and fires the
 * startup queries whose callbacks fill those fields. The class also captures screenshots for
 * sharing, grants video and lucky-draw rewards, and keeps an on-screen log.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using Powerups;
using Item;
using Utils;

public class AlvaraHelper : MonoBehaviour
{

    public static bool firstLoading = true;
    #region Instances
    /// <summary>
    /// Assigned in Start, so it is null until this component has started.
    /// </summary>
    public static AlvaraHelper instance;
    #endregion


    private const string SDK_JAVA_CLASS = "com.alvara.U3dhelper.U3dPlugin"; 
    /// <summary>
    /// 分享内容
    /// </summary>
    private static string shareContent = string.Empty;

    /// <summary>
    /// 截图路径
    /// </summary>
    private static string imagePath=string.Empty;
    /// <summary>
    /// Last texture captured by CaptureScreen or PhotoLayoutCaptureScreen; ShowShareMenu displays
    /// it, so a capture must come before the menu is shown.
    /// </summary>
    private static Texture2D screenShot = null;
    #region Fields

    public static string payPosition = string.Empty;
    public static bool VideoLoad = false;
    /// <summary>
    /// Written only by U3dGetVideoReadyCallBack: "1" gives true and any other reply gives false.
    /// </summary>
    public static bool VideoReady = false;
    /// <summary>
    /// Picks the reward in U3dEndVideoADCallBack: true grants an extra life, false grants diamonds.
    /// SeeVideoGetLife clears it again.
    /// </summary>
    public static bool GetLife = false;
    public static bool MinPointPrice = false;
    public static string VersionName = "版本 1.0.0";
    public static string DeviceIMEI = "EC852FCF1CE21";
    /// <summary>
    /// Replaced by U3dGameNoticeCallBack; CheckNotice opens the notice only when it is "1".
    /// </summary>
    public static string NoticeState = "0";
    /// <summary>
    /// Read by other components to choose branding and panels, and replaced when
    /// U3dgetPackageTypeCallBack arrives.
    /// </summary>
    public static string packageType = AlvaraConstants.PACKAGETYPE_MM;
    public static string packageName = "MM";
    public static string channelID = AlvaraConstants.CHANNEL_ID;
    /// <summary>
    /// Becomes true only after the package type reply has been parsed, so until then packageType,
    /// packageName and channelID still hold their defaults.
    /// </summary>
    public static bool getPackageState = false;
    public static bool ShowOtherLogOut =false;
    public static bool OpenClaimPromocode = false;
    #endregion
    #region Unity Lifecycle

    /// <summary>
    /// Keeps the screen awake, publishes instance, then starts the startup queries; their replies
    /// come back later through the CallBack methods. ResetMovieCount runs here so the daily video
    /// count is checked on each launch.
    /// </summary>
    private void Start()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        instance = this;
        U3dgetPackageType();      
        ResetMovieCount();
        U3dgetDevice();
        U3dOpenClaimPromocode();
        U3dShowOtherLogout();
        U3dGameNoticeState();
    }

    #endregion



    /// <summary>
    /// 与Android的插件交互
    /// </summary>
	public static void  Android_IOSPlugin(string funcName, params object[] obj)
    {

        // Joins the arguments with a trailing comma for logging only; ("a","b") logs "a,b,".
        string log = string.Empty;
        if (obj != null && obj.Length > 0)
        {
            for (int i = 0; i < obj.Length; i++)
            {
                log += obj[i].ToString() + ",";

            }
        }

        Debug.Log("zplayhelper." + funcName + "(): " + log);
		// In the editor the call is only logged, so callbacks never arrive there and the fields
		// keep their defaults.
		if (!Application.isEditor) {
			try {
				Debug.Log (funcName);
				// The Java class handle is made on the first call and kept in jc_U3dPlugin for
				// every later call.
				if (jc_U3dPlugin == null) {
					jc_U3dPlugin = new AndroidJavaClass (SDK_JAVA_CLASS);
				}
				jc_U3dPlugin.CallStatic (funcName, obj);
			} catch (Exception ex) {
				Debug.LogError (ex.Message);

			}
		}
    }
    #region LOGIN

    /// <summary>
    /// 调用原生登陆接口
    /// </summary>
    public static void U3dLogin()
    {
        Android_IOSPlugin("U3dLogin");
    }

    private static AndroidJavaClass jc_U3dPlugin;//调用Android端写的那个类
    /// <summary>
    /// 返回Tag
    /// </summary>
    /// <param name="loginstate"></param>
    public void U3dLoginCallBack(string loginstate)
    {
        Debug.Log("AlvaraHelper.GetUserInfoCallBack:" + loginstate);
        // Only "0" starts the load of the "loading" scene; any other reply is only logged.
        if (loginstate == "0")//登陆成功
        {
            StartCoroutine(LoadGameAsync());
        }
    }
    #endregion
    /// <summary>
    /// 自动加载下一个关卡
    /// </summary>
    IEnumerator LoadGameAsync()
    {
        yield return Application.LoadLevelAsync("loading");
    }
    #region 分享

    /// <summary>
    /// 微信好友原生
    /// </summary>
    public static void U3dShareToFriendsWeiXin()
    {
		Android_IOSPlugin("U3dShareToFriendsWeiXin",getShareInfo());
    }
    /// <summary>
    /// 微信好友回调
    /// </summary>
    /// <param name="sharestate"></param>
    public void U3dShareToFriendsWeiXinCallBack(string sharestate)
    {

		Debug.Log ("AlvaraHelper.U3dShareToFriendsWeiXinCallBack:" + sharestate);
	}
    /// <summary>
    /// 微博好友原生
    /// </summary>
    public static void U3dShareToFriendsWeiBo()
    {
        Android_IOSPlugin("U3dShareToFriendsWeiBo", getShareInfo());
        // Closes the share menu right after handing the content to the plugin.
        Menus.instance.facebookShareMenu.menuBase.Deactivate();
    }


    /// <summary>
    /// 微博好友回调
    /// </summary>
    /// <param name="sharestate"></param>
    public void U3dShareToFriendsWeiBoCallBack(string sharestate)
    {
        GameEventManager.instance.NotifyWeiBoShareSuccess();
        Debug.Log("AlvaraHelper.U3dShareToFriendsWeiBoCallBack:" + sharestate);
    }
    /// <summary>
    /// 组织所有发送消息接口
    /// </summary>
    private static string[] getShareInfo()
    {
		Localization localization = Localization.instance;

        // Argument order is fixed: text first, then the screenshot file path. Both keep whatever
        // was last set, so ShareContent and a capture should come before a share call.
        string[] info = new string[2];
        info[0] = shareContent;
		info [1] = imagePath;
		Debug.Log (imagePath);		
        return info;

    }

    public static void ShowShareMenu()
    {
        Menus.instance.facebookShareMenu.menuBase.Activate();
        Menus.instance.facebookShareMenu.SetRender(screenShot);
        Menus.instance.facebookShareMenu.SetDefaultCaption(shareContent);
        Menus.instance.facebookShareMenu.SetCaption(null);
    }

    /// <summary>
    /// 截屏动作
    /// </summary>
    public static void CaptureScreen()
    {
        // Renders only the camera that draws the UI layer and writes it to the temp screenshot
        // path, replacing imagePath and screenShot.
        Camera currentUiCamera = NGUITools.FindCameraForLayer (MainController.instance.GetUILayer ());
		Camera[] camerasToCapture = new Camera[]{currentUiCamera};
		imagePath = MainController.instance.platform.GetScreenshotPath ("temp/screenshot.png");
        screenShot = Capture.CaptureScreenshotToPathTexture2D(camerasToCapture, imagePath);
    }
    #endregion
	/// <summary>
	/// 捞姿成片分享上传图片
	/// </summary>
	public static  void  PhotoLayoutCaptureScreen()
	{
		Camera currentUiCamera = NGUITools.FindCameraForLayer (LayerMask.NameToLayer("PhotoLayer"));
        Camera cameraPhotoLayer = null;
        // Looks for the camera by its object name and activates it so that it can render. The same
        // temp file path is reused, so this overwrites the previous capture.
        foreach (Camera tempCamera in Camera.allCameras)
        {
            if (tempCamera.name == "CameraPhotoLayer")
            {
                cameraPhotoLayer = tempCamera;
                cameraPhotoLayer.gameObject.SetActive(true);
                break;
            }
        }
		Camera[] camerasToCapture = new Camera[]{cameraPhotoLayer};
		imagePath = MainController.instance.platform.GetScreenshotPath ("temp/screenshot.png");
		screenShot = Capture.CaptureScreenshotToPathTexture2D(camerasToCapture, imagePath);
	}
    #region Fields 分享的内容

    public static string ShareContent
    {
        set
        {
            shareContent = value;
        }
        get
        {
            return shareContent;
        }
    }
    #endregion
    #region Functions	
    public static string getFilePath(string filename)
    {
        return Application.persistentDataPath + "/" + filename;
    }

    #endregion

    #region 支付系统
    /// <summary>
    /// Sends the pay point and product id; the result comes back through U3dPayInfoCallBack.
    /// </summary>
    public static void U3dPay(string paypoint,string productID)
	{
		string[] info = new string[2];
		info [0] = paypoint;
		info[1]=productID;
		Android_IOSPlugin("U3dPay", info);
	}
    /// <summary>
    /// Builds a receipt for one unit with empty receipt data for the purchase manager.
    /// </summary>
    private PurchaseReceipt CreatePurchaseReceipt(string productId)
    {
        PurchaseReceipt instance = new PurchaseReceipt();
        instance.productId = productId;
        instance.quantity = 1;
        instance.receiptData = string.Empty;
        return instance;
    }
	/// <summary>
	/// tag  0 支付成功 1 支付失败  2 支付取消
	/// paypoint每个道具的id
	/// </summary>
	/// <param name="payinfo">tag|paypoint</param>
	public void U3dPayInfoCallBack(string payinfo)
	{
        Debug.Log("AlvaraHelper.U3dPayInfoCallBack:" + payinfo);
		// The reply is "tag|paypoint". When it has exactly three parts, the last two are joined
		// again: "0|12|ab" gives tag "0" and paypoint "12|ab". Tag 0 means success, 1 failure and
		// 2 cancel; any other tag is ignored.
		string[] info = payinfo.Split ('|');
		string tag = info [0];
        string paypoint = info[1];
        if(info.Length == 3)
        {
            paypoint = info[1] + "|" + info[2];
        }
        Debug.Log("AlvaraHelper.U3dPayInfoCallBack:paypoint=" + paypoint);	
		if (tag == "0") {
			
			IAPManager.purchaseManager.OnPurchaseSuccessful (CreatePurchaseReceipt (paypoint));
		} else if (tag == "1") {
			IAPManager.purchaseManager.OnPurchaseFailed (paypoint);
		} else if (tag == "2") {
			IAPManager.purchaseManager.OnPurchaseCancelled (paypoint);
		}
		// Whatever the result, a paused game resumes through its countdown after the pay flow
		// ends.
		if(MainGame.instance!=null &&MainGame.instance.gamePaused){
			MainGame.instance.MenusResumePausedGameCountDown ();
		}
    }
    #endregion
    #region 声音系统

    public static void U3dgetMusic()
    {
        Android_IOSPlugin("U3dgetMusic");
    }

    public void U3dgetMusicCallBack(string musicOn)
    {
        Debug.Log("AlvaraHelper.U3dgetMusicCallBack!" + musicOn);
        // Only "1" switches audio on; every other reply, including an empty one, switches it off.
        if (musicOn.Equals("1"))
        {
            setMusicOn();
        }
        else {
           
            setMusicOff();
        }
    }

    /// <summary>
    /// Music and sound are always switched together and stored in Prefs, so U3dEndVideoADCallBack
    /// can restore them later.
    /// </summary>
    public static void setMusicOn()
    {
        Prefs.SetValue("music", true);
        Prefs.SetValue("sound", true);
        SettingManager.instance.SetMusic(true);
        SettingManager.instance.SetSound(true);
    }
    public static void setMusicOff()
    {
        Prefs.SetValue("music", false);
        Prefs.SetValue("sound", false);
        SettingManager.instance.SetMusic(false);
        SettingManager.instance.SetSound(false);
    }
    #endregion
    #region 统计系统
    public static void U3dEventStatistics(string u3deventid)
    {
        string[] info = new string[1];
        info[0] = u3deventid;
        Android_IOSPlugin("U3dEventStatistics", info);
    }
    /// <summary>
    /// 统计回调
    /// </summary>
    /// <param name="Eventstate">返回传入的参数id</param>
    public void U3dEventStatisticsCallBack(string Eventstate)
    {
        Debug.Log("AlvaraHelper.U3dEventStatisticsCallBack: " + Eventstate);
    }
    /// <summary>
    /// u3deventid 代表Bundle里面的信息, times delay时间
    /// </summary>
    /// <param name="u3deventid"></param>
    /// <param name="times"></param>
    public static void U3dPushNotification(string u3deventid, string times)
    {
        string[] info = new string[2];
        info[0] = u3deventid;
        // Only the part before the first '.' is sent, so "30.5" becomes "30".
        info[1] = times.Split('.')[0];
        Android_IOSPlugin("U3dPushNotification", info);
    }
    #endregion 
    #region SDK广告
    /// <summary>
    /// 弹窗广告
    /// </summary>
    public static void U3dAdvertisementPop()
    {
        Android_IOSPlugin("U3dAdvertisementPop");
    }
    /// <summary>
    /// 关闭弹窗广告
    /// </summary>
    public static void U3dAdvertisementPopClose()
    {
        Android_IOSPlugin("U3dAdvertisementPopClose");
    }
    /// <summary>
    /// Banner广告
    /// </summary>
    public static void U3dAdvertisementBanner()
    {
        Android_IOSPlugin("U3dAdvertisementBanner");
    }
    /// <summary>
    /// 关闭Banner广告
    /// </summary>
    public static void U3dAdvertisementBannerClose()
    {
        Android_IOSPlugin("U3dAdvertisementBannerClose");
    }
    #endregion
    #region 广告视频
    /// <summary>
    /// 查询视频是否准备好
    /// </summary>
    public static void U3dGetVideoReady()
    {
        Android_IOSPlugin("U3dGetVideoReady");
    }
	public void U3dGetVideoReadyCallBack(string strState)
	{
		if (strState=="1") {
			VideoReady=true;	
		} else {
			VideoReady=false;
		}
		Debug.Log("AlvaraHelper.U3dGetVideoReadyCallBack!"+strState);
	}
    /// <summary>
    /// 观看视频广告
    /// </summary>
    public static void U3dPlayVideoAD()
    {
        // Mutes the game for the ad without touching Prefs, so the stored choices survive for the
        // restore step.
        SettingManager.instance.SetMusic(false);
        SettingManager.instance.SetSound(false);
        Android_IOSPlugin("U3dPlayVideoAD");
    }
    public void U3dEndVideoADCallBack(string hasSee)
    {
        // Restores audio from Prefs; a missing key counts as off.
        SettingManager.instance.SetMusic(Prefs.GetBool("music", false));
        SettingManager.instance.SetSound(Prefs.GetBool("sound", false));
        // Only "1" grants a reward; any other reply shows the no-video alert.
        if (hasSee == "1")
        {
            Debug.Log("AlvaraHelper.U3dEndVideoADCallBack!");
            if (GetLife)
            {
                SeeVideoGetLife();
            }
            else
            {
                SeeVideoGetDiamond();
            }
        }
        else
        {
			Menus.instance.infoAlert.Show(LocalizationUtils.Get("NoVideoToSee"),Utils.LocalizationUtils.Get("OK"));
        }

    }
    #endregion

    #region 看视频获取钻石
    public static void SeeVideoGetDiamond()
    {
        // Allows at most three rewards between resets. Counts 0, 1 and 2 each grant 5 cash, and
        // the fourth view grants nothing.
        if (Prefs.GetInt(AlvaraConstants.MOVIE_COUNT, 0) < 3)
        {
            MainController.instance.localPlayer.AddCash(5);
            Menus.instance.purchaseFinishedMenu.Show("5" + LocalizationUtils.Get("Diamond"));
            Prefs.SetValue(AlvaraConstants.MOVIE_COUNT, Prefs.GetInt(AlvaraConstants.MOVIE_COUNT, 0) + 1);
            GameEventManager.instance.NotifySeeMovieGetDiamond("5" + LocalizationUtils.Get("Diamond"));
            Menus.instance.movieButton.refreshLable();
            hideRedPointTopPoint();
        }
    }
    #endregion

    #region 看视频获取生命

    public static void SeeVideoGetLife()
    {
        MainGame.instance.ProtectSpeed = 5;
        LocalPlayer player = MainController.instance.localPlayer;
        GameEventManager.instance.NotifySeeMovieGetLife();
        // Adds an item made from the IngameExtraLifePowerupDescription with id 60014, then closes
        // the popup and lets the game continue.
        player.AddItem(DescriptionDatabase.FindDescription<Powerups.IngameExtraLifePowerupDescription>(60014).CreateItem());
        Menus.instance.extraLifePopupMenuSeeMovie.menuBase.Deactivate();
        MainGame.instance.OnExtraLifePopupCompleted();
        GameEventManager.instance.NotifyPurchasedIngameExtraLife();
        GetLife = false;
    }
    #endregion

    #region 重置
    public static void ResetMovieCount()
    {
        // Clears the daily video count when the stored year is earlier, or when the day of year is
        // earlier within the same year. A missing key returns the default DateTime, whose year is
        // earlier than the current one, so the first run always resets.
        DateTime time = Prefs.GetDateTime(AlvaraConstants.MOVIE_DAY_TIME, new DateTime());
        if (time.Year < DateTime.Now.Year)
        {
            Prefs.SetValue(AlvaraConstants.MOVIE_DAY_TIME, DateTime.Now);
            Prefs.SetValue(AlvaraConstants.MOVIE_COUNT, 0);
        }
        else
        {
            if (time.DayOfYear < DateTime.Now.DayOfYear)
            {
                Prefs.SetValue(AlvaraConstants.MOVIE_DAY_TIME, DateTime.Now);
                Prefs.SetValue(AlvaraConstants.MOVIE_COUNT, 0);
            }
        }
    }
	#endregion

    #region 关闭红色小角标
    public static void hideRedPointTopPoint() {
        Menus.instance.RedPointTop.SetActive(false);
    }
    #endregion
    #region 最廉价钻石价格
    public static void U3dgetMinPricePoint()
    {
        Android_IOSPlugin("U3dgetMinPricePoint");
    }
    public void U3dgetMinPricePointCallBack(string MinPricePoint)
    {
        Debug.Log("AlvaraHelper.U3dgetMinPricePointCallBack!" + MinPricePoint);
        // Only "1" sets the flag; nothing here clears it again.
        if (MinPricePoint.Equals("1"))
        {
            MinPointPrice = true;
        }
    }
    #endregion

    #region 得到版本名称
    public static void U3dgetVersionName()
    {
        Android_IOSPlugin("U3dgetVersionName");
    }
    public void U3dgetVersionNameCallBack(string strVersionName)
    {
        Debug.Log("AlvaraHelper.U3dgetVersionNameCallBack!" + strVersionName);
        // Prefixes the native version string with AlvaraConstants.VERSION.
        VersionName = AlvaraConstants.VERSION + strVersionName;
    }
    #endregion

    #region 获取手机设备号
    public static void U3dgetDevice()
    {
        Android_IOSPlugin("U3dgetDevice");
    }
    public void U3dgetDeviceCallBack(string imei)
    {
        Debug.Log("U3dgetDeviceCallBack  imei"+imei);
        DeviceIMEI =imei;
    }
    #endregion

    #region 游戏公告显示在游戏界面
    /// <summary>
    /// 检查游戏公告显示
    /// </summary>
    public static void CheckNotice() {
        // Only state "1" requests the notice; "0", "2" and any other value do nothing.
        switch (NoticeState)
        {
            case "0":
                break;
            case "1":
                U3dGameNotice();
                break;
            case "2":
                break;
            default:
                break;
        }
    }
    public static void U3dGameNotice()
    {
        Android_IOSPlugin("U3dGameNotice");
    }
    public static void U3dGameNoticeState()
    {
        Android_IOSPlugin("U3dGameNoticeState");
    }
    public void U3dGameNoticeCallBack(string notice)
    {
        Debug.Log("AlvaraHelper.U3dGameNoticeCallBack!" + notice);
        NoticeState = notice;
    }
    #endregion
    #region 获取包类型
    public static void U3dgetPackageType()
    {
        Android_IOSPlugin("U3dgetPackageType");
    }
    public void U3dgetPackageTypeCallBack(string packageTypeAndName)
    {
        Debug.Log("AlvaraHelper.U3dgetPackageTypeCallBack!" + packageTypeAndName);
        // "A|B" sets packageType to A, and packageName and channelID to B. A reply with no '|'
        // sets both packageType and packageName to it and keeps the default channelID.
        string[] types = packageTypeAndName.Split('|');
        packageType = types[0];
        if (types.Length == 2)
        {
            packageName = types[1];
            channelID = types[1];
        }
        else {
            packageName = types[0];
        }
        if (packageType == AlvaraConstants.PACKAGETYPE_CM)
        {
            // Only the CM package type asks the plugin for the music setting.
            U3dgetMusic();
        }
        getPackageState = true;
    }
    #endregion

    #region 展示别处登陆
    public static void U3dShowOtherLogout()
    {
        Android_IOSPlugin("U3dShowOtherLogout");
    }
    public void U3dShowOtherLogoutCallBack(string logout)
    {
        Debug.Log("AlvaraHelper.U3dShowOtherLogoutCallBack!" + logout);
        // Only "1" sets the flag, and it is never cleared here.
        if (logout == "1")
        {
            ShowOtherLogOut = true;
        }
       
    }
    public static void U3dLogoutGame()
    {
        Android_IOSPlugin("U3dLogoutGame");
    }
    public void U3dLogoutGameCallBack(string logout)
    {
        Debug.Log("AlvaraHelper.U3dLogoutGameCallBack!" + logout);
        if (logout == "1")
        {
            // Quits the application only when the logout is confirmed with "1".
            Application.Quit();
        }
    }
    #endregion

    #region 兑换码
    public static void U3dOpenClaimPromocode()
    {
    
        Android_IOSPlugin("U3dOpenClaimPromocode");
    }
    public void U3dOpenClaimPromocodeCallBack(string open)
    {
        Debug.Log("AlvaraHelper.U3dOpenUpdatePhoneNumnerCallBack!" + open);
        if (open == "1")
        {
            OpenClaimPromocode = true;
        }
    }
    public static void U3dClaimPromocode(string code)
    {
        string[] info = new string[1];
        info[0] = code;
        Android_IOSPlugin("U3dClaimPromocode",info); 
    }
    public void U3dClaimPromocodeCallBack(string code)
    {
        // Hands the raw reply to a new ClaimPromocodeButton for parsing.
        ClaimPromocodeButton claim = new ClaimPromocodeButton();
        claim.ParseResponseSDK(code);
    }
    #endregion

    #region 游戏推送
    /// <summary>
    /// 游戏开启推送插件
    /// </summary>
    public static void U3dLoadGamePush()
    {
        Android_IOSPlugin("U3dLoadGamePush");
    }
    #endregion
    public void GetUserFriendsCallBack(string[] friends)
    {
        for (int i = 0; i < friends.Length; i++)
        {

            Debug.Log("AlvaraHelper.friends:" + friends[i]);
        }

    }

    /// <summary>
    /// 玩家个人信息回调
    /// </summary>
    /// <param name="userInfo">玩家个人信息</param>
    public void GetUserInfoCallBack(string userInfo)
    {
        Debug.Log("AlvaraHelper.GetUserInfoCallBack:" + userInfo);


    }

    #region 免费抽奖
    public float Luckydraw()
    {
		int y = 0;
		Debug.Log("y"+y);
        // Range with int bounds excludes the upper one, so roll is 1 to 999. Resulting angles: 1
        // gives 0, 2–10 gives 315, 11–15 gives 135, 16–115 gives 45, 116–315 gives 270, 316–324
        // gives 90, 325–624 gives 225 and 625–999 gives 180. That is 1, 9, 5, 100, 200, 9, 300 and
        // 375 chances out of 999.
        int roll = UnityEngine.Random.Range (1, 1000);
		Debug.Log ("x"+roll);
        if (roll == 1)
        {
            Debug.Log("实物");
            return 0;
        }
        if (roll > 15 && roll <= 115)
        {
            return 45;
        }
        if (roll > 315 && roll <= 324)
        {
            return 90;
        }
        if (roll > 10 && roll <= 15)
        {
            return 135;
        }
        if (roll > 624 && roll <= 999)
        {
            return 180;
        }
        if (roll > 324 && roll <= 624)
        {
            return 225;
        }
        if (roll > 115 && roll <= 315)
        {
            return 270;
        }
        if (roll > 1 && roll <= 10)
        {
            return 315;
        }
        return 0;
    }
    /// <summary>
    /// Grants the reward for one Luckydraw angle and returns its key. Angles 0 and 270 only return
    /// a key and grant nothing here; any other angle returns an empty string.
    /// </summary>
    public string CheckAngle(float angle)
    {
        string reward = string.Empty;
        if (angle == 0)
        {
			reward = "choujiang";
        }
        else if (angle == 45)
        {
            MainController.instance.localPlayer.AddCoins(1500);
			reward = "1500icons";
        }
        else if (angle == 90)
        {
            MainController.instance.localPlayer.AddCoins(20000);
			reward = "20000icons";
        }
        else if (angle == 135)
        {
            MainController.instance.localPlayer.AddCash(50);
			reward = "50zuan";
        }
        else if (angle == 180)
        {
            AddItem(60005, 2);
			reward ="TXWH";
        }
        else if (angle == 225)
        {
            AddItem(60011, 2);
			reward ="rock2";
        }
        else if (angle == 270)
        {
			reward = "ZJZL";
        }
        else if (angle == 315)
        {
            MainController.instance.localPlayer.AddCash(20);
			reward ="20zuan";
        }

        return reward;
    }

	/// <summary>
	/// Applies the same mapping to each angle in order and grants every reward, so a list of two
	/// 45s adds 3000 coins in total.
	/// </summary>
	public string[] CheckAngle(List<float>angles)
	{
		string[] rewards = new string[angles.Count];
		for (int i=0; i < angles.Count; i++) {
			rewards[i]=string.Empty;
			if (angles[i] == 0)
			{
				rewards[i] = "choujiang";
			}
			else if (angles[i] == 45)
			{
				MainController.instance.localPlayer.AddCoins(1500);
				rewards[i] = "1500icons";
			}
			else if (angles[i] == 90)
			{
				MainController.instance.localPlayer.AddCoins(20000);
				rewards[i] = "20000icons";
			}
			else if (angles[i] == 135)
			{
				MainController.instance.localPlayer.AddCash(50);
				rewards[i] = "50zuan";
			}
			else if (angles[i] == 180)
			{
				AddItem(60005, 2);
				rewards[i] ="TXWH";
			}
			else if (angles[i] == 225)
			{
				AddItem(60011, 2);
				rewards[i] ="rock2";
			}
			else if (angles[i] == 270)
			{
				rewards[i] = "ZJZL";
			}
			else if (angles[i] == 315)
			{
				MainController.instance.localPlayer.AddCash(20);
				rewards[i] ="20zuan";
			}
			
			
		}
		return rewards;
	}
    /// <summary>
    /// Merges the item into one stack: the held stack is removed and replaced by a new item whose
    /// count is the old count plus deltaValue. Holding 3 with a delta of 2 leaves one stack of 5;
    /// with no held stack the count is just deltaValue.
    /// </summary>
    public void AddItem(int id, int deltaValue)
    {

        PowerupDescription description = DescriptionDatabase.FindDescription(id) as PowerupDescription;
        BaseItem newItem = description.CreateItem();
        int count = 0;
        //获取玩家身上的糖果数量
        BaseItem item = MainController.instance.localPlayer.FindItem(description);
        if (item != null)
        {
            count = item.stackable.count;
            MainController.instance.localPlayer.RemoveItem(item);
        }
        //添加上一个包裹中糖果的数量
        newItem.stackable.count = count + deltaValue;
        //重新添加物品
        MainController.instance.localPlayer.AddItem(newItem);
    }
    #endregion
    /// <summary>
    /// Keeps the most recent messages for the on-screen log; Log caps it at 35.
    /// </summary>
    static Queue<string> logs = new Queue<string>();

    public static void Log(string message)
    {
        Debug.Log(message);
        logs.Enqueue(message);
        if (logs.Count < 1)
            return;
        // One message is dropped after each enqueue past the cap, so the queue stays at 35.
        if (logs.Count > 35)
            logs.Dequeue();

        string shown = string.Empty;

        for (int i = 0; i < logs.Count; i++)
        {
            string s = logs.ToArray()[i];
            // Splits each message into 80-character pieces, all prefixed with the same index. A
            // 170-character message becomes pieces of 80, 80 and 10.
            while (s.Length > 80)
            {
                shown += "\n" + i + " " + s.Substring(0, 80);
                s = s.Substring(80, s.Length - 80);
            }
            shown += "\n" + i + " " + s;
        }


        // The text is shown only if an object named "Debug Text2" exists; the first GUIText among
        // its children receives it.
        GameObject go = GameObject.Find("Debug Text2");
        if (go != null)
        {
            GUIText label = go.GetComponentsInChildren<GUIText>()[0];
            label.text = shown;

        }
    }
}

/// <summary>
/// Description read from XML that holds a package id and a score URL; both stay null when their
/// attribute is missing.
/// </summary>
internal class appScoreDescription : Description
{
    public string packageName;
    public string appScoreUrl;


    public override void InitializeFromXml(XElement element)
    {
        base.InitializeFromXml(element);
        this.packageName = Description.ParseStringXmlAttribute(element, "packageid", null);
        this.appScoreUrl = Description.ParseStringXmlAttribute(element, "url", null);
    }
}
