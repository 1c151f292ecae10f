/*
 * Wraps a SOAP account web service: it loads media, channel, account and customer-setting records
 * and maps them into local entity types, and it sends new or changed accounts back. Every service
 * call builds a fresh proxy through GetInstance. GetInstance reads the service address from app
 * settings and attaches a SOAP header built from the current user's auth header in UserInfoHelper;
 * default accounts use an admin token instead. GetAllAccount loads media and channel lookups
 * first, then asks the service whether the customer is Kudu-enabled and records the answer on the
 * shared account. It then takes one of two fetch paths and fills in media and channel names from
 * the lookups. Failures are logged and returned as null or -1 rather than thrown.
 */
using NorraTor.Common;
using NorraTor.Entity;
using NorraTor.Function;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;

namespace NorraTor.DDL
{
    /// <summary>
    /// 账户服务
    /// </summary>
    class AGAccountServiceDataSource
    {
        /// <summary>
        /// 获取全部媒体
        /// </summary>
        /// <returns></returns>
        public Dictionary<int, AGMedia> GetAllMedia()
        {
            // Stays null when the service returns null or an empty array, or when any step throws,
            // so callers get null rather than an empty dictionary in all three cases.
            Dictionary<int, AGMedia> mediaDictionary = null;
            try
            {
                // GetInstance returns null when the address setting is empty or cannot be read;
                // the call on the next line then throws, and the catch below logs it and returns
                // null.
                agAccountService.AccountService proxy = GetInstance(UserInfoHelper.GetInstance().Account.AuthHeader.UserID,
                                                        UserInfoHelper.GetInstance().Account.AuthHeader.Token,
                                                        UserInfoHelper.GetInstance().Account.AuthHeader.ProductID);
                agAccountService.Media[] mediaArray = proxy.GetAllMedia();
                if (mediaArray != null && mediaArray.Length > 0)
                {
                    mediaDictionary = new Dictionary<int, AGMedia>();
                    AGMedia agMedia = null;
                    foreach (agAccountService.Media media in mediaArray)
                    {
                        agMedia = new AGMedia();
                        agMedia.Id = media.Id;
                        agMedia.MediaId = media.MediaId;
                        agMedia.MeidaName = media.MediaName;
                        agMedia.CreateTime = media.CreateTime;
                        agMedia.UpdateTime = media.UpdateTime;

                        // The dictionary is keyed by MediaId, not by the row Id. A later record
                        // with the same MediaId is logged and dropped, so the first one wins: rows
                        // (Id 1, MediaId 5) and (Id 2, MediaId 5) give one entry, key 5, holding
                        // Id 1.
                        if (!mediaDictionary.ContainsKey(agMedia.MediaId))
                        {
                            mediaDictionary.Add(agMedia.MediaId, agMedia);
                        }
                        else
                        {
                            CLLog.Error("There is something wrong with mediaId. MediaId:" + agMedia.MediaId, new Exception("Wrong mediaId."));
                        }

                        // This runs for every record, including duplicates dropped above, so the
                        // debug log can show more rows than the dictionary holds.
                        CLLog.Debug(string.Format("media {0},MediaId:{1},MeidaName:{2}",
                            media.Id, media.MediaId, media.MediaName));
                    }
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("执行GetAllMedia()时发生错误！", ex);
            }
            return mediaDictionary;
        }

        // 获得全部渠道
        public Dictionary<int, AGChannel> GetAllChannel()
        {
            // Same contract as GetAllMedia: null on an empty result, a null result or any
            // exception.
            Dictionary<int, AGChannel> channelDictionary = null;
            try
            {
                agAccountService.AccountService proxy = GetInstance(UserInfoHelper.GetInstance().Account.AuthHeader.UserID,
                                                        UserInfoHelper.GetInstance().Account.AuthHeader.Token,
                                                        UserInfoHelper.GetInstance().Account.AuthHeader.ProductID);
                agAccountService.Channel[] channelArray = proxy.GetAllChannel();
                if (channelArray != null && channelArray.Length > 0)
                {
                    channelDictionary = new Dictionary<int, AGChannel>();
                    AGChannel agChannel = null;
                    foreach (agAccountService.Channel channel in channelArray)
                    {
                        agChannel = new AGChannel();
                        agChannel.Id = channel.Id;
                        agChannel.ChannelId = channel.ChannelId;
                        agChannel.ChannelTypeId = channel.ChannelTypeId;
                        agChannel.MediaId = channel.MediaId;
                        agChannel.ChannelName = channel.ChannelName;
                        agChannel.CreateTime = channel.CreateTime;
                        agChannel.UpdateTime = channel.UpdateTime;

                        // Keyed by ChannelId. The channel's MediaId is copied as-is and is not
                        // checked against the media lookup.
                        if (!channelDictionary.ContainsKey(channel.ChannelId))
                        {
                            channelDictionary.Add(channel.ChannelId, agChannel);
                        }
                        else
                        {
                            CLLog.Error("There is something wrong with channelid. ChannelId:" + channel.ChannelId, new Exception("Wrong channelId."));
                        }

                        CLLog.Debug(string.Format("channel {0},ChannelId:{1},MediaId:{2},ChannelTypeId:{3},ChannelName:{4}",
                            channel.Id, channel.ChannelId, channel.MediaId, channel.ChannelTypeId, channel.ChannelName));
                    }
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("执行GetAllChannel()时发生错误！", ex);
            }
            return channelDictionary;
        }
     

        /// <summary>
        /// 获取全部账户
        /// </summary>
        /// <param name="cid"></param>
        /// <returns></returns>
        public TalneVan[] GetAllAccount(int cid)
        {
            // One try covers the whole method. Any exception, such as a null proxy, a null
            // response or a null field, returns null. A successful call that finds no accounts
            // returns an empty array, so callers can tell the two apart.
            try
            {
                // Media and channels are loaded inside the try block, so if either returns null the
                // .Keys call is logged and turned into null.
                Dictionary<int, AGMedia> allMediaDic = GetAllMedia();
                // These key lists are only used on the Kudu path, where they are sent to the
                // service as arrays of media and channel ids.
                List<int> allMediaIdList = allMediaDic.Keys.ToList();
                Dictionary<int, AGChannel> allChannelDic = GetAllChannel();
                List<int> allChannelIdList = allChannelDic.Keys.ToList();

                agAccountService.AccountService proxy = GetInstance(UserInfoHelper.GetInstance().Account.AuthHeader.UserID,
                                                        UserInfoHelper.GetInstance().Account.AuthHeader.Token,
                                                        UserInfoHelper.GetInstance().Account.AuthHeader.ProductID);
                agAccountService.Account[] accountArray = null;
                // A value of exactly 1 selects the Kudu fetch. Any other value, such as 0 or 2,
                // selects the encrypted fetch.
                agAccountService.IntResponse kuduableRes = proxy.Kuduable(cid);
                if (kuduableRes.value == 1)
                {
                    // IsKudu is written on the shared UserInfoHelper account before the fetch, so
                    // it reflects the service's answer even if the fetch that follows returns
                    // null.
                    UserInfoHelper.GetInstance().Account.IsKudu = true;
                    // The last argument is always 0 here and is passed straight through as the
                    // pause parameter.
                    accountArray = getAllAccountByKudu(cid, allMediaIdList.ToArray(), allChannelIdList.ToArray(), 0);
                }
                else
                {
                    UserInfoHelper.GetInstance().Account.IsKudu = false;
                    accountArray = getAllAccount(cid);
                }

                // Starts as an empty array so that a fetch returning null or no rows still yields
                // a non-null result.
                TalneVan[] agAccInfoArray = new TalneVan[0];
                if (accountArray != null && accountArray.Length > 0)
                {
                    agAccInfoArray = new TalneVan[accountArray.Length];
                    // Passed by ref to GetChannelTypeID, which writes the channel name into it as
                    // a second result.
                    string channelName = string.Empty;
                    for (int i = 0; i < accountArray.Length; i++)
                    {
                        TalneVan talneVan = new TalneVan();
                        talneVan.Accid = accountArray[i].Accid;
                        // Trim is called on AccName, so a null name throws, and the whole call
                        // goes to the catch and returns null.
                        talneVan.Accname = accountArray[i].AccName.Trim();
                        talneVan.Accpass = accountArray[i].AccPass;
                        talneVan.Cid = accountArray[i].Cid;
                        talneVan.DelFlag = accountArray[i].DeleteFlag;

                        talneVan.Token = accountArray[i].Token;
                        talneVan.DeveloperToken = accountArray[i].DevToken;
                        talneVan.ClientID = accountArray[i].ClientId;
                        talneVan.Mcc = accountArray[i].MccName;
                        talneVan.Mccpwd = accountArray[i].MccPass;
                        talneVan.Mccid = accountArray[i].MccClientId;
                        // Status receives the service's raw Pause value.
                        talneVan.Status = accountArray[i].Pause;

                        talneVan.MediaId = accountArray[i].MediaId;
                        // An id missing from the media lookup gives an empty name.
                        talneVan.MediaName = GetMediaName(accountArray[i].MediaId, allMediaDic);
                        talneVan.ChannelId = accountArray[i].ChannelId;
                        // An id missing from the channel lookup gives a type id of -1.
                        talneVan.ChannelTypeId = GetChannelTypeID(accountArray[i].ChannelId,
                            allChannelDic, ref channelName);
                        talneVan.ChannelName = channelName;
                        talneVan.PwdAnswer = accountArray[i].PwdAnswer;
                        talneVan.PwdMobile = accountArray[i].PwdMobile;
                        talneVan.PwdQuestion = accountArray[i].PwdQuestion;
                        agAccInfoArray[i] = talneVan;
                        CLLog.Debug(string.Format("AccInfo {0},ChannelId:{1},MediaId:{2},SE:{3},Status:{4},IsPaused:{5},Accid:{6},ChannelTypeId:{7},MediaName:{8},ChannelName:{9}",
                            talneVan.Accname, talneVan.ChannelId, talneVan.MediaId,
                            talneVan.SE, talneVan.Status, talneVan.IsPaused,
                            talneVan.Accid, talneVan.ChannelTypeId,
                            talneVan.MediaName, talneVan.ChannelName));
                    }
                }

                return agAccInfoArray;
            }
            catch (Exception ex)
            {
                CLLog.Error("执行GetAllAccount()时发生错误！", ex);
            }
            return null;
        }
        

        /// <summary>
        /// Looks up the name by MediaId. It returns an empty string when the dictionary is null or
        /// the id is absent; for example, mediaId 7 with keys {5, 6} gives "".
        /// </summary>
        private string GetMediaName(int mediaId, Dictionary<int, AGMedia> allMediaDic)
        {
            if (allMediaDic == null)
                return string.Empty;

            string mediaName = string.Empty;
            if (allMediaDic.ContainsKey(mediaId))
            {
                mediaName = allMediaDic[mediaId].MeidaName;
            }
            return mediaName;
        }

        /// <summary>
        /// Returns the channel's type id and writes its name through the ref parameter. When the
        /// dictionary is null or the id is absent, it returns -1 and leaves channelName unchanged.
        /// </summary>
        private int GetChannelTypeID(int channelId, Dictionary<int, AGChannel> allChannelDic, ref string channelName)
        {
            if (allChannelDic == null)
                return -1;

            int channelTypeId = -1;
            if (allChannelDic.ContainsKey(channelId))
            {
                channelTypeId = allChannelDic[channelId].ChannelTypeId;
                channelName = allChannelDic[channelId].ChannelName;
            }
            return channelTypeId;
        }

        /// <summary>
        /// 获取账户信息---更新版
        /// </summary>
        /// <param name="cid"></param>
        /// <returns></returns>
        private agAccountService.Account[] getAllAccount(int cid)
        {
            // Fetches the non-Kudu account list. The response status and errors are only written
            // to the debug log and never checked, so any non-null value is returned whatever the
            // status. A null value or an exception gives null.
            try
            {
                agAccountService.AccountService proxy = GetInstance(UserInfoHelper.GetInstance().Account.AuthHeader.UserID,
                                                       UserInfoHelper.GetInstance().Account.AuthHeader.Token,
                                                       UserInfoHelper.GetInstance().Account.AuthHeader.ProductID);
                // A null response makes the status read in the log call below throw, which is
                // caught and returns null.
                agAccountService.AccountListResponse accountResp = proxy.GetAllAccountEncrypted(cid);

                CLLog.Debug("[AGAccountServiceDataSource.getAllAccount] - RetCode=" + accountResp.status + ", ErrorMessage=" +
                            GetErrorMessage(accountResp.errors));

                if (accountResp.value != null)
                {
                    return accountResp.value;
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("执行getAllAccount()时发生错误！", ex);
            }
            return null;
        }

        /// <summary>
        /// 获取账户信息--Kudu
        /// </summary>
        /// <param name="cid"></param>
        /// <param name="mediaids"></param>
        /// <param name="channelids"></param>
        /// <param name="pause"></param>
        /// <returns></returns>
        private agAccountService.Account[] getAllAccountByKudu(int cid, int[] mediaids, int[] channelids, int pause)
        {
            // Kudu fetch that sends the media and channel id lists and the pause flag as filters.
            // Its status handling and null contract match getAllAccount.
            try
            {
                agAccountService.AccountService proxy = GetInstance(UserInfoHelper.GetInstance().Account.AuthHeader.UserID,
                                                       UserInfoHelper.GetInstance().Account.AuthHeader.Token,
                                                       UserInfoHelper.GetInstance().Account.AuthHeader.ProductID);
                agAccountService.AccountListResponse accountResp = proxy.GetAccountsFromKudu(cid, mediaids, channelids, pause);

                CLLog.Debug("[AGAccountServiceDataSource.getAllAccount] - RetCode=" + accountResp.status + ", ErrorMessage=" +
                            GetErrorMessage(accountResp.errors));

                if (accountResp.value != null)
                {
                    return accountResp.value;
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("执行getAllAccount()时发生错误！", ex);
            }
            return null;
        }

        /// <summary>
        /// Sends a new account to the service and, on success, copies the stored values back into
        /// the caller's object and returns it. It returns null on null input, a non-1000 status, a
        /// rejected record or any exception; in those cases the caller's object is not updated.
        /// </summary>
        public TalneVan AddSearchAndNetWorkAccount(TalneVan talneVan)
        {
            try
            {
                if (talneVan != null)
                {
                    agAccountService.Account acc = new agAccountService.Account();
                    // Cid is taken from the logged-in user, not from the entity passed in.
                    acc.Cid = UserInfoHelper.GetInstance().Account.UserCID;
                    acc.AccName = talneVan.Accname;
                    // Realaccname gets the same value as AccName.
                    acc.Realaccname = talneVan.Accname;
                    acc.AccPass = talneVan.Accpass;
                    acc.MediaId = talneVan.MediaId;
                    acc.ChannelId = talneVan.ChannelId;

                    acc.Token = talneVan.Token;
                    acc.ClientId = talneVan.ClientID;
                    acc.MccName = talneVan.Mcc;
                    acc.MccPass = talneVan.Mccpwd;
                    acc.DevToken = talneVan.DeveloperToken;
                    acc.MccClientId = talneVan.Mccid;
                    // The IsPaused bool becomes the service's integer flag: true is 1 and false is
                    // 0.
                    acc.Pause = talneVan.IsPaused ? 1 : 0;

                    agAccountService.AccountService proxy = GetInstance(UserInfoHelper.GetInstance().Account.AuthHeader.UserID,
                                                        UserInfoHelper.GetInstance().Account.AuthHeader.Token,
                                                        UserInfoHelper.GetInstance().Account.AuthHeader.ProductID);
                    agAccountService.AccountListResponse saveRes = proxy.AddSearchAndNetWorkAccount(acc);
                    // Status 1000 is the only success value. A 1000 response with an empty or null
                    // value array makes value[0] throw, which is caught and returns null.
                    if (saveRes.status == 1000)
                    {
                        acc = saveRes.value[0];
                        if (acc != null)
                        {
                            // Both ids must be positive for the record to count as saved; a
                            // success status with a zero or negative Accid still returns null.
                            if (acc.Accid > 0 && acc.Cid > 0)
                            {
                                // The caller's object is changed in place. Cid is not copied back
                                // here, unlike in AddAccountV2.
                                talneVan.Accid = acc.Accid;
                                talneVan.Accname = acc.AccName;
                                talneVan.Accpass = acc.AccPass;
                                talneVan.MediaId = acc.MediaId;
                                talneVan.ChannelId = acc.ChannelId;

                                talneVan.Token = acc.Token;
                                talneVan.ClientID = acc.ClientId;
                                talneVan.Mcc = acc.MccName;
                                talneVan.Mccpwd = acc.MccPass;
                                talneVan.DeveloperToken = acc.DevToken;
                                talneVan.Mccid = acc.MccClientId;
                                return talneVan;
                            }
                        }
                    }
                    else
                    {
                        CLLog.Debug(string.Format("执行AddSearchAndNetWorkAccount()时失败！status={0} ErrorMessage={1}",
                            saveRes.status, GetErrorMessage(saveRes.errors)));
                    }
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("执行AddSearchAndNetWorkAccount()时发生错误！", ex);
            }
            return null;
        }

        /// <summary>
        /// Builds the same request as AddSearchAndNetWorkAccount but calls AddAccountV2, and on
        /// success also copies the server's Cid back into the entity.
        /// </summary>
        public TalneVan AddAccountV2(TalneVan talneVan)
        {
            try
            {
                if (talneVan != null)
                {
                    agAccountService.Account acc = new agAccountService.Account();
                    acc.Cid = UserInfoHelper.GetInstance().Account.UserCID;
                    acc.AccName = talneVan.Accname;
                    acc.Realaccname = talneVan.Accname;
                    acc.AccPass = talneVan.Accpass;
                    acc.MediaId = talneVan.MediaId;
                    acc.ChannelId = talneVan.ChannelId;

                    acc.Token = talneVan.Token;
                    acc.ClientId = talneVan.ClientID;
                    acc.MccName = talneVan.Mcc;
                    acc.MccPass = talneVan.Mccpwd;
                    acc.DevToken = talneVan.DeveloperToken;
                    acc.MccClientId = talneVan.Mccid;
                    acc.Pause = talneVan.IsPaused ? 1 : 0;

                    agAccountService.AccountService proxy = GetInstance(UserInfoHelper.GetInstance().Account.AuthHeader.UserID,
                                                        UserInfoHelper.GetInstance().Account.AuthHeader.Token,
                                                        UserInfoHelper.GetInstance().Account.AuthHeader.ProductID);
                    agAccountService.AccountListResponse saveRes = proxy.AddAccountV2(acc);
                    if (saveRes.status == 1000)
                    {
                        acc = saveRes.value[0];
                        if (acc != null)
                        {
                            if (acc.Accid > 0 && acc.Cid > 0)
                            {
                                talneVan.Accid = acc.Accid;
                                // AddAccountV2 copies Cid back into the entity;
                                // AddSearchAndNetWorkAccount does not.
                                talneVan.Cid = acc.Cid;
                                talneVan.Accname = acc.AccName;
                                talneVan.Accpass = acc.AccPass;
                                talneVan.MediaId = acc.MediaId;
                                talneVan.ChannelId = acc.ChannelId;

                                talneVan.Token = acc.Token;
                                talneVan.ClientID = acc.ClientId;
                                talneVan.Mcc = acc.MccName;
                                talneVan.Mccpwd = acc.MccPass;
                                talneVan.DeveloperToken = acc.DevToken;
                                talneVan.Mccid = acc.MccClientId;
                                return talneVan;
                            }
                        }
                    }
                    else
                    {
                        CLLog.Debug(string.Format("执行AddSearchAndNetWorkAccount()时失败！status={0} ErrorMessage={1}",
                            saveRes.status, GetErrorMessage(saveRes.errors)));
                    }
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("执行AddSearchAndNetWorkAccount()时发生错误！", ex);
            }
            return null;
        }

        /// <summary>
        /// 获取客户配置信息
        /// </summary>
        /// <returns></returns>
        public AGCustomerSetting GetCustomerSettings()
        {
            // Maps the service setting into the local entity. It returns null when
            // getCustomerSettings returns null or when the mapping throws.
            try
            {
                agAccountService.CustomerSetting agSetting = getCustomerSettings();
                if (agSetting != null)
                {
                    AGCustomerSetting agCustomerSetting = new AGCustomerSetting()
                    {
                        CID = agSetting.cid,
                        AGTrackingEntry = agSetting.agTrackingEntry,
                        UseAgTracking = agSetting.useAgTracking,
                        UseLocalAccount = agSetting.useLocalAccount,
                        UseClickMode = agSetting.useClickMode
                    };
                    return agCustomerSetting;
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("执行GetCustomerSettings()时发生错误！", ex);
            }
            return null;
        }

        /// <summary>
        /// 获取CustomerSetting
        /// </summary>
        /// <returns></returns>
        private agAccountService.CustomerSetting getCustomerSettings()
        {
            // Fetches the settings for the logged-in user's UserCID and returns the value field
            // whatever the status, which is only written to the debug log. A null response or an
            // exception gives null.
            try
            {
                agAccountService.AccountService proxy = GetInstance(UserInfoHelper.GetInstance().Account.AuthHeader.UserID,
                                                       UserInfoHelper.GetInstance().Account.AuthHeader.Token,
                                                       UserInfoHelper.GetInstance().Account.AuthHeader.ProductID);
                agAccountService.CustomerSettingResponse customerSetting = proxy.GetCustomerSettings(UserInfoHelper.GetInstance().Account.UserCID);

                CLLog.Debug("[AGAccountServiceDataSource.getCustomerSettings] - RetCode=" + customerSetting.status + ", ErrorMessage=" +
                            GetErrorMessage(customerSetting.errors));

                return customerSetting.value;
            }
            catch (Exception ex)
            {
                CLLog.Error("执行getCustomerSettings()时发生错误！", ex);
            }
            return null;
        }

        /// <summary>
        /// 获取管理员默认账户
        /// </summary>
        /// <returns></returns>
        public List<TalneVan> GetAGDefaultAccount(int mediaId , int channelId)
        {
            // Gets an admin token first. When the token is empty, it returns null without calling
            // the service.
            try
            {
                List<TalneVan> resList = null;
                string agToken = GetAGAdminToken();
                if (!string.IsNullOrEmpty(agToken))
                {
                    // The proxy header here uses DDLUtil.Un and the admin token in place of the
                    // user's own credentials, but keeps the current user's ProductID.
                    agAccountService.AccountService proxy = GetInstance(DDLUtil.Un,
                                                            agToken,
                                                            UserInfoHelper.GetInstance().Account.AuthHeader.ProductID);
                    // The fixed third argument 12421 is passed straight through to the service.
                    agAccountService.AccountListResponse accountResp = proxy.GetAGDefaultAccountEncrypted(mediaId, channelId, 12421);

                    CLLog.Debug("[AGAccountServiceDataSource.GetAGDefaultAccount] - RetCode=" + accountResp.status + ", ErrorMessage=" +
                                GetErrorMessage(accountResp.errors));

                    // Returns null when the service sends no accounts. If every returned entry is
                    // null, the result is an empty list instead.
                    if (accountResp.value != null && accountResp.value.Length>0)
                    {
                          resList = new List<TalneVan>();
                        foreach (agAccountService.Account acc in accountResp.value)
                        {
                            if (acc != null)
                            {
                                TalneVan agAcc = new TalneVan();
                                agAcc.Accname = acc.AccName;
                                agAcc.Accpass = acc.AccPass;
                                agAcc.MediaId = acc.MediaId;
                                agAcc.ChannelId = acc.ChannelId;

                                agAcc.Token = acc.Token;
                                // Token and AuthToken both receive the same service token.
                                agAcc.AuthToken = acc.Token;
                                agAcc.DeveloperToken = acc.DevToken;
                                agAcc.ClientID = acc.ClientId;
                                agAcc.Mcc = acc.MccName;
                                agAcc.Mccpwd = acc.MccPass;
                                agAcc.Mccid = acc.MccClientId;
                                     resList.Add(agAcc);
                            }
                        }
                        return resList;
                    }
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("执行GetAGDefaultAccount()时发生错误！", ex);
            }
            return null;
        }


        /// <summary>
        /// 获取管理员的token
        /// </summary>
        /// <returns></returns>
        private string GetAGAdminToken()
        {
            // Logs in through UserWebServiceDataSource. Only when StatusCode equals
            // LOGIN_ACCOUNT_EXIST is the token read from the ErrMsg field; any other status gives
            // an empty string. This method has no try, so a failure here propagates to
            // GetAGDefaultAccount's catch.
            string retToken = string.Empty;
            UserWebServiceDataSource userWSDataSource = new UserWebServiceDataSource();
            NorraTor.Entity.LoginStatus retLoginStatus = userWSDataSource.GetAccessToken(DDLUtil.Un, DDLUtil.Ps,
                UserInfoHelper.GetInstance().Account.AuthHeader.ProductID);
            if (retLoginStatus.StatusCode == Entity.StatusCode.LOGIN_ACCOUNT_EXIST)
            {
                retToken = retLoginStatus.ErrMsg;
            }
            return retToken;
        }

        /// <summary>
        /// 获取错误信息
        /// </summary>
        /// <param name="errors"></param>
        /// <returns></returns>
        private string GetErrorMessage(agAccountService.WebServiceError[] errors)
        {
            // Joins all errors into one string for logging. For example, errors (10, "a") and (20,
            // "b") give "[errorCode:10,errmsg:a];[errorCode:20,errmsg:b];". A null or empty array
            // gives an empty string, and a null element throws.
            if (errors == null)
                return string.Empty;

            string errMsg = string.Empty;
            foreach (agAccountService.WebServiceError error in errors)
            {
                errMsg += "[errorCode:" + error.errorCode + ",errmsg:" + error.errmsg + "];";
            }
            return errMsg;
        }



        /// <summary>
        /// 获取AccountService
        /// </summary>
        /// <returns></returns>
        private agAccountService.AccountService GetInstance(string userName, string token, int productId)
        {
            // Creates a new proxy on every call and caches nothing. A missing AccountServiceAddr
            // key makes ToString throw, and an empty value gets an info log; both cases are logged
            // and return null.
            agAccountService.AccountService accSvc = null;
            try
            {
                string strAccSvcURL = ConfigurationSettings.AppSettings["AccountServiceAddr"].ToString();
                if (!string.IsNullOrEmpty(strAccSvcURL))
                {
                    accSvc = new agAccountService.AccountService();
                    accSvc.Url = strAccSvcURL;

                    //构建AuthHeader
                     agAccountService.MySoapHeader mySoapHeader = new agAccountService.MySoapHeader();
                    mySoapHeader.Username = userName;
                    mySoapHeader.ProductId = productId;
                    mySoapHeader.Token = token;
                    // The header is attached to this proxy instance, so it only applies to calls
                    // made through the proxy returned here.
                    accSvc.MySoapHeaderValue = mySoapHeader;
                }
                else
                {
                    CLLog.Info("AccountService is null.");
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
            return accSvc;
        }

        /// <summary>
        /// Returns the service's integer result unchanged. A null entity or any exception gives -1,
        /// so a caller cannot tell a service value of -1 from a local failure.
        /// </summary>
        public int UpdateAccountInfo(TalneVan talneVan)
        {
            try
            {
                if (talneVan != null)
                {
                    agAccountService.Account acc = new agAccountService.Account();
                    // Cid and Accid come from the entity itself. The add methods instead take Cid
                    // from the logged-in user.
                    acc.Cid = talneVan.Cid;
                    acc.Accid = talneVan.Accid;
                    acc.AccName = talneVan.Accname;
                    acc.AccPass = talneVan.Accpass;
                    acc.MediaId = talneVan.SE;
                    acc.Pause = talneVan.IsPaused ? 1 : 0;
                    // -1 tells the service to keep the stored budget and balance.
                    acc.Budget = -1;
                    acc.Balance = -1;
                    acc.Token = talneVan.Token;
                    acc.ClientId = talneVan.ClientID;
                    acc.ChannelId = talneVan.ChannelId;
                    acc.MccName = talneVan.Mcc;
                    acc.MccPass = talneVan.Mccpwd;
                    acc.DevToken = talneVan.DeveloperToken;
                    acc.MccClientId = talneVan.Mccid;

                    agAccountService.AccountService proxy = GetInstance(UserInfoHelper.GetInstance().Account.AuthHeader.UserID,
                                    UserInfoHelper.GetInstance().Account.AuthHeader.Token,
                                    UserInfoHelper.GetInstance().Account.AuthHeader.ProductID);
                    agAccountService.IntResponse resp = proxy.UpdateAccount(acc);//在这里调用账户服务更新账户
                    return resp.value;
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("执行UpdateAccountInfo()时发生错误！", ex);
            }
            return -1; ;
        }
    }
}
