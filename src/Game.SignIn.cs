/*
 * Signs the player in and opens a backend session, then routes China-build login, payment and exit
 * results from native code. AuthenticateUser picks an identity source for the platform, writes the
 * platform id and name to PlayerPrefs and fills a code field, and most of its paths end in
 * StartBackendSync. StartBackendSync posts an authenticate, getuser or getguest request, and its
 * callback copies customer data, settings and shop prices into PlayerPrefs and fields. Native
 * callbacks (LoginResult, WanCMSLogInSuccess, tencentLoginSuccess) write new identity prefs and
 * then call AuthenticateUser and InitGame again. The code fields (googleServerAuthCode, iosCode,
 * wanCMSLoginSign and others) and PlayerPrefs keys such as prefscid and prefusername are the
 * shared state that StartBackendSync reads.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine.SceneManagement;


using UnityEngine.UI;

using UnityEngine.Assertions;

using FSG.iOSKeychain;

using SimpleJSON;
using UnityEngine.Purchasing;


public partial class Game : MonoBehaviour {

	/// <summary>
	/// Sets platformType to 1 on Android and 3 on non-iOS platforms, and leaves it unchanged on
	/// iOS. Every branch except non-China Android ends in StartBackendSync, which reads the
	/// identity these branches store.
	/// </summary>
	public void AuthenticateUser()
    {
        LogConsole("AuthenticateUser()");
        if (Application.platform == RuntimePlatform.Android)
        {
            LogConsole("###Startup.Start() platform is Android");
            platformType = 1;
            if (IsChinaBuild)
            {
                LogConsole("AuthenticateUser() call china login platform");
                StartBackendSync();
            }
            else
            {
                LogConsole("AuthenticateUser() call ActivatePlayGamesPlatformForAndroid");
                ActivatePlayGamesPlatformForAndroid();
            }
            
        } 
        else if(Application.platform == RuntimePlatform.IPhonePlayer)
        {
            LogConsole("###AuthenticateUser platform is iOS");

            if (IsChinaBuild)
            {
                // Copying the sign into iosCode makes StartBackendSync send it as icode. The
                // iosCode branch is tested before the Android-only wancms branch, so on iOS the
                // sign goes through iosCode.
                iosCode = wanCMSLoginSign;
                StartBackendSync();
            }
            else
            {
                // iOS keychain for client-side identity authentication           
                string keyChainPlatformID = Keychain.GetValue("ioskeychainplatformid1234");
                string keyChainPlatformName = Keychain.GetValue("ioskeychainplatformname1234");

                LogConsole("###AuthenticateUser keyChainPlatformID" + keyChainPlatformID);
                LogConsole("###AuthenticateUser keyChainPlatformName" + keyChainPlatformName);

                // An identity found in the keychain takes priority and overwrites the PlayerPrefs
                // identity. If only PlayerPrefs has one, it is copied into the keychain, so both
                // stores end up holding the same id and name.
                if (keyChainPlatformID.Length > 0)
                {
                    LogConsole("###AuthenticateUser found keyChainPlatformID");

                    PlayerPrefs.SetString("prefscid", keyChainPlatformID);
                    PlayerPrefs.SetString("prefusername", keyChainPlatformName);
                    // Any non-null value works here because StartBackendSync only tests the code
                    // fields for null before treating the client as identified.
                    iosCode = "true"; 					// needs to be not null for identity check
                    LogConsole("###AuthenticateUser set PREFS_LOCAL_PLATFORM_CID");
                    LogConsole("###AuthenticateUser set PREFS_LOCAL_PLATFORM_USERNAME");
                }
                else if (PlayerPrefs.HasKey("prefscid"))
                {
                    LogConsole("###AuthenticateUser NOT found keyChainPlatformID");
                    LogConsole("###AuthenticateUser found Constants.PREFS_LOCAL_PLATFORM_CID"+ PlayerPrefs.GetString("prefscid"));
                    Keychain.SetValue("ioskeychainplatformid1234", PlayerPrefs.GetString("prefscid"));
                    Keychain.SetValue("ioskeychainplatformname1234", PlayerPrefs.GetString("prefusername"));
                    iosCode = "true"; 					// needs to be not null for identity check
                }

                StartBackendSync();
            }
        }        
        else
        {
            LogConsole("###Startup.Start() platform is PC most likely");
            platformType = 3;
            StartBackendSync();
        }
    }

    public void StartBackendSync()
    {
        LogConsole("###StartBackendSync() user OS language: " + Application.systemLanguage.ToString());

        //Setup Sync connection
        AjaxRequest ajax = gameObject.AddComponent<AjaxRequest>();

        Dictionary<string,string> parameters = new Dictionary<string, string>();

        // A stored session id means the server already knows this device, so only
        // action=authenticate is sent and no identity fields go with it. China builds skip this
        // path and always identify again.
        if (PlayerPrefs.HasKey("prefssessionid") && !IsChinaBuild)
        {
            //client has been authenticated to server
            parameters.Add("action", "authenticate");
        }
        else
        {
            // Stays false unless both prefscid and prefusername exist and at least one code field
            // is non-null; otherwise the request falls back to a guest login.
            bool identified = false;

            //Client has never been authenticated, but has it provided identification?
            if (PlayerPrefs.HasKey("prefscid") && PlayerPrefs.HasKey("prefusername"))
            {
                //Client has not been authenticated to server, but has identification information from client        
                if (googleServerAuthCode != null || wanCMSLoginSign != null || tencentToken != null || iosCode != null || steamCode != null || facebookCode != null || sfUser != null)
                {
                    LogConsole("###setupBackendAccountForThisDevice() client-side authenticated user.");

                    if (googleServerAuthCode != null)
                    {
                        LogConsole("###setupBackendAccountForThisDevice() android-client-side authenticated user.");
                        parameters.Add("gauthcode", googleServerAuthCode);
                    }
                    else if (iosCode != null)
                    {
                        LogConsole("###setupBackendAccountForThisDevice() ios-client-side authenticated user.");
                        parameters.Add("icode", iosCode);
                    }
                    else if (sfUser != null && Application.platform == RuntimePlatform.Android)
                    {
                        LogConsole("###setupBackendAccountForThisDevice() android-chinese-client-side onesdk authenticated user.");
                        parameters.Add("onesdkApp", sfUser.getProductCode());
                        parameters.Add("onesdkChannelID", sfUser.getChannelId());
                        parameters.Add("onesdkUin", sfUser.getChannelUserId());
                        parameters.Add("onesdkSess", sfUser.getToken());
                    }
                    else if (wanCMSLoginSign != null && Application.platform == RuntimePlatform.Android)
                    {
                        LogConsole("###setupBackendAccountForThisDevice() android-chinese-client-side wancms authenticated user.");

                        parameters.Add("wancmssign", wanCMSLoginSign);
                        parameters.Add("wancmslogintime", wanCMSLogintime);
                    }                    
                    else if (steamId != null)
                    {
                        LogConsole("###setupBackendAccountForThisDevice() steam-client-side authenticated user.");
                        parameters.Add("steamId", steamId);
                        parameters.Add("steamCode", steamCode);
                    }
                    else if (facebookId != null)
                    {
                        LogConsole("###setupBackendAccountForThisDevice() facebook-client-side authenticated user.");
                        parameters.Add("facebookid", facebookId);
                        parameters.Add("facebookCode", facebookCode);
                    }

                    parameters.Add("action", "getuser");
                    parameters.Add("platformid", PlayerPrefs.GetString("prefscid"));
                    parameters.Add("platformuser", PlayerPrefs.GetString("prefusername"));
                    parameters.Add("lang", Application.systemLanguage.ToString());
                    identified = true;
                }
            }

            if (!identified)
            {
                LogConsole("###setupBackendAccountForThisDevice() GUEST user.");

                string guestCode = null;

                // The guest key is generated once and kept in PlayerPrefs, so later launches reuse
                // the same guest account, for example "Guest " followed by an uppercase GUID.
                if (PlayerPrefs.HasKey("prefguestkey"))
                {
                    guestCode = PlayerPrefs.GetString("prefguestkey");
                }
                else
                {
                    guestCode = "Guest " + Guid.NewGuid().ToString().ToUpper();
                    PlayerPrefs.SetString("prefguestkey", guestCode);
                }
                LogConsole("###setupBackendAccountForThisDevice() guestCode: " + guestCode);
                //Client has not been authenticated, but has sent in a guest code that he has generated
                parameters.Add("action", "getguest");
                parameters.Add("platformid", guestCode);
                parameters.Add("lang", Application.systemLanguage.ToString());
            }
        }

        LogConsole("###StartBackendSync about to post it");

        // Each call adds a new AjaxRequest component to this GameObject. StartBackendSyncCallback
        // receives the response.
        ajax.Post(parameters, StartBackendSyncCallback);
    }

    /// <summary>
    /// Applies the server's reply. A parse that yields null sets ShowOffineText and skips all
    /// customer and settings handling. The data-pack modal and start-screen steps at the end run in
    /// both cases.
    /// </summary>
    public void StartBackendSyncCallback(WWW response)
    {
        LogConsole("###StartBackendSyncCallback response.text: " + response.text);

        JSONNode result = JSON.Parse(response.text);

        if (result != null)
        {
            JSONNode customerData = result["CustomerSPData"];
            JSONNode settings = result["settings"];

            NumUnreadSupportMsgs = Convert.ToInt32((string)result["numSupportMsgs"]);

            // Seconds from epochStart to now, used to compute the offset to the server clock.
            int currTime = (int)(DateTime.UtcNow - epochStart).TotalSeconds;

            // Server time minus local time. For example, st=1000 with currTime=990 gives
            // serverTimeDifference=10.
            serverTimeDifference = Convert.ToInt32((string)result["st"]) - currTime;

            if (customerData != null)
            {
                freePackDate = Convert.ToInt32((string)customerData["FreePackDate"]); 	// used to show if Free Pack button should say "new"

                LogConsole("###setupBackendAccountForThisDeviceCallback customerData exists");
                LogConsole("###setupBackendAccountForThisDeviceCallback customerData.CustomerID: " + (string)customerData["CustomerID"]);
                LogConsole("###setupBackendAccountForThisDeviceCallback customerData.PlatformUserID: " + (string)customerData["PlatformUserID"]);
                LogConsole("###setupBackendAccountForThisDeviceCallback customerData.PlatformUserName: " + (string)customerData["PlatformUserName"]);
                LogConsole("###setupBackendAccountForThisDeviceCallback customerData.Language: " + (string)customerData["Language"]);
                LogConsole("###setupBackendAccountForThisDeviceCallback customerData.Registered: " + (string)customerData["Registered"]);
                LogConsole("###setupBackendAccountForThisDeviceCallback customerData.Credits: " + (string)customerData["Credits"]);

                // The customer fields are stored as strings exactly as the server sent them, and
                // the keys below are read elsewhere in the game.
                PlayerPrefs.SetString("prefservercid", (string)customerData["CustomerID"]);
                PlayerPrefs.SetString("prefserverplatcid", (string)customerData["PlatformUserID"]);
                PlayerPrefs.SetString("prefserverplatusername", (string)customerData["PlatformUserName"]);
                PlayerPrefs.SetString("prefsserverlang", (string)customerData["Language"]);
                PlayerPrefs.SetString("prefserverregistered", (string)customerData["Registered"]);
                PlayerPrefs.SetString("prefserversaveslots", (string)customerData["NumSaveSlots"]);
                PlayerPrefs.SetString("preffacebookid", (string)customerData["FacebookID"]);
                PlayerPrefs.SetString("prefofferdate", (string)customerData["SpecialOfferTimestamp"]);

                // ToString on a JSON string node keeps its surrounding quotes, so they are
                // stripped before the name is stored.
                if (customerData["DataPackName"] == null)
                    PlayerPrefs.SetString("namepackname", string.Empty);
                else
                    PlayerPrefs.SetString("namepackname", customerData["DataPackName"].ToString().Replace("\"", string.Empty));

                CurrentNamePackName = PlayerPrefs.GetString("namepackname");

                // A JSON null stored through ToString becomes the text "null", so that text is
                // replaced with the translated default in China builds and with an empty string
                // otherwise.
                if (CurrentNamePackName == null || CurrentNamePackName == "null")
                    CurrentNamePackName = IsChinaBuild ? Translation.GetText("default") : string.Empty;

                // int.Parse needs DataPackID to be present as a numeric string; other input throws
                // and the rest of the callback does not run.
                DatabaseNamePackID = int.Parse((string)customerData["DataPackID"]);
                PlayerPrefs.SetInt("selectednamepackid", DatabaseNamePackID);

                CustomerCountryCode = customerData["CountryCode"].ToString().Replace("\"", string.Empty);

                // Only for the DE country code or this application identifier is the server's
                // DataPackChanged value kept. Everywhere else the flag is forced to 1, which keeps
                // the data-pack modal at the end from opening.
                if (CustomerCountryCode == "DE" || Application.identifier.Contains("com.jallevik.sm2018"))
                    PlayerPrefs.SetInt("hasdatapackchanged", int.Parse((string)customerData["DataPackChanged"]));
                else
                    PlayerPrefs.SetInt("hasdatapackchanged", 1);

                // Credits are saved only when the field exists, and AsInt converts the node to a
                // number.
                if (customerData["Credits"] != null)
                    SaveSMCreditValue(customerData["Credits"].AsInt);

                // The manager name is overwritten from the server whenever the server value is not
                // the text "null".
                if (PlayerPrefs.HasKey("playerusernamekey1234") && PlayerPrefs.GetString("playerusernamekey1234").ToLower() != "null")
                {
                    if (customerData["ManagerName"] != @"null")
                        PlayerPrefs.SetString("playerusernamekey1234", (string)customerData["ManagerName"]);
                }
                else
                {
                    if (customerData["ManagerName"] != @"null")
                        PlayerPrefs.SetString("playerusernamekey1234", (string)customerData["ManagerName"]);
                }
                

                // The value is 1 or not after its quotes are stripped; any other number leaves
                // forceClubImageUpdate false.
                if (customerData["ForceUpdateClubImages"] != null )
                {
                    forceClubImageUpdate = int.Parse(customerData["ForceUpdateClubImages"].ToString().Replace("\"", string.Empty)) == 1 ? true : false;
                }
            }

            if (settings != null)
            {
                // A RequiredVersion setting opens the update modal only in non-debug builds.
                // Otherwise latestVersion falls back to a local value, "1.0.0" on iOS and
                // Application.version elsewhere.
                if (settings["RequiredVersion"] != null && !Debug.isDebugBuild)         
                {
                    ModalController.Instance().showUpdateModal();
                    latestVersion = (string)settings["RequiredVersion"];
                }
                else
                {
                    if (Application.platform == RuntimePlatform.IPhonePlayer)
                    {
                        latestVersion = "1.0.0";
                    }
                    else
                    {
                        latestVersion = Application.version;
                    }

                }

                //This is tho switch to show inhouse interstitials yes/no
                if (settings["ShowInterstitial"] != null)
                {
                    // The in-house interstitial flag is changed only when the server sends
                    // ShowInterstitial; 1 enables it and any other number disables it.
                    enableInHouseInterstitial = (int.Parse((string)settings["ShowInterstitial"]) == 1) ? true : false;
                }
            }

            // Only China builds load shop prices. GetShopPriceData reads them by position, so the
            // array order must match its 0 to 8 index mapping.
            if (IsChinaBuild)
            {
                LogConsole("Getting shop price data");
                shopPricesData = new ShopPricesData();
                shopPricesData.prices = new List<float>();

                shopPricesData.currencyCode = (string)result["ShopPricesData"]["currencyCode"];

                var tm = result["ShopPricesData"]["prices"].AsArray;

                foreach (var t in tm)
                {
                    // Each element's text is taken with its quotes trimmed and then parsed as a
                    // float, so a non-numeric element throws.
                    string val = t.ToString();
                    val = val.Trim(new Char[] { '"' });
                    float price = float.Parse(val);
                    shopPricesData.prices.Add(price);

                }
                LogConsole("shopPricesData count = " + shopPricesData.prices.Count);
            }

            // Check for auto download- if enabled - must be before check for data pack modal
            if (checkForAutoDownload)
            {
                // Runs at most once per time the flag is set, because the flag is cleared right
                // after. LoginResultAction sets it again on an account switch.
                Save.CheckForAutoDownload();
            }
            checkForAutoDownload = false;

        }
        else
        {
            ShowOffineText = true;
        }

        // Runs even when the reply failed to parse. A missing key or 0 opens the data-pack modal.
        if ( !PlayerPrefs.HasKey("hasdatapackchanged") || PlayerPrefs.GetInt("hasdatapackchanged") == 0 )
        {
            ModalController.Instance ().ShowDataPackModal (Application.identifier.Contains("com.jallevik.sm2018"), false);
        }
        // The start screen is drawn only if the UI is still on the startup screen. A missing
        // manager name, the text "null" or the translated default name opens the change-name modal
        // after a 0.1 second delay.
        if (ui.g_currentscreen == (int)UI.SCREEN_SELECTOR.SCREEN_STARTUP )
        {
            ui.DrawStartScreen();
            if (!PlayerPrefs.HasKey("playerusernamekey1234") || PlayerPrefs.GetString("playerusernamekey1234").ToLower() == "null" || PlayerPrefs.GetString("playerusernamekey1234").ToLower() == Translation.GetText("Squad-Manager"))
            {
                
                StartCoroutine(WaitAndShowChangeNameModal(0.1f));
                
            }
        }
    }

    /// <summary>
    /// Passes the current Android activity along with the GameObject name and method name that the
    /// native side is to call back with the exit result.
    /// </summary>
    public void doOnesdkExit() {
        using (AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer"))
        using (AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject> ("currentActivity"))
            exit(activity.GetRawObject(), "GameContainer", "ExitResult");
    }

    /// <summary>
    /// The login listener is registered before login is called so that LoginResult on GameContainer
    /// receives the outcome.
    /// </summary>
    void doOnesdkLogin() {
        using (AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer"))
        using (AndroidJavaObject activityObject = jc.GetStatic<AndroidJavaObject> ("currentActivity")) {
            setLoginListener(activityObject.GetRawObject(), "GameContainer", "LoginResult");
            login (activityObject.GetRawObject (), "Login");
        }
    }

    public void doOnesdkLogout() {
        using (AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer"))
        using (AndroidJavaObject activityObject = jc.GetStatic<AndroidJavaObject> ("currentActivity")) {
            logout (activityObject.GetRawObject (), "LoginOut");
        }
    }

    /// <summary>
    /// Reports the player's role to the native side twice: once through setRoleData and once as a
    /// JSON object sent under four event names.
    /// </summary>
    void setOnesdknRoleData(int customerID, string userName, int balance, string clanName) {
        LogConsole("###GameManager.setOnesdknRoleData()");
        using (AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer"))
        using (AndroidJavaObject activityObject = jc.GetStatic<AndroidJavaObject> ("currentActivity")) {
            setRoleData(activityObject.GetRawObject(), customerID.ToString(), userName, "1", "1", "arena");

            string registeredString = PlayerPrefs.GetString("prefserverregistered");

            DateTime parsedDate = new DateTime();
            // If prefserverregistered does not parse, parsedDate keeps its default value and dt
            // becomes negative, so roleCTime is sent as "-1".
            DateTime.TryParse(registeredString, out parsedDate);
            // Subtracting the Unix epoch in ticks and dividing by 10,000,000 ticks per second
            // gives seconds since the Unix epoch.
            long dt = (parsedDate.ToUniversalTime().Ticks - 621355968000000000L)/10000000;

            LogConsole("roletime: " + registeredString);

            SFJSONObject json = new SFJSONObject();
            json.put("roleId", customerID.ToString());
            json.put("roleName", userName);
            json.put("roleLevel", "1");
            json.put("zoneId", "1");
            json.put("zoneName", "arena");
            json.put("balance", balance.ToString());
            json.put("vip", "1");
            json.put("partyName", clanName);

            if (dt > 0) {
                json.put("roleCTime", dt.ToString());
            } else {
                json.put("roleCTime", "-1");
            }
            json.put("roleLevelMTime", "-1");

            setData(activityObject.GetRawObject(), "createrole", json.toString());
            setData(activityObject.GetRawObject(), "levelup", json.toString());
            setData(activityObject.GetRawObject(), "enterServer", json.toString());
            setData(activityObject.GetRawObject(), "loginGameRole", json.toString());
        }
    }

    /// <summary>
    /// Starts a native payment using the rounded price and display name for the product code. The
    /// code is saved under onesdkpurchasename so onesdkPaymentCallback knows what to grant.
    /// </summary>
    public void onesdkCharge(string code) {
        String name = GetShopItemName(code);
        LogConsole("====onesdkCharge " + name);
        using (AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer"))
        using (AndroidJavaObject activityObject = jc.GetStatic<AndroidJavaObject> ("currentActivity")) {

            int roundedPrice = (int)System.Math.Round(GetShopPriceData(code));
            string customerID = PlayerPrefs.GetString("prefservercid");

            // Order id in the form customerID-code-android, for example
            // "42-smc_credits_2-android".
            String cpOrderId = customerID + "-" + code + "-android";

            PlayerPrefs.SetString("onesdkpurchasename", code);

            LogConsole("====onesdkCharge pay()");
            pay(activityObject.GetRawObject(), "GameContainer", roundedPrice, name, 100, cpOrderId, "http://billing.example/onesdk.php", "onesdkPaymentCallback");
        }
    }

    /// <summary>
    /// Result "0" grants the product saved by onesdkCharge and clears the saved name. Results "1"
    /// and "2" are only logged, and any other result logs an empty message.
    /// </summary>
    void onesdkPaymentCallback(string result) {
        LogConsole("====LPaymentResult " + result);

        string message = string.Empty;

        SFJSONObject json = new SFJSONObject (result);
        string code = (string)json.get ("result");
        string data = (string)json.get ("data");

        if ("0" == code) {

            message = "pay result = pay success " + data;

            LogConsole("onesdkPaymentCallback "+ result);

            string purchasename = PlayerPrefs.GetString("onesdkpurchasename");

            LogConsole("onesdkPaymentCallback productName = " + purchasename);
            Shop.GivePurchasedProduct(purchasename);

            PlayerPrefs.SetString("onesdkpurchasename", string.Empty);

        } else if ("1" == code) {
            message = "pay result = pay failure" + data;
        } else if ("2" == code) {
            message = "pay result = pay order No" + data;
        }

        LogConsole(message);

    }

    /// <summary>
    /// Quits when the result is "0" and data is "true", or when the result is "1". Other results
    /// leave the app running.
    /// </summary>
    void ExitResult(string result) {
        SFJSONObject json = new SFJSONObject (result);
        String code = (String) json.get ("result");
        String data = (String) json.get ("data");
        String customParams = (String) json.get ("customParams");
        if ("0" == code) {
            if (data.Equals("true")) {
                Application.Quit ();
            }
        } else if ("1" == code) {
            Application.Quit ();
        }
    }

    /// <summary>
    /// Keeps the raw result in loginResultString for LoginResultAction. A different channel user
    /// logging in away from the startup screen, with no backup already running, first opens the
    /// cloud-backup modal instead of applying the login.
    /// </summary>
    void LoginResult(string result) {

        LogConsole ("LoginResult  result = " + result);

        loginResultString = result;

        bool checkCloudSwitch = false;


        SFJSONObject json = new SFJSONObject (result);
        String code = (String) json.get ("result");
        SFJSONObject userinfo = (SFJSONObject)json.get ("userinfo");
        if (userinfo != null) {
            String channelUserId = (String) userinfo.get ("channeluserid");
            // C# != on strings compares their values, so this detects a change of channel user id
            // between sfUser and the new login.
            if (sfUser != null && sfUser.getChannelUserId() != channelUserId && isBackupAfterSwitchAccount == false && UI.GetInstance().g_currentscreen != (int)UI.SCREEN_SELECTOR.SCREEN_STARTUP)
            {
                checkCloudSwitch = true;
            }
        }

        if ("1" == code && checkCloudSwitch)
        {
            isBackupAfterSwitchAccount = true;
            ModalController.Instance().ShowCloudBackupConfirmAfterLogin();
        }
        else
        {
            LoginResultAction();
        }
    }


    /// <summary>
    /// Consumes and clears loginResultString, so it must run after LoginResult has stored a result.
    /// sfUser is set to null here and rebuilt only on a successful login that includes userinfo.
    /// </summary>
    public void LoginResultAction() {
        string result = loginResultString;
        loginResultString = string.Empty;

        LogConsole("====LoginResult " + result);

        SFJSONObject json = new SFJSONObject (result);
        String code = (String) json.get ("result");
        String customParams = (String) json.get ("customParams");

        SFOnlineUser oldSFUser = null;
        if (sfUser != null) {
            oldSFUser = sfUser;
        }
        sfUser = null;

        // "1" is success; "0" and "2" call doOnesdkLogin again to retry.
        if ("1" == code) {
            LogConsole("Game::LoginResultAction() Login Success!");
            runAuthenticate = false;
            SFJSONObject userinfo = (SFJSONObject)json.get ("userinfo");
            if (userinfo != null) {
                long id = long.Parse((String)userinfo.get ("id"));
                String channelId = (String) userinfo.get ("channelid");
                String channelUserId = (String) userinfo.get ("channeluserid");
                String userName = (String) userinfo.get ("username");
                String token = (String) userinfo.get ("token");
                String productCode = (String) userinfo.get ("productcode");
                LogConsole("Check");
                SFUserController.GetInstance().CreateSFOnlineUser(id, channelId, channelUserId, userName, token, productCode);
                LogConsole("## id:" + id + " channelId:" + channelId + " ChannelUserId:" + channelUserId + " UserName:" + userName + " ProductCode:" + productCode);

                sfUser = SFUserController.GetInstance().GetSFUser();

                // A login by a different channel user than the previous sfUser restarts the app
                // instead of re-authenticating in place. The early return leaves
                // isBackupAfterSwitchAccount unchanged.
                if (oldSFUser != null) {
                    if ( oldSFUser.getChannelUserId() != channelUserId ) {
                        runAuthenticate = true;

                        Constants.runOnce = true;
                        LogConsole("resetGeneratedMenu has been set to true - restart app");
                        restartAppOneSDK = true;
                        ReturningFromMatchday = false;
                        Game.checkForAutoDownload = true;
                        ui = UI.GetInstance();
                        ui.executeOnMainThread.Enqueue(() => {
                            ResetOnesSDKApp();
                        });

                        // In the Match scene the front of the queue is taken and invoked right
                        // away. In other scenes it waits in executeOnMainThread.
                        if (SceneManager.GetActiveScene().name == "Match")
                        {
                            ui.executeOnMainThread.Dequeue().Invoke();
                        }

                        return;
                    }
                }

                LogConsole("### New Login ###");
                PlayerPrefs.SetString("prefusername", userName);
                // Stores the platform id as channelId-channelUserId, for example "12-abc", and
                // StartBackendSync sends it as platformid.
                PlayerPrefs.SetString("prefscid", channelId+"-"+channelUserId);

                // AuthenticateUser runs before InitGame so the backend request goes out with the
                // new identity prefs.
                AuthenticateUser ();
                InitGame ();
            }
        } else if ("0" == code) {
            doOnesdkLogin ();
        } else if ("2" == code) {
            doOnesdkLogin ();
        }

        isBackupAfterSwitchAccount = false;
    }

    /// <summary>
    /// Runs the same restart sequence as an account switch in LoginResultAction, but leaves sfUser
    /// and checkForAutoDownload unchanged.
    /// </summary>
    public void testAccountSwitch ()
    {
        runAuthenticate = true;
        
        Constants.runOnce = true;
        LogConsole("resetGeneratedMenu has been set to true - restart app");
        restartAppOneSDK = true;
        ReturningFromMatchday = false;
        ui = UI.GetInstance();
        ui.executeOnMainThread.Enqueue(() => {
            ResetOnesSDKApp();
        });

        if (SceneManager.GetActiveScene().name == "Match")
        {
            ui.executeOnMainThread.Dequeue().Invoke();
        }
    }

    /// <summary>
    /// Clears restartAppOneSDK before RestartApp reloads the scene.
    /// </summary>
    public void ResetOnesSDKApp () 
    {
        if (sfUser != null) {
            LogConsole("Game::ResetOnesSDKApp channelid= " + sfUser.getChannelId() + " userid= " + sfUser.getChannelUserId());
        }

        LogConsole("not during match, just restart");
        restartAppOneSDK = false;
        RestartApp();
    }


    /// <summary>
    /// Holds scene activation until Unity reports 0.9 progress, the point where loading is finished
    /// while activation is held back, and then lets the scene activate.
    /// </summary>
    IEnumerator ChangeScene(string sceneName)
    {
        AsyncOperation async = SceneManager.LoadSceneAsync(sceneName, LoadSceneMode.Single);
        async.allowSceneActivation = false;

        while (async.progress < 0.9f)
        {
            yield return null;
        }

        async.allowSceneActivation = true;

    }

    /// <summary>
    /// Destroys the GameContainer object and reloads SP_Generated_Scene. The load is synchronous
    /// when that scene is already active and goes through a coroutine otherwise.
    /// </summary>
    public void RestartApp() {
        if (SceneManager.GetActiveScene().name == "SP_Generated_Scene")
        {
            LogConsole ("###GameManager.RestartApp()");
            Destroy (GameObject.Find ("GameContainer"));
            SceneManager.LoadScene ("SP_Generated_Scene");
        }
        else
        {
            Destroy (GameObject.Find ("GameContainer"));
            StartCoroutine ( LoadBackToMainScene () );
        }
    }

    IEnumerator LoadBackToMainScene() {
        var async = SceneManager.LoadSceneAsync("SP_Generated_Scene");
        yield return async;
        LogConsole ("Loading complete");
        yield break;
    }


    public void WanCMSLogin ()
    {
        print ("login through china sdk");

        UnityToAndroid("showLogin");
    }

    /// <summary>
    /// Sends a setRole message with the user id and name as JSON through SendMessageToIOS.
    /// </summary>
    public void SetWanCMSIosRole(string userId, string userName)
    {
        Dictionary<string, string> parameters = new Dictionary<string, string>();
        parameters.Add("messageType", "setRole");
        parameters.Add("userId", userId);
        parameters.Add("userName", userName);
        var json = MiniJson.JsonEncode(parameters);

        SendMessageToIOS(json);
    }

    //input json {username: wancmsusername}
    public void WanCMSLogInSuccess (string jsonResponse) {

        // The loginTime and sign are kept in wanCMSLogintime and wanCMSLoginSign for
        // StartBackendSync. The username is used as both platform id and platform name.
        var result = JSON.Parse(jsonResponse);
        string username = (string)result["userName"];
        wanCMSLogintime = (string)result["loginTime"];
        wanCMSLoginSign = (string)result["sign"];

        PlayerPrefs.SetString("prefusername", username);
        PlayerPrefs.SetString("prefscid", username);

        print ("WanCMSLogInSuccess username:" + username);

        LogConsole("Game::WanCMSLogInSuccess! username: " + username);
        runAuthenticate = false;
        // Clears runAuthenticate, then re-runs AuthenticateUser and InitGame with the new
        // identity, the same order used in LoginResultAction.
        AuthenticateUser();
        InitGame ();

    }

    /// <summary>
    /// Closes the open modal and calls GameStart.
    /// </summary>
    public void WanCMSLoginFail (string failResult) {

        LogConsole("WanCMS login failed: " + failResult);
        ModalController.Instance().CloseModal();
        GameStart();
    }

    /// <summary>
    /// Stores the token and user fields that StartBackendSync checks. The platform id becomes
    /// "tencent-" plus the user id.
    /// </summary>
    public void tencentLoginSuccess(string jsonResponse) 
    {
        LogConsole("tencentLoginSuccess called: " + jsonResponse);
        var result = JSON.Parse(jsonResponse);
        tencentUserid = (string)result["userid"];
        tencentUsername = (string)result["username"];
        tencentToken = (string)result["token"];
            
        string baiduChannelID = (string)result["baiduChannelID"];

        PlayerPrefs.SetString("prefscid", "tencent-"+tencentUserid);
        PlayerPrefs.SetString("prefusername", tencentUsername);

        LogConsole("tencentLoginSuccess username:" + tencentUsername);

        AuthenticateUser ();
        InitGame ();

    }

    /// <summary>
    /// Maps a product code to an index from 0 to 8 in shopPricesData.prices, and unknown codes keep
    /// index 0. It needs shopPricesData, which StartBackendSyncCallback fills only in China builds.
    /// </summary>
    float GetShopPriceData(string id)
    {
        LogConsole("GetShopPriceData");
        int id2 = 0;

        switch (id)
        {
            case "smc_bundle_1":
                id2 = 0;
                break;
            case "smc_bundle_2":
                id2 = 1;
                break;
            case "smc_bundle_3":
                id2 = 2;
                break;
            case "smc_credits_1":
                id2 = 3;
                break;
            case "smc_credits_2":
                id2 = 4;
                break;
            case "smc_credits_3":
                id2 = 5;
                break;
            case "smc_credits_4":
                id2 = 6;
                break;
            case "smc_credits_5":
                id2 = 7;
                break;
            case "smc_credits_6":
                id2 = 8;
                break;
        }

        LogConsole("shop num: " + shopPricesData.prices.Count);
        return shopPricesData.prices[id2];

    }

    /// <summary>
    /// Returns a display name per product code. smc_credits_1 and unknown codes return an empty
    /// string. The log line reads shopPricesData, so this also needs the China-build price data
    /// loaded.
    /// </summary>
    string GetShopItemName(string id)
    {
        LogConsole("GetShopItemName");
        string item = string.Empty;

        switch (id)
        {
            case "smc_bundle_1":
                item = "超级套餐";
                break;
            case "smc_bundle_2":
                item = "豪华套餐";
                break;
            case "smc_bundle_3":
                item = "终极套餐";
                break;
            case "smc_credits_1":
                item = string.Empty;
                break;
            case "smc_credits_2":
                item = "小堆足球经理点数";
                break;
            case "smc_credits_3":
                item = "一袋足球经理点数";
                break;
            case "smc_credits_4":
                item = "一箱足球经理点数";
                break;
            case "smc_credits_5":
                item = "超级足球经理点数";
                break;
            case "smc_credits_6":
                item = "至尊足球经理点数";
                break;
        }

        LogConsole("shop num: " + shopPricesData.prices.Count);
        return item;

    }


    /// <summary>
    /// Builds the Android payment request as JSON. callbackMessage uses the same
    /// customerID-code-android form as the onesdk order id, and the request is passed to
    /// UnityToAndroid as showPayment.
    /// </summary>
    public void WanCMSPaymentInitAndroid(string code)
    {
        LogConsole("WanCMSPaymentInitAndroid");
        int roundedPrice = (int)System.Math.Round(GetShopPriceData(code));
        string customerID = PlayerPrefs.GetString("prefservercid");
        string name = GetShopItemName(code);

        Dictionary<string, string> parameters = new Dictionary<string, string>();
        parameters.Add("roleID", "test");
        parameters.Add("productName", name);
        parameters.Add("productCode", code);
        parameters.Add("productDesc", "test");
        parameters.Add("customerID", customerID);
        parameters.Add("price", roundedPrice.ToString());
        parameters.Add("serverID", "test");
        parameters.Add("callbackMessage", customerID+ "-"+ code+ "-android");

        var json = MiniJson.JsonEncode(parameters);

        LogConsole("WanCMSPaymentInit Unity Android side, sending " + json);

        UnityToAndroid("showPayment", json);

    }


    public void WanCMSPaymentInit(string name)
    {
        print ("WanCMSPaymentInit");

        // Price lookup happens only when shop prices have been loaded; otherwise only a log line
        // is written.
        if (shopPricesData != null)
        {
            int roundedPrice = (int)System.Math.Round(GetShopPriceData(name));
            string customerID = PlayerPrefs.GetString("prefservercid");

            Dictionary<string, string> parameters = new Dictionary<string, string>();

            parameters.Add("messageType", "payment");
            parameters.Add("productName", name);
            parameters.Add("productDesc", "test");
            parameters.Add("customerId", customerID);
            parameters.Add("price", roundedPrice.ToString());

            string json = MiniJson.JsonEncode(parameters);

            LogConsole("WanCMSPaymentInit Unity side, sending " + json);
        }
        else
        {
            LogConsole("shopPricesData not available for id: " + name);
        }

    }

    /// <summary>
    /// Grants the product named in the reply's productName field.
    /// </summary>
    public void WanCMSPaymentSuccess (string result) {

        print ("WanCMSPaymentSuccess " + result);
        var jsonResult = JSON.Parse(result);
        string message = (string)jsonResult["message"];
        string name = (string)jsonResult["productName"];

        LogConsole("WanCMSPaymentSuccess productName = " + name);
        Shop.GivePurchasedProduct(name);


    }

    /// <summary>
    /// Payment failures are only logged, and nothing is granted or rolled back.
    /// </summary>
    public void WanCMSPaymentFail (string result) {


        LogConsole("WanCMSPaymentFail " + result);

    }

    /// <summary>
    /// Forwards the JSON string unchanged to messageFromUnity.
    /// </summary>
    public void SendMessageToIOS(string json)
    {
        messageFromUnity(json);
    }


    void ActivatePlayGamesPlatformForAndroid()
    {


    }

    /// <summary>
    /// Posts a getnamepacks request on a new AjaxRequest component, and GetNamePackListCallback
    /// handles the reply.
    /// </summary>
    public void GetNamePackList()
    {
        LogConsole("###GameManager.GetNamePackList()");
        AjaxRequest ajax = gameObject.AddComponent<AjaxRequest>();

        Dictionary<string, string> parameters = new Dictionary<string, string>();
        parameters.Add("action", "getnamepacks");

        ajax.Post(parameters, GetNamePackListCallback);
    }
}
