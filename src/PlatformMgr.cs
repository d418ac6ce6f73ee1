/*
 * Connects the game to a native mobile SDK and to the game's own login and order servers, and
 * keeps all session state in one shared instance that is created on first use. The platform id
 * picks rows from several tables keyed by id: display name, channel, bundle id, pay notify url and
 * app ids. InitSDK must therefore run before those lookups mean anything. Login flows from the
 * native login to VerifyLoginFromSDK, which posts the SDK reply to the login server, and
 * VerifyComplete then decides success. Payment flows from Pay (order request) to
 * GetPayOrderComplete, then SDKPay and SDKPayComplete. Results reach the rest of the game through
 * SendMessage on GameModel or its children.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Game_Platform;
using System.Net.NetworkInformation;
using System;
using Game_Statistic;
using System.IO;

namespace Game_Platform
{
	/// <summary>
	/// Methods pass data through instance fields rather than arguments. For example, Pay stores the
	/// buyer and price, and SDKPay reads them later, after the order server has replied.
	/// </summary>
	public class PlatformMgr
	{
		private const int EXCHANGE_RATE = 10;
		private const string GAME_NAME = "御龙无双";
		private const string FB_SHARE_IMAGE_NAME = "fb_share.png";
		
		public string loginUid = string.Empty;
		public string gameVersion = string.Empty;
		/// <summary>
		/// This is only a starting value. InitSDK replaces it from the platform table, and
		/// InitSDKComplete replaces it again with the native init message.
		/// </summary>
		public string platformName = "XY";
		/// <summary>
		/// InitSDK replaces this from GetPlatformChannel unless the build counts as internal, in
		/// which case this default is kept and sent with orders.
		/// </summary>
		public string platformChannel = "test_channel";
		/// <summary>
		/// Sent in order requests and role reports. SDKPay forwards the real value only for
		/// official platforms and sends "0" for all others.
		/// </summary>
		public int serverID = 1;
		public string serverName = string.Empty;
		public string platformUid = string.Empty;
		public string gameUserName = string.Empty;
		/// <summary>
		/// Holds the whole raw body of the last login verification reply, and is set even when that
		/// reply reports failure.
		/// </summary>
		public string gameSign = string.Empty;
		/// <summary>
		/// Filled from the login verification reply. GetPayOrderComplete later puts it in payExt1
		/// for platform 26.
		/// </summary>
		private string platformAccessToken = string.Empty;
		private string loginToken = string.Empty;
		/// <summary>
		/// Raw ext string from the SDK login reply. Platform 28 parses it as JSON at login and
		/// again when it builds its pay messages.
		/// </summary>
		private string loginExt = string.Empty;
		private string productID = string.Empty;
		private string payContent = string.Empty;
		/// <summary>
		/// Order id, order time and the two extension fields below come from the order server reply
		/// in GetPayOrderComplete. They are passed unchanged to the native pay call.
		/// </summary>
		private string payOrder = string.Empty;
		private string orderTime = string.Empty;
		private string payExt1 = string.Empty;
		private string payExt2 = string.Empty;
		private string m_partyName = string.Empty;
		private string bundleID = string.Empty;
		/// <summary>
		/// Looked up by platform id in InitSDKComplete. Ids without a row in the notify table set
		/// this to null.
		/// </summary>
		public string payNotifyUrl = string.Empty;
		/// <summary>
		/// Empty until InitSDKComplete fills it with Unity's device identifier. Pay and the device
		/// report read it through GetDeviceID and the field.
		/// </summary>
		public string imei = string.Empty;
		/// <summary>
		/// Read by Pay and GetDeviceID1. GetMacAddress returns an address without writing it here,
		/// so this keeps whatever a caller assigns.
		/// </summary>
		public string macAddress = string.Empty;
		public string idfa = string.Empty;
		public string idfv = string.Empty;
        public string appVersion = string.Empty;
        private string weltevelLoginType = string.Empty;
        private static PlatformMgr m_instance;
        /// <summary>
        /// The default 0 makes IsInternalVersion true until InitSDK sets the id, so any call made
        /// before that takes the internal shortcuts.
        /// </summary>
        public int platformID;
        private Dictionary<int, string> m_platformList;
        private Dictionary<int, string> m_appidList;
        /// <summary>
        /// One-shot callbacks: each is invoked at most once and cleared right after. A repeated
        /// completion message therefore does nothing.
        /// </summary>
        private PlatInitDelegate initDelFun;
        private PlatInitDelegate initcheckfun;
        public bool isLogin;
        /// <summary>
        /// Stored by Login and fired once. It fires at once for internal builds, or otherwise only
        /// after the server confirms the login in VerifyLoginSucceed.
        /// </summary>
        private Action loginCallback;
        public int gameUid;
        public int gameUserLevel;
        private double payMoney;
        private int m_balance;
        private int m_vipLevel;
        /// <summary>
        /// Built on first use by ProductPayNotifyUrlList and then reused.
        /// </summary>
        private Dictionary<int, string> m_payNotifyUrlList;
        /// <summary>
        /// The success and failure slots are shared by AndroidStartDownLoadGame and InstallGame.
        /// DownLoadGameEnd clears all three download slots together.
        /// </summary>
        private Action downLoadGameSucceed;
        private Action downLoadGameFail;
        private DownLoadGameProgressDelegate downLoadGameProgress;
        /// <summary>
        /// Added to the UI camera for one capture and destroyed in ScreenshotCallback.
        /// </summary>
        private ScreenshotHelper m_screenshotHelper;
        public static PlatformMgr instance
        {
            get
            {
                // Created on first access and reused afterwards, so the constructor's setup
                // (listener object and platform table) runs once through this path.
                if (m_instance == null)
                {
                    m_instance = new PlatformMgr();
                }
                return m_instance;
            }
        }

        /// <summary>
        /// Creates the persistent listener object and caches the platform table. Calling the
        /// constructor directly instead of using instance creates another listener object.
        /// </summary>
        public PlatformMgr()
        {
            InitPlatformListener();
            InitPlatformList();
        }

        private void InitPlatformListener()
        {
            GameObject go = new GameObject();
            go.name = "PlatformListener";
            go.AddComponent<PlatformListener>();
            // DontDestroyOnLoad keeps the listener alive across scene loads, so it outlives the
            // scene that first touched PlatformMgr.
            UnityEngine.Object.DontDestroyOnLoad(go);
        }

        private void InitPlatformList()
        {
        	// This table is cached for InitSDK. The other static tables are rebuilt on every call.
        	m_platformList = GetPlatformList();
        }

        /// <summary>
        /// Picks the platform, resolves its name and channel, and asks the native side to
        /// initialise with the persistent data path. Completion arrives later through
        /// InitSDKComplete, which fires delFun once. With the fixed id 67, platformName and
        /// platformChannel both become "HXENWOF".
        /// </summary>
        public void InitSDK(PlatInitDelegate delFun, string persistentPath)
        {
            initDelFun = delFun;
            platformID = 67;//还没确定好platform渠道的 暂时写成cp用的渠道
            // TryGetValue overwrites platformName even on a miss, leaving it null rather than
            // keeping "XY". Any id chosen here needs an entry in GetPlatformList.
            m_platformList.TryGetValue(platformID, out platformName);
            Debug.Log("~~~~InitSDK platformName = " + platformName);
            // Internal ids (0 or below) keep the default channel. Id 67 is not internal, so the
            // channel table is read.
            if (!IsInternalVersion())
            {
                Dictionary<int, string> list = GetPlatformChannel();
                list.TryGetValue(platformID, out platformChannel);
            }
            Debug.Log("~~~~InitSDK platformChannel = " + platformChannel);
            // The native HXInit call starts the asynchronous SDK setup; game init waits for
            // InitSDKComplete.
            AndroidSDKHelper.FuncCall("HXInit", persistentPath);
        }

        /// <summary>
        /// Resolves the bundle id for the current platform. Internal builds fire the callback
        /// immediately; other builds wait for CheckComplete. Because it reads platformID, calling
        /// it before InitSDK sees id 0 and takes the internal path.
        /// </summary>
        public void AppsCheck(PlatInitDelegate delFun)
        {
            initcheckfun = delFun;

            Dictionary<int, string> dict = GetBundleIDList();
            dict.TryGetValue(platformID, out bundleID);
            if (IsInternalVersion())
            {
                if (initcheckfun != null)
                {
                    initcheckfun.Invoke();
                    initcheckfun = null;
                }
            }
        }

        /// <summary>
        /// Fires the pending check callback once. A second call, or a call with nothing pending,
        /// does nothing. The message text is not read.
        /// </summary>
        public void CheckComplete(string msg)
        {
            if (initcheckfun != null)
            {
                initcheckfun.Invoke();
                initcheckfun = null;
            }
        }

        public void InitSDKComplete(string msg)
        {
            // The table must exist before the lookup below. The builder returns early when it has
            // already been built.
            ProductPayNotifyUrlList();
            m_payNotifyUrlList.TryGetValue(platformID, out payNotifyUrl);


            // Order matters here: the logger receives the table name before platformName is
            // replaced by the native message.
            Logger.platChannel = platformName;
            platformName = msg;
            imei = SystemInfo.deviceUniqueIdentifier;
            Debug.Log("~~~~~~~~~~~~~imei: " + imei);
            Debug.Log("~~~~~InitSDKComplete platformName " + platformName);

            // The bundle id is resolved again so that Pay can build store product ids even when
            // AppsCheck was never called.
            Dictionary<int, string> dict = GetBundleIDList();
            dict.TryGetValue(platformID, out bundleID);
            
            if (initDelFun != null)
            {
                // Runs the game's init continuation and then clears it, so later completion
                // messages cannot run it twice.
                initDelFun.Invoke();
                initDelFun = null;
            }
        }

        /// <summary>
        /// Stores the callback for VerifyLoginSucceed. For internal ids the login counts as done at
        /// once and the callback fires here. The native HXLogin call is made in both cases.
        /// </summary>
        public void Login(Action callback = null)
        {
            loginCallback = callback;
            
            if (IsInternalVersion())
            {
                isLogin = true;
                if (loginCallback != null)
                {
                    loginCallback.Invoke();
                    loginCallback = null;
                }
            }
            
            AndroidSDKHelper.FuncCall("HXLogin");
        }

        public void Relogin()
        {
            // Only the flag is reset. Tokens, uids and the last verification body stay in their
            // fields until the next login overwrites them.
            isLogin = false;
            GameObject gameModel = GameObject.Find("GameModel");
            if (gameModel != null)
            {
                gameModel.SendMessage("Relogin", SendMessageOptions.DontRequireReceiver);
            }
        }

        public void ShowUserCenter()
        {
        }

        /// <summary>
        /// 支付调用入口
        /// </summary>
        /// <param name="itemID">item id</param>
        /// <param name="money">price</param>
        /// <param name="content">order content</param>
        /// <param name="uid">uid</param>
        /// <param name="userName">user name</param>
        /// <param name="userLevel">user level</param>
        /// <param name="appStoreProductID">appstore productid</param>
        /// <param name="balance">balance</param>
        /// <param name="vipLevel">vip level</param>
        /// <param name="partyName">party name</param>
        public void Pay(int itemID, double money, string content, int uid, string userName, int userLevel, string appStoreProductID, int balance, int vipLevel, string partyName)
        {
            // These fields hold the request for SDKPay, which runs only after the order server
            // replies in GetPayOrderComplete.
            productID = itemID.ToString();
            payMoney = money;
            payContent = content;
            gameUid = uid;
            gameUserName = userName;
            gameUserLevel = userLevel;
            m_balance = balance;
            m_partyName = partyName;
            m_vipLevel = vipLevel;

            // Official platforms use a store product id built from the bundle id. For example,
            // bundle "com.a.b" and appStoreProductID "gold1" give "com.a.b.gold1". Other platforms
            // keep the item id as text.
            if (IsOfficialPlatform())
            {
                productID = bundleID + "." + appStoreProductID;
            }

            string systemVersion = string.Empty;
            // Left empty on any runtime other than Android or iPhone, such as the editor.
            if(Application.platform == RuntimePlatform.Android)
            {
				systemVersion =  "android";
            }
            else if(Application.platform == RuntimePlatform.IPhonePlayer)
            {
	            systemVersion = "iOS";
            }

            // Device and build data, JSON-encoded into the ext_params field of the order request.
            Hashtable ht = new Hashtable();
            ht.Add("levelId", userLevel);
            ht.Add("channel", platformChannel);
            ht.Add("appVersion", gameVersion);
            ht.Add("plat", systemVersion);
            ht.Add("deviceId",GetDeviceID());
            ht.Add("mac", macAddress);
            ht.Add("adId", string.Empty);
            ht.Add("idfa", idfa);
            ht.Add("idfv", idfv);

			// Builds a form-style body, with payContent filling both ordertitle and orderdesc. For
			// example, itemID 101 and money 6 give a body starting "itemid=101&price=6&uid=...".
			string message = string.Format("itemid={0}&price={1}&uid={2}&platform={3}&platform_id={4}&serverid={5}&ordertitle={6}&orderdesc={7}&ext_params={8}",
		                                itemID, payMoney, uid, platformName, platformUid, serverID, payContent, payContent,MiniJSON.jsonEncode(ht));
            Debug.Log("{PlatformMgr.cs SimpleHttp Pay : " + message);
            Debug.Log("{PlatformMgr.cs SimpleHttp Setting.PAY_URL : " + Setting.PAY_URL);

            // The spinner shown here is hidden in GetPayOrderComplete, which SimpleHttp calls with
            // the reply.
            ShowNetWaiting("recharging");
            SimpleHttp.HttpPost(Setting.PAY_URL, null, DataUtils.StringToBytes(message), GetPayOrderComplete, 10);
        }

        /// <summary>
        /// Clears the local login flag and asks the native SDK to switch account.
        /// </summary>
        public void Logout()
        {
            isLogin = false;
			AndroidSDKHelper.FuncCall("HXSwitchAccount");
        }

        /// <summary>
        /// The pause, resume and stop hooks have empty bodies in this class.
        /// </summary>
        public void GamePause()
        {
        }

        public void GameResume()
        {
        }

        public void GameStop()
        {
        }

        /// <summary>
        /// Reports role creation to the native SDK. An empty or null name is sent as "default", the
        /// level as "1" and the register time as 0.
        /// </summary>
        public void GameRegist(int roleID, string roleName, int currentTime)
        {
		    if (string.IsNullOrEmpty(roleName))
		    {
		        roleName = "default";
		    }
			// The last argument tags the event. GameLogin and GameUpgradeLevel make the same call
			// with "loginRole" and "upgradeRole".
			AndroidSDKHelper.FuncCall("HXSubmitUserConfig", roleID.ToString(), roleName, "1", serverID, serverName, 0, currentTime, "createRole");
        }

        /// <summary>
        /// Same native report as GameRegist, but with the real level and register time and the
        /// "loginRole" tag.
        /// </summary>
        public void GameLogin(int roleID, string roleName, int level, int registerTime, int currentTime)
        {
			AndroidSDKHelper.FuncCall("HXSubmitUserConfig", roleID.ToString(), roleName, level.ToString(), serverID, serverName, registerTime, currentTime, "loginRole");
        }

        public void WeltevelLogin(int roleID)
        {
        }

        /// <summary>
        /// Same native report, tagged "upgradeRole" so the SDK can tell a level change from a
        /// login.
        /// </summary>
        public void GameUpgradeLevel(int roleID, string roleName, int level, int registerTime, int currentTime)
        {
			AndroidSDKHelper.FuncCall("HXSubmitUserConfig", roleID.ToString(), roleName, level.ToString(), serverID, serverName, registerTime, currentTime, "upgradeRole");
        }

        public void GameLogout(int roleID)
        {
        }

        public void GameInitCoin(int totalCoin, PLAT_COIN_TYPE coinType)
        {
        }

        public void GameAddCoin(int reason, PLAT_COIN_TYPE coinType, int addCoin, int totalCoin)
        {
        }

        public void GameLoseCoin(int reason, PLAT_COIN_TYPE coinType, int loseCoin, int totalCoin)
        {
        }

        public void GameEvent(string identifier)
        {
        }

        public void OpenWeltevelGMPage(int uid, string userName)
        {
        }

        /// <summary>
        /// Takes the native login reply, keeps its login type, token and ext fields, and forwards
        /// the reply with the platform name appended to the login server.
        /// </summary>
        public void VerifyLoginFromSDK(string msg)
		{
		    Hashtable ht = DataUtils.HttpGetInfo(msg);
		    // The login type is stored only when the key is present, so a reply without it leaves
		    // the previous value in place.
		    if (ht.ContainsKey("weltevel_login_type")) //判断是不是第三方渠道登录
		    {
		        weltevelLoginType = ht["weltevel_login_type"].ToString();
		    }

		    if (ht.ContainsKey("token"))
		    {
		        loginToken = ht["token"].ToString();
		    }

		    if (ht.ContainsKey("ext"))
		    {
		        loginExt = ht["ext"].ToString();

		        // For platform 28 the ext field holds JSON. A "refresh" state stops here before
		        // any request is sent, so no spinner appears and the login callback stays pending.
		        if (platformID == 28)//qq游戏大厅
		        {
		            Hashtable extHt = MiniJSON.jsonDecode(loginExt) as Hashtable;
		            if (extHt != null && extHt.ContainsKey("state"))
		            {
                        string state = extHt["state"].ToString();
                        if (state == "refresh")//当权限不够的时候会返回refresh状态的回调,此时需要自行构造openId
		                {
		                    return;
		                }
		            }
		        }
		    }
	        
            // For example, msg "token=abc" with platformName "HXENWOF" becomes
            // "token=abc&platform=HXENWOF".
            msg += "&platform=" + platformName;
            ShowNetWaiting("verifyLogin");
            // VerifyComplete handles the reply and hides the spinner shown just above.
            SimpleHttp.HttpPost(Setting.LOGIN_URL, null, DataUtils.StringToBytes(msg), VerifyComplete, 10);
        }

        /// <summary>
        /// Parses the login server reply. Success needs a non-empty body whose ret parses to 0. A
        /// missing or unparsable ret keeps the -1 default and counts as failure.
        /// </summary>
        private void VerifyComplete(WWW www)
        {
            HideNetWaiting();

            if (www != null && string.IsNullOrEmpty(www.error))
            {
                if (www.bytes != null && www.bytes.Length > 0)
                {
                    string msg = DataUtils.BytesToString(www.bytes);
                    gameSign = msg;
                    int ret = -1;

                    Hashtable httpsHt = DataUtils.HttpGetInfo(msg);
                    if (httpsHt != null)
                    {
                        if (httpsHt.ContainsKey("ret"))
                        {
                            int.TryParse(httpsHt["ret"].ToString(), out ret);
                        }
                        if (httpsHt.ContainsKey("account") )
                        {
                            loginUid = httpsHt["account"].ToString();
                            // The platform uid is the text after the first underscore. For
                            // example, account "ab_123_x" gives "123_x". An account without an
                            // underscore leaves platformUid unchanged.
                            int index = loginUid.IndexOf("_");
                            if (index >= 0)
                            {
                                platformUid = loginUid.Substring(index + 1);
                                Logger.Log("platformUid : " + platformUid);
                            }
                        }
                        if (httpsHt.ContainsKey("access_token"))
                        {
                            platformAccessToken = httpsHt["access_token"].ToString();
                        }
                    }

                    if (ret != 0)
                    {
                        Logger.Log("verify login fail!!! ret:" + ret);
                        VerifyLoginFault();
                    }
                    else
                    {
                        Logger.Log("verify login succeed");
                        VerifyLoginSucceed();
                    }
                }
                else
                {
                    // A successful transfer with an empty body is treated as a failed
                    // verification.
                    VerifyLoginFault();
                    Logger.Log("verify http error");
                }
            }
            else
            {
                // When the device has no network, no alert is shown and only the error is logged.
                // A reachable network with a transport error raises the failure alert.
                if (Application.internetReachability != NetworkReachability.NotReachable)
                {
                    VerifyLoginFault();
                }

                if (www != null && !string.IsNullOrEmpty(www.error))
                {
                    Logger.Log("verify http error: " + www.error);
                }
            }
        }

        /// <summary>
        /// Sets the login flag and fires the callback first. It then posts a device report that has
        /// no response handler, and finally notifies GameModel.
        /// </summary>
        private void VerifyLoginSucceed()
        {
            isLogin = true;
            if (loginCallback != null)
            {
                loginCallback.Invoke();
                loginCallback = null;
            }

            //添加设备统计
            string deviceConfigMessage = string.Format("platform={0}&device_id={1}&status={2}&show_flash={3}",
                                                       instance.platformName, instance.imei, 2, 1);
            Debug.Log("message = " + deviceConfigMessage );
            // Status 2 and show_flash 1 are fixed values. The null callback means the reply is
            // never read.
            SimpleHttp.HttpPost(Setting.Device_URL, null, DataUtils.StringToBytes(deviceConfigMessage), null, 10);
            GameObject gameModel = GameObject.Find("GameModel");
            if (gameModel != null)
            {
                gameModel.SendMessage("PlatLoginSucceed", SendMessageOptions.DontRequireReceiver);
            }
        }

        /// <summary>
        /// Shows the "verifyLoginFail" alert through UIManager. The login callback is not fired and
        /// stays stored.
        /// </summary>
        private void VerifyLoginFault()
        {
            Alert("verifyLoginFail");
        }

        /// <summary>
        /// Handles the order server reply for Pay. Success means a "code" of 0, and then the order
        /// fields below are stored for SDKPay. Any other code, an empty body or a transport error
        /// shows the "rechargeConnectFail" alert.
        /// </summary>
        private void GetPayOrderComplete(WWW www)
        {
            HideNetWaiting();

            int ret = -1;
            if (www != null && string.IsNullOrEmpty(www.error))
            {
                if (www.bytes != null && www.bytes.Length > 0)
                {
                    Logger.Log("receive payorder, msg: " + DataUtils.BytesToString(www.bytes));

                    Hashtable httpsHt = DataUtils.HttpGetInfo(DataUtils.BytesToString(www.bytes));
                    if (httpsHt != null)
                    {
                        if (httpsHt.ContainsKey("code"))
                        {
                            ret = int.Parse(httpsHt["code"].ToString());
                        }
                        if (httpsHt.ContainsKey("order_id"))
                        {
                            payOrder = httpsHt["order_id"].ToString();
                        }
                        if (httpsHt.ContainsKey("order_time"))
                        {
                            orderTime = httpsHt["order_time"].ToString();
                        }
                        if (httpsHt.ContainsKey("orderExt1"))
                        {
                            payExt1 = httpsHt["orderExt1"].ToString();
                        }
                        if (httpsHt.ContainsKey("orderExt2"))
                        {
                            payExt2 = httpsHt["orderExt2"].ToString();
                        }
                    }
                }
            }
            else if (www != null && !string.IsNullOrEmpty(www.error))
            {
                Logger.Log("www error: " + www.error);
            }

            if (ret == 0)
            {
                // For platform 26, the server's first extension field is replaced by the access
                // token from login verification.
                if (instance.platformID == 26) //coolpand
                {
                    payExt1 = platformAccessToken;
                }
                // Platform 28 skips SDKPay here. It merges order id, amount, login token and
                // platform uid into the login ext JSON and hands that to RechargeListener. If that
                // object is missing, the flow stops here.
                if (platformID == 28)//tencent qq game
                {
                    //先调一下扣点
                    GameObject go = GameObject.Find("GameModel/RechargeListener");
                    if (go != null)
                    {
                        Logger.Log("qq pay with balance before call sdk pay");
                        Hashtable extHt = MiniJSON.jsonDecode(loginExt) as Hashtable;
                        extHt["orderid"] = payOrder;
                        extHt["amount"] = payMoney;
                        extHt["openkey"] =  loginToken;
                        extHt["openid"] = platformUid;
                        go.SendMessage("QQPayWithBalance",  MiniJSON.jsonEncode(extHt), SendMessageOptions.DontRequireReceiver);
                    }
                }
                else
                {
                    SDKPay();
                }
                Logger.Log("payseq is: " + payOrder);
            }
            else
            {
                Alert("rechargeConnectFail");
            }
        }

        /// <summary>
        /// Sends the stored order to native HXPay. Its values come from fields set by Pay,
        /// InitSDKComplete, login verification and GetPayOrderComplete, so an earlier call sends
        /// empty or default values. The argument order must match what the native side expects.
        /// </summary>
        public void SDKPay()
        {

            Debug.Log("Unity HXPay payMoney = " + payMoney.ToString());
            string serverID_ = string.Empty;
            // Official platforms send the real server id; all others send "0".
            if(IsOfficialPlatform())
            {
            	serverID_ = serverID.ToString();
            }
            else
            {
            	serverID_ = "0";
            }
            AndroidSDKHelper.FuncCall("HXPay", platformUid, payMoney, payContent, productID, "1", payNotifyUrl, GAME_NAME
                                          , gameUserName, gameUid.ToString(), gameUserLevel.ToString(), payOrder, serverID_, payExt1, payExt2, orderTime);
		}

        /// <summary>
        /// Handles the native pay result. Only ret 0 leads to a message. Any other value, including
        /// a missing ret that stays at -1, gets no response from this method.
        /// </summary>
        public void SDKPayComplete(string msg)
        {
            Logger.Log("sdk pay callback, msg: " + msg);
            int ret = -1;
            Hashtable httpsHt = DataUtils.HttpGetInfo(msg);
            if (httpsHt != null)
            {
                if (httpsHt.ContainsKey("ret") )
                {
                    int.TryParse(httpsHt["ret"].ToString(), out ret);
                }
            }

            if (ret == 0)
            {
                GameObject go = GameObject.Find("GameModel/RechargeListener");
                if (go != null)
                {
                    Logger.Log("sdk pay succeed, start poll for result");
                    // Platform 28 receives the same merged JSON as in the balance step, as
                    // QQPayCallback. Every other platform receives PlatRechargeResult.
                    if (platformID == 28)//tencent qq game
                    {
                        Hashtable extHt = MiniJSON.jsonDecode(loginExt) as Hashtable;
                        extHt["orderid"] = payOrder;
                        extHt["amount"] = payMoney;
                        extHt["openkey"] = loginToken;
                        extHt["openid"] = platformUid;
                        go.SendMessage("QQPayCallback", MiniJSON.jsonEncode(extHt), SendMessageOptions.DontRequireReceiver);
                    }
                    else
                    {
                        // The flag sent here is true, because this branch runs only when ret is 0.
                        go.SendMessage("PlatRechargeResult", ret == 0, SendMessageOptions.DontRequireReceiver);
                    }
                }
            }
        }
        
        public void WXInit()
        {
        }

        public void WXShareImage(string imageUrl)
        {
        }

        /// <summary>
        /// Only writes a log line; no SDK call is made.
        /// </summary>
        public void FBLike()
        {
			Debug.Log("FBLike");
        }

        /// <summary>
        /// Captures the whole screen to a fixed file and shares it from ScreenshotCallback. Editor
        /// runs return at once. The shareBtn argument is not read.
        /// </summary>
        public void FBShare(GameObject shareBtn)
        {
            if (Application.isEditor)
            {
                return;
            }

            string fileName = Application.persistentDataPath + "/" + FB_SHARE_IMAGE_NAME;
            // The old file is removed first, so the existence check in ScreenshotCallback passes
            // only for a new capture. A failed delete is logged and the capture still goes ahead.
            if (File.Exists(fileName))
            {
                try
                {
                    File.Delete(fileName);
                }
                catch (Exception ex)
                {
                    Logger.Log(ex.Message);
                }
            }

            // Without a UI main camera, no capture and no share happen.
            if (UICamera.mainCamera != null)
            {
                m_screenshotHelper = UICamera.mainCamera.gameObject.AddComponent<ScreenshotHelper>();
                m_screenshotHelper.CaptureScreenshot(fileName, new Rect(0, 0, Screen.width, Screen.height),
                    ScreenshotCallback);
            }
        }

        /// <summary>
        /// Removes the helper component after each capture, so the next FBShare adds a fresh one.
        /// The native share runs only if the file was written.
        /// </summary>
        private void ScreenshotCallback()
        {
            if (m_screenshotHelper != null)
            {
                UnityEngine.Object.Destroy(m_screenshotHelper);
                m_screenshotHelper = null;
            }

            string fileName = Application.persistentDataPath + "/" + FB_SHARE_IMAGE_NAME;
            if (File.Exists(fileName))
            {
                AndroidSDKHelper.FuncCall("FBShareImage", fileName);
            }
        }

        public void FBShareFail()
        {
            GameObject gameModel = GameObject.Find("GameModel");
            if (gameModel != null)
            {
                gameModel.SendMessage("FBShareFail", SendMessageOptions.DontRequireReceiver);
            }
        }

        /// <summary>
        /// Stores the callbacks and asks the native side to download url into saveName.
        /// DownLoadGameProgress and DownLoadGameEnd deliver the later events. Starting a new
        /// download before the end event replaces the callbacks.
        /// </summary>
        public void AndroidStartDownLoadGame(Action succeed, Action fail, DownLoadGameProgressDelegate progress,
            string url, string saveName)
        {
            downLoadGameSucceed = succeed;
            downLoadGameFail = fail;
            downLoadGameProgress = progress;
		    AndroidSDKHelper.FuncCall("DownLoadGame", url, saveName);
        }

	 public void AppstoreDownloadGame(string downloadUrl)
	 {
	 }
	 
	 public void GotoGooglePlay()
	 {
		 AndroidSDKHelper.FuncCall("GotoGooglePlay");
	 }

        /// <summary>
        /// Fires one of the two callbacks if it is set, then clears all three slots, so a repeated
        /// end event does nothing.
        /// </summary>
        public void DownLoadGameEnd(bool succeed)
        {
            if (succeed)
            {
                if (downLoadGameSucceed != null)
                    downLoadGameSucceed();
            }
            else
            {
                if (downLoadGameFail != null)
                    downLoadGameFail();
            }

            downLoadGameSucceed = null;
            downLoadGameFail = null;
            downLoadGameProgress = null;
        }

        /// <summary>
        /// Forwards the percentage, or whatever value the native side sends, only while a download
        /// is registered.
        /// </summary>
        public void DownLoadGameProgress(int progress)
        {
            if (downLoadGameProgress != null)
            {
                downLoadGameProgress(progress);
            }
        }

        /// <summary>
        /// Reuses the download success and failure slots, so DownLoadGameEnd also reports the
        /// install result. The progress slot is not changed.
        /// </summary>
        public void InstallGame(Action succeed, Action fail)
        {
            downLoadGameSucceed = succeed;
            downLoadGameFail = fail;
		    AndroidSDKHelper.FuncCall("InstallApk");
        }

        /// <summary>
        /// Any coin type other than YUANBAO maps to "tongqian".
        /// </summary>
        private string CoinTypeToCoinName(PLAT_COIN_TYPE coinType)
        {
            switch (coinType)
            {
                case PLAT_COIN_TYPE.MONEY:
                    return "tongqian";
                case PLAT_COIN_TYPE.YUANBAO:
                    return "yuanbao";
                default:
                    return "tongqian";
            }
        }

        /// <summary>
        /// Ids 0, -1 and -2 are internal, as is the default 0 before InitSDK runs.
        /// </summary>
        public bool IsInternalVersion()
        {
            return platformID <= 0;
        }

        /// <summary>
        /// App Store ids are 1 through 5.
        /// </summary>
        public bool IsAppStore()
        {
            return platformID == 1 || platformID == 2 || platformID == 3 || platformID == 4 || platformID == 5;
        }

        /// <summary>
        /// The Google Play ids are 64, 66 and 67, so the fixed id 67 set in InitSDK counts.
        /// </summary>
        public bool IsGooglePlay()
        {
            return platformID == 64 || platformID == 66 || platformID == 67;
        }

        /// <summary>
        /// Official means the App Store ids plus 15 and 56. This choice decides the product id in
        /// Pay and the server id in SDKPay.
        /// </summary>
        public bool IsOfficialPlatform()
        {
            return IsAppStore() || platformID == 15 || platformID == 56;
        }

        /// <summary>
        /// Pairs with HideNetWaiting. Both do nothing if GameModel/UIManager is missing or has no
        /// handler.
        /// </summary>
        private void ShowNetWaiting(string tip)
        {
            GameObject uiManager = GameObject.Find("GameModel/UIManager");
            if (uiManager != null)
            {
                uiManager.SendMessage("ShowNetWaiting", tip, SendMessageOptions.DontRequireReceiver);
            }
        }

        private void HideNetWaiting()
        {
            GameObject uiManager = GameObject.Find("GameModel/UIManager");
            if (uiManager != null)
            {
                uiManager.SendMessage("HideNetWaiting", SendMessageOptions.DontRequireReceiver);
            }
        }

	/// <summary>
        /// 关键操作错误提醒
        /// </summary>
        /// <param name="msg"></param>
        private void Alert(string msg)
        {
            // The message is a key passed to UIManager's AlertKnow handler, not display text.
            GameObject uiManager = GameObject.Find("GameModel/UIManager");
            if (uiManager != null)
            {
                uiManager.SendMessage("AlertKnow", msg, SendMessageOptions.DontRequireReceiver);
            }
      }

        /// <summary>
        /// Builds a new dictionary on each call. Dictionary.Add throws on a duplicate key, so each
        /// id may appear only once. Id 15 has no row, so InitSDK with 15 would leave platformName
        /// null.
        /// </summary>
        public static Dictionary<int, string> GetPlatformList()
        {
            Dictionary<int, string> dict = new Dictionary<int, string>();
            dict.Add(-2, "GATA");			//黑匣子
            dict.Add(-1, "localnet");		//localnet
            dict.Add(0, "outnet");			//网上自测
            dict.Add(1, "APPS");			//台湾，AppStore版
            dict.Add(2, "HXENAPPS");		//美国Store版
            dict.Add(3, "JTENY");			//美国Gashapon版
            dict.Add(4, "JTENE");			//美国TapJoy版
            dict.Add(5, "JTENS");			//美国SkillMob版
            dict.Add(6, "PP");
            dict.Add(7, "XY");
            dict.Add(8, "TB");				//同步推
            dict.Add(9, "BD");				//91
            dict.Add(10, "KY");				//快用
            dict.Add(11, "HM");
            dict.Add(12, "I4");				//爱思
            dict.Add(13, "IT");				//Itools
            dict.Add(14, "GP");				//果盘
            dict.Add(16, "QH");				//360
            dict.Add(17, "ABD");			//百度
            dict.Add(18, "MI");				//小米
            dict.Add(19, "WDJ");			//豌豆荚
            dict.Add(20, "UC");				//UC
            dict.Add(21, "HW");				//华为
            dict.Add(22, "LX");				//联想
            dict.Add(23, "JL");				//金立
            dict.Add(24, "OP");				//oppo
            dict.Add(25, "VV");				//vivo
            dict.Add(26, "KP");				//coolpad
            dict.Add(27, "DX");				//dx
            dict.Add(28, "YYB");			//应用宝
            dict.Add(29, "DL");				//当乐
            dict.Add(30, "PPS");			//pps
            dict.Add(31, "BF");
            dict.Add(32, "AZ");				//安智
            dict.Add(33, "EW");				//移玩
            dict.Add(34, "MZW");			//木子玩
            dict.Add(35, "PJ");				//泡椒
            dict.Add(36, "Y49");			//49游
            dict.Add(37, "SG");				//搜狗
            dict.Add(38, "YM");				//偶玩游戏
            dict.Add(39, "HTC");			//htc
            dict.Add(40, "YYH");
            dict.Add(41, "ND");				//N多
            dict.Add(42, "M43");			//4399
            dict.Add(43, "JF");				//机锋
            dict.Add(44, "YK");				//优酷
            dict.Add(45, "PPTV");
            dict.Add(46, "MZ");				//魅族
            dict.Add(47, "AGP");
            dict.Add(48, "SY37");			//37wan
            dict.Add(49, "AIT");
            dict.Add(50, "LS");				//乐视
            dict.Add(51, "SYB");
            dict.Add(52, "MG");
            dict.Add(53, "TTYY");
            dict.Add(54, "AHM");
            dict.Add(55, "CCZS");
            dict.Add(56, "AGA");
            dict.Add(57, "PYW");			//朋友玩
            dict.Add(58, "KPZS");
            dict.Add(59, "LY");
            dict.Add(60, "QMZS");
            dict.Add(61, "SW");
            dict.Add(62, "LB");
            dict.Add(63, "QMYX");
            dict.Add(64, "GO");				//谷歌CH
            dict.Add(65, "MC");				//谷歌TW
            dict.Add(66, "AHYDD");			//海外独代
            dict.Add(67, "HXENWOF");		//海外独代

            return dict;
        }

        /// <summary>
        /// A subset with ids 3 to 5, using the same names as in GetPlatformList.
        /// </summary>
        public static Dictionary<int, string> GetJtenPlatformList()
        {
            Dictionary<int, string> dict = new Dictionary<int, string>();
            dict.Add(3, "JTENY");			//美国Gashapon版
            dict.Add(4, "JTENE");			//美国TapJoy版
            dict.Add(5, "JTENS");			//美国SkillMob版
            return dict;
        }
        

        /// <summary>
        /// Bundle ids per platform, rebuilt on each call. Ids -2, 51 and 52 have no row, so
        /// bundleID becomes null for them.
        /// </summary>
        public static Dictionary<int, string> GetBundleIDList()
        {
            Dictionary<int, string> dict = new Dictionary<int, string>();
            dict.Add(-1, "com.draralix.ylws");
            dict.Add(0, "com.draralix.ylws");
            dict.Add(1, "com.fnta.m52vn");//台湾
            dict.Add(2, "com.evretor.ylws");//海外美国
            dict.Add(3, "com.rwia.skla");//美国1
            dict.Add(4, "com.dragonfall.lzzy");//美国2
            dict.Add(5, "com.legend.lzzy");//美国3
            dict.Add(6, "com.draralix.ylwspp");
            dict.Add(7, "com.draralix.ylws.xy");
            dict.Add(8, "com.tongbu.draralix.ylws");
            dict.Add(9, "com.draralix.ylws.91.baidu");
            dict.Add(10, "com.draralix.ylwskuaiyong");
            dict.Add(11, "com.draralix.ylwshaima");
            dict.Add(12, "com.draralix.ylws.i4");
            dict.Add(13, "com.draralix.ylws.sky");
            dict.Add(14, "com.draralix.ylws.guopan");
            dict.Add(15, "com.torralia.cn.ylwsyy");
            dict.Add(16, "com.draralix.ylws.threesix");
            dict.Add(17, "com.draralix.zylws.baidu");
            dict.Add(18, "com.draralix.ylws.mi");
            dict.Add(19, "com.draralix.ylws.wdj");
            dict.Add(20, "com.draralix.ylws.uc");
            dict.Add(21, "com.draralix.zylws.huawei");
            dict.Add(22, "com.draralix.zylws.lenovo");
            dict.Add(23, "com.draralix.zylws.am");
            dict.Add(24, "com.draralix.ylws.nearme.gamecenter");
            dict.Add(25, "com.draralix.ylws.vivo");
            dict.Add(26, "com.draralix.ylws.coolpad");
            dict.Add(27, "com.draralix.ylws.iyx");
            dict.Add(28, "com.tencent.tmgp.ylws");
            dict.Add(29, "com.draralix.ylws.dangle");
            dict.Add(30, "com.draralix.ylws.pps");
            dict.Add(31, "com.draralix.ylws.bf");
            dict.Add(32, "com.draralix.ylws.anzhi");
            dict.Add(33, "com.draralix.ylws.ewan");
            dict.Add(34, "com.draralix.ylws.mzw");
            dict.Add(35, "com.draralix.ylws.paojiao");
            dict.Add(36, "com.draralix.ylws.sj49you");
            dict.Add(37, "com.draralix.ylws.sougou.com");
            dict.Add(38, "com.draralix.ylws.ouwan");
            dict.Add(39, "com.draralix.ylws.htc");
            dict.Add(40, "com.draralix.ylws.yyh");
            dict.Add(41, "com.draralix.ylws.nduo");
            dict.Add(42, "com.draralix.ylws.m4399");
            dict.Add(43, "com.draralix.ylws.gfan");
            dict.Add(44, "com.draralix.ylws.youku");
            dict.Add(45, "com.draralix.ylws.pptv");
            dict.Add(46, "com.draralix.ylws.mz");
            dict.Add(47, "com.draralix.ylws.guopan");
            dict.Add(48, "com.draralix.ylws.sy37");
            dict.Add(49, "com.draralix.ylws.sky");
            dict.Add(50, "com.draralix.ylws.leshi");
            dict.Add(53, "com.draralix.ylws.tt");
            dict.Add(54, "com.draralix.ylws.haima");
            dict.Add(55, "com.draralix.ylws.cc");
            dict.Add(56, "com.torralia.cn.ylws");
            dict.Add(57, "com.draralix.ylws.yq");
            dict.Add(58, "com.draralix.ylws.kaopu");
            dict.Add(59, "com.draralix.ylws.ly");
            dict.Add(60, "com.draralix.ylws.qm");
            dict.Add(61, "com.draralix.ylws.shunwang");
            dict.Add(62, "com.draralix.ylws.lb");
            dict.Add(63, "com.draralix.ylws.qmyx");
            dict.Add(64, "com.solrelix.nlvsen"); //china google
            dict.Add(65, "com.garlalor.tw.ylws.mycard"); //tw google
            dict.Add(66, "com.selvolor.ddragons.en");
            dict.Add(67, "com.draralix.sanguo150.en"); //海外独代
        
            return dict;
        }

        /// <summary>
        /// Channel strings that Pay sends as "channel". It uses the same ids as GetPlatformList,
        /// but several values differ from the display names.
        /// </summary>
        public static Dictionary<int, string> GetPlatformChannel()
        {
            Dictionary<int, string> dict = new Dictionary<int, string>();
            dict.Add(-2, "GATA");			//黑匣子
            dict.Add(-1, "localnet");		//localnet
            dict.Add(0, "outnet");			//网上自测
            dict.Add(1, "AppStore");		//台湾，AppStore版
            dict.Add(2, "HXENAPPS");		//美国Store版
            dict.Add(3, "JTENY");			//美国Gashapon版
            dict.Add(4, "JTENE");			//美国TapJoy版
            dict.Add(5, "JTENS");			//美国SkillMob版
            dict.Add(6, "PP");
            dict.Add(7, "XY");
            dict.Add(8, "tongbutui");		//同步推
            dict.Add(9, "baidu91");			//91
            dict.Add(10, "kuaiyong");			//快用
            dict.Add(11, "haima");
            dict.Add(12, "i4");				//爱思
            dict.Add(13, "itools");			//Itools
            dict.Add(14, "guopan");			//果盘
            dict.Add(16, "360");			//360
            dict.Add(17, "baidu");			//百度
            dict.Add(18, "mi");				//小米
            dict.Add(19, "wdj");			//豌豆荚
            dict.Add(20, "uc");				//UC
            dict.Add(21, "huawei");			//华为
            dict.Add(22, "lenovo");			//联想
            dict.Add(23, "am");				//金立
            dict.Add(24, "oppo");			//oppo
            dict.Add(25, "vivo");			//vivo
            dict.Add(26, "coolpad");		//coolpad
            dict.Add(27, "DX");				//dx
            dict.Add(28, "tencent");		//应用宝
            dict.Add(29, "dangle");			//当乐
            dict.Add(30, "PPS");			//pps
            dict.Add(31, "BF");
            dict.Add(32, "anzhi");			//安智市场
            dict.Add(33, "EW");				//移玩
            dict.Add(34, "mzw");			//木子玩
            dict.Add(35, "paojiao");		//泡椒
            dict.Add(36, "Y49");			//49游
            dict.Add(37, "sogou");			//搜狗
            dict.Add(38, "YM");				//偶玩游戏
            dict.Add(39, "htc");			//htc
            dict.Add(40, "YYH");
            dict.Add(41, "ND");				//N多
            dict.Add(42, "m4399");			//4399
            dict.Add(43, "JF");				//机锋
            dict.Add(44, "youku");			//优酷
            dict.Add(45, "pptv");			//pptv
            dict.Add(46, "mz");				//魅族
            dict.Add(47, "xxzhushou");
            dict.Add(48, "sy37");			//37wan
            dict.Add(49, "itools_a");		//itools
            dict.Add(50, "leshi");			//乐视
            dict.Add(53, "52tt");
            dict.Add(54, "haimaandroid");
            dict.Add(55, "cczs");
            dict.Add(56, "weltevel");
            dict.Add(57, "pengyouwan");		//朋友玩
            dict.Add(58, "KPZS");
            dict.Add(59, "LY");
            dict.Add(60, "QMZS");
            dict.Add(61, "SW");
            dict.Add(62, "LB");
            dict.Add(63, "QMYX");
            dict.Add(64, "Google");			//谷歌CH
            dict.Add(65, "Mycard");			//谷歌TW
            dict.Add(66, "AHYDD");			//海外独代
            dict.Add(67, "HXENWOF");		//海外独代

            return dict;
        }

        /// <summary>
        /// Builds the notify url table once. The early return also prevents duplicate-key
        /// exceptions on a second build. Ids without a row, such as 1, 4, 5, 64 and 65, get a null
        /// payNotifyUrl.
        /// </summary>
        private void ProductPayNotifyUrlList()
        {
            if (m_payNotifyUrlList != null)
            {
                return;
            }
            
            m_payNotifyUrlList = new Dictionary<int, string>();
            m_payNotifyUrlList.Add(16, "http://api.publisher.example/QH/notify_payment");//360
            m_payNotifyUrlList.Add(17, "http://api.publisher.example/ABD/notify_payment");//百度
            m_payNotifyUrlList.Add(18, "http://api.publisher.example/MI/notify_payment");//小米
            m_payNotifyUrlList.Add(19, "http://api.publisher.example/WDJ/notify_payment");//豌豆荚
            m_payNotifyUrlList.Add(20, "http://api.publisher.example/UC/notify_payment");//UC
            m_payNotifyUrlList.Add(21, "http://api.publisher.example/HW/notify_payment");//华为
            m_payNotifyUrlList.Add(22, "http://api.publisher.example/LX/notify_payment");//联想
            m_payNotifyUrlList.Add(23, "http://api.publisher.example/JL/notify_payment");//金立
            m_payNotifyUrlList.Add(24, "http://api.publisher.example/OP/notify_payment");//oppo
            m_payNotifyUrlList.Add(25, "http://api.publisher.example/VV/notify_payment");//vivo
            m_payNotifyUrlList.Add(26, "http://api.publisher.example/KP/notify_payment");//kupai
            m_payNotifyUrlList.Add(27, "http://api.publisher.example/DX/notify_payment");//dx
            m_payNotifyUrlList.Add(28, "http://api.publisher.example/YYB/notify_payment");//应用宝
            m_payNotifyUrlList.Add(29, "http://api.publisher.example/DL/notify_payment");//当乐
            m_payNotifyUrlList.Add(30, "http://api.publisher.example/PPS/notify_payment");//pps
            m_payNotifyUrlList.Add(31, "http://api.publisher.example/BF/notify_payment");
            m_payNotifyUrlList.Add(32, "http://api.publisher.example/AZ/notify_payment");//安智
            m_payNotifyUrlList.Add(33, "http://api.publisher.example/EW/notify_payment");//移玩
            m_payNotifyUrlList.Add(34, "http://api.publisher.example/MZW/notify_payment");//木子玩
            m_payNotifyUrlList.Add(35, "http://api.publisher.example/PJ/notify_payment");//泡椒
            m_payNotifyUrlList.Add(36, "http://api.publisher.example/Y49/notify_payment");//49游
            m_payNotifyUrlList.Add(37, "http://api.publisher.example/SG/notify_payment");//搜狗
            m_payNotifyUrlList.Add(38, "http://api.publisher.example/YM/notify_payment");//偶玩游戏
            m_payNotifyUrlList.Add(39, "http://api.publisher.example/HTC/notify_payment");//htc
            m_payNotifyUrlList.Add(40, "http://api.publisher.example/YYH/notify_payment");
            m_payNotifyUrlList.Add(41, "http://api.publisher.example/ND/notify_payment");//N多
            m_payNotifyUrlList.Add(42, "http://api.publisher.example/M43/notify_payment");//4399
            m_payNotifyUrlList.Add(43, "http://api.publisher.example/JF/notify_payment");
            m_payNotifyUrlList.Add(44, "http://api.publisher.example/YK/notify_payment");
            m_payNotifyUrlList.Add(45, "http://api.publisher.example/PPTV/notify_payment");//pptv
            m_payNotifyUrlList.Add(46, "http://api.publisher.example/MZ/notify_payment");//meizu
            m_payNotifyUrlList.Add(47, "http://api.publisher.example/AGP/notify_payment");//xxzhushou
            m_payNotifyUrlList.Add(48, "http://api.publisher.example/SY37/notify_payment");//37wan
            m_payNotifyUrlList.Add(49, "http://api.publisher.example/AIT/notify_payment");
            m_payNotifyUrlList.Add(50, "http://api.publisher.example/LS/notify_payment");
            m_payNotifyUrlList.Add(53, "http://api.publisher.example/TTYY/notify_payment");//52tt
            m_payNotifyUrlList.Add(54, "http://api.publisher.example/AHM/notify_payment");//haima
            m_payNotifyUrlList.Add(55, "http://api.publisher.example/CCZS/notify_payment");//CC助手
            m_payNotifyUrlList.Add(56, "http://api.publisher.example/AGA/notify_payment");
            m_payNotifyUrlList.Add(57, "http://api.publisher.example/PYW/notify_payment");//朋友玩
            m_payNotifyUrlList.Add(58, "http://api.publisher.example/KPZS/notify_payment");
            m_payNotifyUrlList.Add(59, "http://api.publisher.example/LY/notify_payment");
            m_payNotifyUrlList.Add(60, "http://api.publisher.example/QMZS/notify_payment");
            m_payNotifyUrlList.Add(61, "http://api.publisher.example/SW/notify_payment");
            m_payNotifyUrlList.Add(62, "http://api.publisher.example/LB/notify_payment");
            m_payNotifyUrlList.Add(63, "http://api.publisher.example/QMYX/notify_payment");
            m_payNotifyUrlList.Add(66, "http://api-partner.studio.example/AHYDD/notify_payment");
            m_payNotifyUrlList.Add(67, "http://api-intl.studio.example/HXENWOF/notify_payment");

            m_payNotifyUrlList.Add(2, "http://api-intl.studio.example/HXENAPPS/notify_payment");//美国store
            m_payNotifyUrlList.Add(3, "http://api-intl.studio.example/JTENY/notify_payment");
        }

        /// <summary>
        /// Rebuilds the table on each call and returns the value for platform. An id missing from
        /// the table returns null, because TryGetValue overwrites the empty initial value.
        /// </summary>
        public static string GetWXAppID(int platform)
        {
            Dictionary<int, string> dict = new Dictionary<int, string>();
            dict.Add(-1, "com.draralix.ylws");
            dict.Add(0, "com.draralix.ylws");
            dict.Add(1, "YOUR_WX_APPID_1");
            dict.Add(2, "YOUR_FB_APPID_2");
            dict.Add(6, "YOUR_WX_APPID_6");
            dict.Add(7, "YOUR_WX_APPID_7");
            dict.Add(8, "YOUR_WX_APPID_8");
            dict.Add(9, "YOUR_WX_APPID_9");
            dict.Add(10, "YOUR_WX_APPID_10");
            dict.Add(11, "YOUR_WX_APPID_11");
            dict.Add(12, "YOUR_WX_APPID_12");
            dict.Add(13, "YOUR_WX_APPID_13");
            dict.Add(14, "YOUR_WX_APPID_14");
            dict.Add(16, "YOUR_WX_APPID_16");
            dict.Add(17, "YOUR_WX_APPID_17");
            dict.Add(18, "YOUR_WX_APPID_18");
            dict.Add(19, "YOUR_WX_APPID_19");
            dict.Add(20, "YOUR_WX_APPID_20");
            dict.Add(21, "YOUR_WX_APPID_21");
            dict.Add(22, "YOUR_WX_APPID_22");
            dict.Add(23, "YOUR_WX_APPID_23");
            dict.Add(24, "YOUR_WX_APPID_24");
            dict.Add(25, "YOUR_WX_APPID_25");
            dict.Add(26, "YOUR_WX_APPID_26");
            dict.Add(27, "YOUR_WX_APPID_27");
            dict.Add(28, "YOUR_WX_APPID_28");
            dict.Add(29, "YOUR_WX_APPID_29");
            dict.Add(30, "com.draralix.ylws.pps");
            dict.Add(31, "com.draralix.ylws.bf");
            dict.Add(32, "YOUR_WX_APPID_32");
            dict.Add(33, "com.draralix.ylws.ewan");
            dict.Add(34, "YOUR_WX_APPID_34");
            dict.Add(35, "YOUR_WX_APPID_35");
            dict.Add(36, "com.draralix.ylws.sj49you");
            dict.Add(37, "YOUR_WX_APPID_37");
            dict.Add(38, "com.draralix.ylws.ouwan");
            dict.Add(39, "YOUR_WX_APPID_39");
            dict.Add(40, "com.draralix.ylws.yyh");
            dict.Add(41, "YOUR_WX_APPID_41");
            dict.Add(42, "YOUR_WX_APPID_42");
            dict.Add(43, "com.draralix.ylws.gfan");
            dict.Add(44, "YOUR_WX_APPID_44");
            dict.Add(45, "YOUR_WX_APPID_45");
            dict.Add(46, "YOUR_WX_APPID_46");
            dict.Add(47, "YOUR_WX_APPID_47");
            dict.Add(48, "YOUR_WX_APPID_48");
            dict.Add(49, "YOUR_WX_APPID_49");
            dict.Add(50, "YOUR_WX_APPID_50");
            dict.Add(53, "YOUR_WX_APPID_53");
            dict.Add(54, "YOUR_WX_APPID_54");
            dict.Add(55, "YOUR_WX_APPID_55");
            dict.Add(56, "YOUR_WX_APPID_56");
            dict.Add(57, "YOUR_WX_APPID_57");
            dict.Add(58, "YOUR_WX_APPID_58");
            dict.Add(59, "YOUR_WX_APPID_59");
            dict.Add(60, "YOUR_WX_APPID_60");
            dict.Add(66, "YOUR_WX_APPID_60");//海外独代
            dict.Add(67, "YOUR_WX_APPID_60");
        
            string wxAppID = string.Empty;
            dict.TryGetValue(platform, out wxAppID);
            return wxAppID;
        }

        /// <summary>
        /// 取相应平台的唯一ID接口
        /// </summary>
        /// <returns></returns>
        public string GetDeviceID()
        {
            // Returns the identifier set in InitSDKComplete, which is empty before that runs.
            return imei;
        }
        public string GetDeviceID1()
        {
            // Returns the stored macAddress field, not a fresh lookup.
            return macAddress;
        }

        /// <summary>
        /// Returns the first non-empty hardware address among the network interfaces. With no
        /// interfaces, or only empty addresses, it returns an empty string.
        /// </summary>
        public string GetMacAddress()
        {
            string address = string.Empty;
            NetworkInterface[] interfaces = NetworkInterface.GetAllNetworkInterfaces();
            foreach (NetworkInterface inter in interfaces)
            {
                address = inter.GetPhysicalAddress().ToString();
                if (address != string.Empty)
                {
                    break;
                }
            }
            return address;
        }

        public string GetDeviceID2()
        {
            // Returns an empty string in every case.
            return string.Empty;
        }

        /// <summary>
        /// Forwards the message to GameModel's ShowErrorMsg handler. The call is dropped if
        /// GameModel or the handler is missing.
        /// </summary>
        public void ShowErrorMsg(string msg)
        {
            GameObject gameModel = GameObject.Find("GameModel");
            if (gameModel != null)
            {
                gameModel.SendMessage("ShowErrorMsg", msg, SendMessageOptions.DontRequireReceiver);
            }
        }

        /// <summary>
        /// Builds the cache once. Ids not listed, such as the current 67, return null.
        /// </summary>
        public string GetPlatformAppID()
        {
            if (m_appidList == null)
            {
                m_appidList = new Dictionary<int, string>();
                m_appidList.Add(-1, "localnet");		//localnet
                m_appidList.Add(0, "outnet");			//网上自测
                m_appidList.Add(1, "tw.lzyy");			//台湾，AppStore版
                m_appidList.Add(2, "us.ylws");			//美国Store版
                m_appidList.Add(3, "us.ylws");			//美国Gashapon版
                m_appidList.Add(4, "us.ylws");			//美国TapJoy版
                m_appidList.Add(5, "us.ylws");			//美国SkillMob版
                m_appidList.Add(64, "tw.lzyy");			//谷歌圈子
                m_appidList.Add(65, "tw.lzyy");			//谷歌台湾
            }
            string appid = string.Empty;
            m_appidList.TryGetValue(platformID, out appid);
            return appid;
        }

        /// <summary>
        /// Forwards the native result string to GameModel as FBShareComplete, then logs it.
        /// </summary>
        public void FBShareLinkSuccess(string msg)
        {
            GameObject gameModel = GameObject.Find("GameModel");
            if (gameModel != null)
            {
                gameModel.SendMessage("FBShareComplete", msg, SendMessageOptions.DontRequireReceiver);
            }
            Logger.Log("FBShareLinkSuccess: " + msg);
        }

        public void FBShareLink()
        {
			// Makes a native FBShareLink call with no arguments; this class supplies no link data.
			AndroidSDKHelper.FuncCall("FBShareLink");
        }
    }
}
