/*
 * Translates in both directions between the creative objects and the JSON text of the
 * template-creative API. For each of the five creative kinds, add, update and delete builders
 * produce a body fragment without braces. Add and update map items through per-item dictionaries
 * whose creativeContent is itself serialized JSON, holding only the fields whose Is...Specified
 * flag is set. App content calls AppUtil with the shared header to fill names, logos, links and
 * ids, and image fields go through UploadImageFile first. The Trans methods read a returned
 * creative back, either matching an input by creativeId or building a fresh object from its
 * content.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SEAPICommons.common.Entity;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Collections;
using SEAPICommons.common;

namespace SEAPICommons.API.shenma
{
    public partial class ShenmaAdvancedCreativeService
    {
        #region AdvancedApp - Android
        /// <summary>
        /// Builds the add body for Android app creatives: the key "creatives" followed by a JSON
        /// array with one dictionary per item. A null or empty collection, or a template id of -1,
        /// yields null instead of a body. The add body carries the template id only inside each
        /// creative; the update and delete bodies also repeat it at the top level.
        /// </summary>
        private string GetAddCreatives(ICollection<SEAdvancedAndroidAppType> advancedApps, int templateId)
        {
            if (advancedApps == null || advancedApps.Count == 0 || templateId == -1) return null;
            // The query is lazy. Each GetAddCreative call, with its app-list lookups, runs only
            // while SerializeObject walks the sequence, so the network calls happen inside the
            // serialization. A null item yields a null array entry, because GetAddCreative returns
            // null for it.
            IEnumerable<Dictionary<string, object>> creatives = from aa in advancedApps select GetAddCreative(aa, templateId);
            return string.Format("\"creatives\":{0}",
                JsonConvert.SerializeObject(creatives));
        }

        /// <summary>
        /// Same add body for iOS app creatives. During serialization each item whose iOS app id
        /// flag is set looks the app up once for its content and once more for its relation entry.
        /// </summary>
        private string GetAddCreatives(ICollection<SEAdvancedIosAppType> advancedApps, int templateId)
        {
            if (advancedApps == null || advancedApps.Count == 0 || templateId == -1) return null;
            IEnumerable<Dictionary<string, object>> creatives = from aa in advancedApps select GetAddCreative(aa, templateId);
            return string.Format("\"creatives\":{0}",JsonConvert.SerializeObject(creatives));
        }

        /// <summary>
        /// Builds the update body. Each item is keyed by its creativeId rather than its adgroupId,
        /// and creativeTemplateId is added at the top level. For example, template 5 with two items
        /// gives "creatives":[{...},{...}],"creativeTemplateId":5. The null rules match the add
        /// builder.
        /// </summary>
        private string GetUpdateCreatives(ICollection<SEAdvancedAndroidAppType> advancedApps, int templateId)
        {
            if (advancedApps == null || advancedApps.Count == 0 || templateId == -1) return null;
            IEnumerable<Dictionary<string, object>> creatives = from aa in advancedApps select GetUpdateCreative(aa, templateId);
            return string.Format("\"creatives\":{0},\"creativeTemplateId\":{1}",
                JsonConvert.SerializeObject(creatives), templateId);
        }

        /// <summary>
        /// iOS counterpart of the update body, with the same null rules and the same top-level
        /// template id.
        /// </summary>
        private string GetUpdateCreatives(ICollection<SEAdvancedIosAppType> advancedApps, int templateId)
        {
            if (advancedApps == null || advancedApps.Count == 0 || templateId == -1) return null;
            IEnumerable<Dictionary<string, object>> creatives = from aa in advancedApps select GetUpdateCreative(aa, templateId);
            return string.Format("\"creatives\":{0},\"creativeTemplateId\":{1}",
                JsonConvert.SerializeObject(creatives), templateId);
        }

        /// <summary>
        /// The delete body lists only the existing creative ids. For example, ids 11 and 12 with
        /// template 5 give "creativeIds":[11,12],"creativeTemplateId":5. No content is built and no
        /// app lookups or uploads run.
        /// </summary>
        private string GetDeleteCreatives(ICollection<SEAdvancedAndroidAppType> advancedApps, int templateId)
        {
            if (advancedApps == null || advancedApps.Count == 0 || templateId == -1) return null;
            IEnumerable<long> ids = from aa in advancedApps select aa.AdvancedAppId;
            return string.Format("\"creativeIds\":{0},\"creativeTemplateId\":{1}",
                JsonConvert.SerializeObject(ids), templateId);
        }

        /// <summary>
        /// Same delete body for iOS items; their AdvancedAppId values become the creativeIds.
        /// </summary>
        private string GetDeleteCreatives(ICollection<SEAdvancedIosAppType> advancedApps, int templateId)
        {
            if (advancedApps == null || advancedApps.Count == 0 || templateId == -1) return null;
            IEnumerable<long> ids = from aa in advancedApps select aa.AdvancedAppId;
            return string.Format("\"creativeIds\":{0},\"creativeTemplateId\":{1}",
                JsonConvert.SerializeObject(ids), templateId);
        }

        /// <summary>
        /// Builds one Android creative for an add request. adgroupId and creativeTemplateId are
        /// always present. creativeContent appears only when at least one content flag is set,
        /// appLibRelations only when the app name or channel flag is set, and pause only when its
        /// flag is set. An unset flag leaves its key out entirely rather than sending null, so the
        /// server sees only what the caller marked.
        /// </summary>
        private Dictionary<string, object> GetAddCreative(SEAdvancedAndroidAppType advancedApp, int templateId)
        {
            if (advancedApp == null || templateId == -1) return null;
            Dictionary<string, object> creative = new Dictionary<string, object>()
            {
                { "adgroupId", advancedApp.AdgroupId },
                { "creativeTemplateId", templateId }
            };
            if (advancedApp.IsTitleSpecified || advancedApp.IsDescriptionSpecified || advancedApp.IsDisplayUrlSpecified || advancedApp.IsDestinationUrlSpecified || advancedApp.IsAndroidAppNameSpecified || advancedApp.IsAndroidChannelNameSpecified)
            {
                // creativeContent holds a JSON string, not a nested object. The outgoing body
                // therefore carries the content escaped inside a string value.
                creative.Add("creativeContent", GetCreativeContent(advancedApp));
                // Relations sit inside the content branch, so they are sent only alongside
                // creativeContent. The name and channel flags already force that branch, so no
                // relation is lost.
                if (advancedApp.IsAndroidAppNameSpecified || advancedApp.IsAndroidChannelNameSpecified)
                {
                    creative.Add("appLibRelations", GetAppLibRelations(advancedApp));
                }
            }
            if (advancedApp.IsPauseSpecified)
            {
                creative.Add("pause", advancedApp.Pause);
            }
            return creative;
        }

        /// <summary>
        /// iOS add creative. The key rules are the same, with the iOS app id flag taking the place
        /// of the Android name and channel flags, both for entering the content branch and for
        /// adding appLibRelations.
        /// </summary>
        private Dictionary<string, object> GetAddCreative(SEAdvancedIosAppType advancedApp, int templateId)
        {
            if (advancedApp == null || templateId == -1) return null;
            Dictionary<string, object> creative = new Dictionary<string, object>()
            {
                { "adgroupId", advancedApp.AdgroupId },
                { "creativeTemplateId", templateId }
            };
            if (advancedApp.IsTitleSpecified || advancedApp.IsDescriptionSpecified || advancedApp.IsDisplayUrlSpecified || advancedApp.IsDestinationUrlSpecified || advancedApp.IsIosAppIdSpecified)
            {
                creative.Add("creativeContent", GetCreativeContent(advancedApp));
                if (advancedApp.IsIosAppIdSpecified)
                {
                    creative.Add("appLibRelations", GetAppLibRelations(advancedApp));
                }
            }
            if (advancedApp.IsPauseSpecified)
            {
                creative.Add("pause", advancedApp.Pause);
            }
            return creative;
        }

        /// <summary>
        /// Update form of the Android creative. It matches the add form except that the creative is
        /// addressed by creativeId, taken from the item's AdvancedAppId, and adgroupId is not sent
        /// at all.
        /// </summary>
        private Dictionary<string, object> GetUpdateCreative(SEAdvancedAndroidAppType advancedApp, int templateId)
        {
            if (advancedApp == null || templateId == -1) return null;
            Dictionary<string, object> creative = new Dictionary<string, object>()
            {
                { "creativeId", advancedApp.AdvancedAppId },
                { "creativeTemplateId", templateId }
            };
            if (advancedApp.IsTitleSpecified || advancedApp.IsDescriptionSpecified || advancedApp.IsDisplayUrlSpecified || advancedApp.IsDestinationUrlSpecified || advancedApp.IsAndroidAppNameSpecified || advancedApp.IsAndroidChannelNameSpecified)
            {
                creative.Add("creativeContent", GetCreativeContent(advancedApp));                
                if (advancedApp.IsAndroidAppNameSpecified || advancedApp.IsAndroidChannelNameSpecified)
                {
                    creative.Add("appLibRelations", GetAppLibRelations(advancedApp));
                }
            }
            if (advancedApp.IsPauseSpecified)
            {
                creative.Add("pause", advancedApp.Pause);
            }
            return creative;
        }

        /// <summary>
        /// iOS update creative, addressed by AdvancedAppId under creativeId, with the same optional
        /// content, relation and pause keys as the iOS add form.
        /// </summary>
        private Dictionary<string, object> GetUpdateCreative(SEAdvancedIosAppType advancedApp, int templateId)
        {
            if (advancedApp == null || templateId == -1) return null;
            Dictionary<string, object> creative = new Dictionary<string, object>()
            {
                { "creativeId", advancedApp.AdvancedAppId },
                { "creativeTemplateId", templateId }
            };
            if (advancedApp.IsTitleSpecified || advancedApp.IsDescriptionSpecified || advancedApp.IsDisplayUrlSpecified || advancedApp.IsDestinationUrlSpecified || advancedApp.IsIosAppIdSpecified)
            {
                creative.Add("creativeContent", GetCreativeContent(advancedApp));
                if (advancedApp.IsIosAppIdSpecified)
                {
                    creative.Add("appLibRelations", GetAppLibRelations(advancedApp));
                }
            }
            if (advancedApp.IsPauseSpecified)
            {
                creative.Add("pause", advancedApp.Pause);
            }
            return creative;
        }

        /// <summary>
        /// Serializes the Android content fields. Title, appdesc_text, show_url and target_url come
        /// straight from the item when flagged. The app name, logo and channel links come from the
        /// app list fetched through AppUtil with the shared header. The result is a JSON object
        /// string; with only the name flag set and no app matching, it is "{}".
        /// </summary>
        private string GetCreativeContent(SEAdvancedAndroidAppType advancedApp)
        {
            if (advancedApp == null) return null;
            Dictionary<string, object> creativeContent = new Dictionary<string, object>();
            if (advancedApp.IsTitleSpecified)
            {
                creativeContent.Add("title", advancedApp.Title);
            }
            if (advancedApp.IsDescriptionSpecified)
            {
                creativeContent.Add("appdesc_text", advancedApp.Description);
            }
            if (advancedApp.IsDisplayUrlSpecified)
            {
                creativeContent.Add("show_url", advancedApp.DisplayUrl);
            }
            if (advancedApp.IsDestinationUrlSpecified)
            {
                creativeContent.Add("target_url", advancedApp.DestinationUrl);
            }
            // The list lookup runs whenever either flag is set, but the app is matched on
            // AndroidAppName alone, by exact string equality with the listed AppName. A null list
            // or no match adds none of the app keys.
            if (advancedApp.IsAndroidAppNameSpecified || advancedApp.IsAndroidChannelNameSpecified)
            {
                List<AndroidApp> androidApps = AppUtil.GetAndroidApps(_header);
                if (androidApps != null)
                {
                    AndroidApp app = androidApps.FirstOrDefault(a => advancedApp.AndroidAppName == a.AppName);
                    if (app != null)
                    {
                        // The name and logo stored in the content come from the matched list
                        // entry, not from the item itself.
                        creativeContent.Add("appname_h1", app.AppName);
                        creativeContent.Add("pic_img", app.AppLogo);
                        // Channel links are added only when the channel flag is set and the
                        // matched app has a channel list. The first channel whose ChannelName
                        // equals the item's AndroidChannelName supplies both the download URL and
                        // the detail URL.
                        if (advancedApp.IsAndroidChannelNameSpecified && app.ChannelPackages != null)
                        {
                            // Channels are looked up only inside the matched app, as in
                            // GetAppSourceId.
                            ChannelPackage cp = app.ChannelPackages.FirstOrDefault(c => c.ChannelName == advancedApp.AndroidChannelName);
                            if (cp != null)
                            {
                                creativeContent.Add("androiddownload_url", cp.ChannelDownUrl);
                                creativeContent.Add("androiddetail_url", cp.ChannelDetail);
                            }
                        }
                    }
                }
            }
            // Returned as text so that the caller can store it directly under creativeContent,
            // which produces the escaped string form in the final body.
            return JsonConvert.SerializeObject(creativeContent);
        }

        /// <summary>
        /// Serializes the iOS content. The four plain text and URL fields are handled as for
        /// Android. When the iOS app id flag is set, the name, logo and download URL come from
        /// AppUtil.GetIosAppByAppId; a null lookup adds none of them.
        /// </summary>
        private string GetCreativeContent(SEAdvancedIosAppType advancedApp)
        {
            if (advancedApp == null) return null;
            Dictionary<string, object> creativeContent = new Dictionary<string, object>();
            if (advancedApp.IsTitleSpecified)
            {
                creativeContent.Add("title", advancedApp.Title);
            }
            if (advancedApp.IsDescriptionSpecified)
            {
                creativeContent.Add("appdesc_text", advancedApp.Description);
            }
            if (advancedApp.IsDisplayUrlSpecified)
            {
                creativeContent.Add("show_url", advancedApp.DisplayUrl);
            }
            if (advancedApp.IsDestinationUrlSpecified)
            {
                creativeContent.Add("target_url", advancedApp.DestinationUrl);
            }
            if (advancedApp.IsIosAppIdSpecified)
            {
                // The lookup uses the item's IosAppId as given, with the shared header.
                // GetIosSourceId repeats this same lookup for the relation entry.
                IosApp ios = AppUtil.GetIosAppByAppId(_header, advancedApp.IosAppId);
                if (ios != null)
                {
                    if (!creativeContent.ContainsKey("appname_h1")) creativeContent.Add("appname_h1", ios.AppName);
                    if (!creativeContent.ContainsKey("pic_img")) creativeContent.Add("pic_img", ios.AppLogo);
                    creativeContent.Add("iosdownload_url", ios.DownloadUrl);
                }
            }
            return JsonConvert.SerializeObject(creativeContent);
        }

        /// <summary>
        /// Builds the single relation entry for an Android creative, with index "1". appSourceId is
        /// the matched channel id and appId the matched app id, each fetched through its own
        /// AppUtil.GetAndroidApps call; iosSourceId is sent as null. Either id is null when nothing
        /// matches, and the entry is still sent.
        /// </summary>
        private List<Dictionary<string, string>> GetAppLibRelations(SEAdvancedAndroidAppType app)
        {            
            return new List<Dictionary<string, string>>()
            {
                new Dictionary<string, string>() 
                { 
                    {"index", "1" }, {"appSourceId", GetAppSourceId(app)}, {"appId", GetAppId(app)}, {"iosSourceId", null} 
                }
            };
        }

        /// <summary>
        /// The iOS relation mirrors the Android one: only iosSourceId is filled, from the app
        /// returned for IosAppId, and both Android fields are null.
        /// </summary>
        private List<Dictionary<string, string>> GetAppLibRelations(SEAdvancedIosAppType app)
        {
            return new List<Dictionary<string, string>>()
            {
                new Dictionary<string, string>() 
                { 
                    {"index", "1" }, {"appSourceId", null}, {"appId", null}, {"iosSourceId", GetIosSourceId(app)} 
                }
            };
        }

        /// <summary>
        /// Returns, as text, the AppId of the first listed app whose AppName equals the item's
        /// AndroidAppName. It returns null for a null item, a null list or no match. The channel
        /// plays no part here.
        /// </summary>
        private string GetAppId(SEAdvancedAndroidAppType app)
        {
            if (app == null) return null;
            List<AndroidApp> androidApps = AppUtil.GetAndroidApps(_header);
            if (androidApps == null) return null;
            return androidApps.Where(a => a.AppName == app.AndroidAppName).Select(a => Convert.ToString(a.AppId)).FirstOrDefault();
        }

        /// <summary>
        /// Returns, as text, the channel id for the item's app name and channel name together. It
        /// returns null when the channel flag is unset, the list is null or no pair matches. For
        /// example, an app with channels x (id 3) and y (id 4), with y requested, gives "4".
        /// </summary>
        private string GetAppSourceId(SEAdvancedAndroidAppType app)
        {
            if (app == null) return null;
            if (!app.IsAndroidChannelNameSpecified) return null;
            List<AndroidApp> androidApps = AppUtil.GetAndroidApps(_header);
            if (androidApps == null) return null;
            // Apps with a null channel list are skipped; the first channel with a matching name in
            // an app with the given app name wins.
            return androidApps.Where(a => a.ChannelPackages != null && a.AppName == app.AndroidAppName)
                .SelectMany(a => a.ChannelPackages, (a, c) => new { a, c })
                .Where(a => a.c.ChannelName == app.AndroidChannelName)
                .Select(a => Convert.ToString(a.c.ChannelId)).FirstOrDefault();
        }

        /// <summary>
        /// Returns the looked-up iOS app's AppId as text. It returns null when the item is null,
        /// the id flag is unset or the lookup returns null. The value is the id the lookup reports,
        /// not the IosAppId passed in.
        /// </summary>
        private string GetIosSourceId(SEAdvancedIosAppType app)
        {
            if (app == null) return null;
            if (!app.IsIosAppIdSpecified) return null;
            IosApp ios = AppUtil.GetIosAppByAppId(_header, app.IosAppId);
            if (ios == null) return null;
            return Convert.ToString(ios.AppId);
        }
        #endregion

        #region AdvancedCss - CSS
        /// <summary>
        /// CSS add body, with the same null rules as the app builders. While the array serializes,
        /// content building may upload one image per item, so the uploads happen before the request
        /// that uses them is sent.
        /// </summary>
        private string GetAddCreatives(ICollection<SEAdvancedCssType> advancedCsss, int templateId)
        {
            if (advancedCsss == null || advancedCsss.Count == 0 || templateId == -1) return null;
            IEnumerable<Dictionary<string, object>> creatives = from ac in advancedCsss select GetAddCreative(ac, templateId);
            return string.Format("\"creatives\":{0}",
                JsonConvert.SerializeObject(creatives));
        }

        /// <summary>
        /// CSS update body. Items are keyed by AdvancedCssId, and the template id is repeated at
        /// the top level.
        /// </summary>
        private string GetUpdateCreatives(ICollection<SEAdvancedCssType> advancedCsss, int templateId)
        {
            if (advancedCsss == null || advancedCsss.Count == 0 || templateId == -1) return null;
            IEnumerable<Dictionary<string, object>> creatives = from ac in advancedCsss select GetUpdateCreative(ac, templateId);
            return string.Format("\"creatives\":{0},\"creativeTemplateId\":{1}",
                JsonConvert.SerializeObject(creatives), templateId);
        }

        /// <summary>
        /// CSS delete body, listing the AdvancedCssId values only; nothing is uploaded.
        /// </summary>
        private string GetDeleteCreatives(ICollection<SEAdvancedCssType> advancedCsss, int templateId)
        {
            if (advancedCsss == null || advancedCsss.Count == 0 || templateId == -1) return null;
            IEnumerable<long> ids = from ac in advancedCsss select ac.AdvancedCssId;
            return string.Format("\"creativeIds\":{0},\"creativeTemplateId\":{1}",
                JsonConvert.SerializeObject(ids), templateId);
        }

        /// <summary>
        /// CSS add creative. Content is built when any of the eight content flags is set. The
        /// template id is passed on because image uploads are tied to it.
        /// </summary>
        private Dictionary<string, object> GetAddCreative(SEAdvancedCssType advancedCss, int templateId)
        {
            if (advancedCss == null || templateId == -1) return null;
            Dictionary<string, object> creative = new Dictionary<string, object>()
            {
                { "adgroupId", advancedCss.AdgroupId },
                { "creativeTemplateId", templateId }
            };
            if (advancedCss.IsTitleSpecified || advancedCss.IsImgSpecified || advancedCss.IsDescription1Specified || advancedCss.IsDescription2Specified || advancedCss.IsDescription3Specified || advancedCss.IsPhoneNumberSpecified || advancedCss.IsDisplayUrlSpecified || advancedCss.IsDestinationUrlSpecified)
            {
                creative.Add("creativeContent", GetCreativeContent(advancedCss, templateId));                
            }
            if (advancedCss.IsPauseSpecified)
            {
                creative.Add("pause", advancedCss.Pause);
            }
            return creative;
        }

        /// <summary>
        /// CSS update creative, addressed by AdvancedCssId; adgroupId is not sent. An image flag
        /// here uploads the file again on every update.
        /// </summary>
        private Dictionary<string, object> GetUpdateCreative(SEAdvancedCssType advancedCss, int templateId)
        {
            if (advancedCss == null || templateId == -1) return null;
            Dictionary<string, object> creative = new Dictionary<string, object>()
            {
                { "creativeId", advancedCss.AdvancedCssId },
                { "creativeTemplateId", templateId }
            };
            if (advancedCss.IsTitleSpecified || advancedCss.IsImgSpecified || advancedCss.IsDescription1Specified || advancedCss.IsDescription2Specified || advancedCss.IsDescription3Specified || advancedCss.IsPhoneNumberSpecified || advancedCss.IsDisplayUrlSpecified || advancedCss.IsDestinationUrlSpecified)
            {
                creative.Add("creativeContent", GetCreativeContent(advancedCss, templateId));
            }
            if (advancedCss.IsPauseSpecified)
            {
                creative.Add("pause", advancedCss.Pause);
            }
            return creative;
        }

        /// <summary>
        /// Serializes the CSS content fields. The three descriptions map to desc1_text, desc2_text
        /// and desc3_text, the phone to tel_phone and the URLs to show_url and target_url, each
        /// only when flagged.
        /// </summary>
        private string GetCreativeContent(SEAdvancedCssType advancedCss, int templateId)
        {
            if (advancedCss == null) return null;
            Dictionary<string, object> creativeContent = new Dictionary<string, object>();
            if (advancedCss.IsTitleSpecified)
            {
                creativeContent.Add("title", advancedCss.Title);
            }
            if (advancedCss.IsImgSpecified)
            {
                // The image goes through UploadImageFile first. A path to an existing file is
                // uploaded and replaced by the returned image URL. A value that is not an existing
                // file, such as a URL already held, comes back unchanged.
                string img = UploadImageFile(templateId, advancedCss.Img, "pic_img");
                // A null or empty upload result drops pic_img from the content instead of sending
                // an empty value.
                if(!string.IsNullOrEmpty(img)) creativeContent.Add("pic_img", img);
            }
            if (advancedCss.IsDescription1Specified)
            {
                creativeContent.Add("desc1_text", advancedCss.Description1);
            }
            if (advancedCss.IsDescription2Specified)
            {
                creativeContent.Add("desc2_text", advancedCss.Description2);
            }
            if (advancedCss.IsDescription3Specified)
            {
                creativeContent.Add("desc3_text", advancedCss.Description3);
            }
            if (advancedCss.IsPhoneNumberSpecified)
            {
                creativeContent.Add("tel_phone", advancedCss.PhoneNumber);
            }
            if (advancedCss.IsDisplayUrlSpecified)
            {
                creativeContent.Add("show_url", advancedCss.DisplayUrl);
            }
            if (advancedCss.IsDestinationUrlSpecified)
            {
                creativeContent.Add("target_url", advancedCss.DestinationUrl);
            }
            return JsonConvert.SerializeObject(creativeContent);
        } 
        #endregion

        #region AdvancedGolden - Golden
        /// <summary>
        /// Golden add body, following the same null rules and array shape as the other add
        /// builders.
        /// </summary>
        private string GetAddCreatives(ICollection<SEAdvancedGoldenType> advancedGoldens, int templateId)
        {
            if (advancedGoldens == null || advancedGoldens.Count == 0 || templateId == -1) return null;
            IEnumerable<Dictionary<string, object>> creatives = from ag in advancedGoldens select GetAddCreative(ag, templateId);
            return string.Format("\"creatives\":{0}",
                JsonConvert.SerializeObject(creatives));
        }

        private string GetUpdateCreatives(ICollection<SEAdvancedGoldenType> advancedGoldens, int templateId)
        {
            if (advancedGoldens == null || advancedGoldens.Count == 0 || templateId == -1) return null;
            IEnumerable<Dictionary<string, object>> creatives = from ag in advancedGoldens select GetUpdateCreative(ag, templateId);
            return string.Format("\"creatives\":{0},\"creativeTemplateId\":{1}", JsonConvert.SerializeObject(creatives), templateId);
        }

        private string GetDeleteCreatives(ICollection<SEAdvancedGoldenType> advancedGoldens, int templateId)
        {
            if (advancedGoldens == null || advancedGoldens.Count == 0 || templateId == -1) return null;
            IEnumerable<long> ids = from ag in advancedGoldens select ag.AdvancedGoldenId;
            return string.Format("\"creativeIds\":{0},\"creativeTemplateId\":{1}",
                JsonConvert.SerializeObject(ids), templateId);
        }

        /// <summary>
        /// Golden add creative. Any one of the twenty-nine content flags, from the title to the two
        /// download addresses, brings in creativeContent, while pause stands apart.
        /// </summary>
        private Dictionary<string, object> GetAddCreative(SEAdvancedGoldenType advancedGolden, int templateId)
        {
            if (advancedGolden == null || templateId == -1) return null;
            Dictionary<string, object> creative = new Dictionary<string, object>()
            {
                { "adgroupId", advancedGolden.AdgroupId },
                { "creativeTemplateId", templateId }
            };
            if (advancedGolden.IsTitleSpecified || advancedGolden.IsDescriptionSpecified || advancedGolden.IsImgSpecified || advancedGolden.IsDisplayUrlSpecified || advancedGolden.IsDestinationUrlSpecified || advancedGolden.IsPhoneNumberSpecified || advancedGolden.IsLabel1Specified || advancedGolden.IsSubdescription11Specified || advancedGolden.IsSubdestinationUrl11Specified || advancedGolden.IsSubdescription12Specified || advancedGolden.IsSubdestinationUrl12Specified || advancedGolden.IsSubdescription13Specified || advancedGolden.IsSubdestinationUrl13Specified || advancedGolden.IsLabel2Specified || advancedGolden.IsSubdescription21Specified || advancedGolden.IsSubdestinationUrl21Specified || advancedGolden.IsSubdescription22Specified || advancedGolden.IsSubdestinationUrl22Specified || advancedGolden.IsSubdescription23Specified || advancedGolden.IsSubdestinationUrl23Specified || advancedGolden.IsLabel3Specified || advancedGolden.IsSubdescription31Specified || advancedGolden.IsSubdestinationUrl31Specified || advancedGolden.IsSubdescription32Specified || advancedGolden.IsSubdestinationUrl32Specified || advancedGolden.IsSubdescription33Specified || advancedGolden.IsSubdestinationUrl33Specified || advancedGolden.IsAndroidDownloadAddrSpecified || advancedGolden.IsIosDownloadAddrSpecified)
            {
                creative.Add("creativeContent", GetCreativeContent(advancedGolden, templateId));
            }
            if (advancedGolden.IsPauseSpecified)
            {
                creative.Add("pause", advancedGolden.Pause);
            }
            return creative;
        }

        /// <summary>
        /// Golden update creative, addressed by AdvancedGoldenId. Its content condition uses the
        /// same flag list as the add form.
        /// </summary>
        private Dictionary<string, object> GetUpdateCreative(SEAdvancedGoldenType advancedGolden, int templateId)
        {
            if (advancedGolden == null || templateId == -1) return null;
            Dictionary<string, object> creative = new Dictionary<string, object>()
            {
                { "creativeId", advancedGolden.AdvancedGoldenId },
                { "creativeTemplateId", templateId }
            };
            if (advancedGolden.IsTitleSpecified || advancedGolden.IsDescriptionSpecified || advancedGolden.IsImgSpecified || advancedGolden.IsDisplayUrlSpecified || advancedGolden.IsDestinationUrlSpecified || advancedGolden.IsPhoneNumberSpecified || advancedGolden.IsLabel1Specified || advancedGolden.IsSubdescription11Specified || advancedGolden.IsSubdestinationUrl11Specified || advancedGolden.IsSubdescription12Specified || advancedGolden.IsSubdestinationUrl12Specified || advancedGolden.IsSubdescription13Specified || advancedGolden.IsSubdestinationUrl13Specified || advancedGolden.IsLabel2Specified || advancedGolden.IsSubdescription21Specified || advancedGolden.IsSubdestinationUrl21Specified || advancedGolden.IsSubdescription22Specified || advancedGolden.IsSubdestinationUrl22Specified || advancedGolden.IsSubdescription23Specified || advancedGolden.IsSubdestinationUrl23Specified || advancedGolden.IsLabel3Specified || advancedGolden.IsSubdescription31Specified || advancedGolden.IsSubdestinationUrl31Specified || advancedGolden.IsSubdescription32Specified || advancedGolden.IsSubdestinationUrl32Specified || advancedGolden.IsSubdescription33Specified || advancedGolden.IsSubdestinationUrl33Specified || advancedGolden.IsAndroidDownloadAddrSpecified || advancedGolden.IsIosDownloadAddrSpecified)
            {
                creative.Add("creativeContent", GetCreativeContent(advancedGolden, templateId));
            }
            if (advancedGolden.IsPauseSpecified)
            {
                creative.Add("pause", advancedGolden.Pause);
            }
            return creative;
        }

        /// <summary>
        /// Serializes golden content: the base fields, three labelled groups and two download
        /// links, each key added only when its flag is set. Group keys follow a position pattern:
        /// label g maps to g_h1, and sub-item n of group g maps to g_n_subpath_text and
        /// g_n_subpath_url. So Subdescription23 lands under 2_3_subpath_text.
        /// </summary>
        private string GetCreativeContent(SEAdvancedGoldenType advancedGolden, int templateId)
        {
            if (advancedGolden == null) return null;
            Dictionary<string, object> creativeContent = new Dictionary<string, object>();
            if (advancedGolden.IsTitleSpecified)
            {
                creativeContent.Add("title", advancedGolden.Title);
            }
            if (advancedGolden.IsDescriptionSpecified)
            {
                creativeContent.Add("desc_text", advancedGolden.Description);
            }
            if (advancedGolden.IsImgSpecified)
            {
                // Same upload rule as the CSS image. An existing file is replaced by its uploaded
                // URL, anything else passes through, and an empty result drops the key.
                string img = UploadImageFile(templateId, advancedGolden.Img, "pic_img");
                if (!string.IsNullOrEmpty(img)) creativeContent.Add("pic_img", img);
            }
            if (advancedGolden.IsDisplayUrlSpecified)
            {
                creativeContent.Add("show_url", advancedGolden.DisplayUrl);
            }
            if (advancedGolden.IsDestinationUrlSpecified)
            {
                creativeContent.Add("target_url", advancedGolden.DestinationUrl);
            }
            if (advancedGolden.IsPhoneNumberSpecified)
            {
                creativeContent.Add("tel_phone", advancedGolden.PhoneNumber);
            }
            if (advancedGolden.IsLabel1Specified)
            {
                // The first group's label. Groups can be filled partly, for example a label with
                // only its first sub-link, because every key is checked on its own.
                creativeContent.Add("1_h1", advancedGolden.Label1);
            }
            if (advancedGolden.IsSubdescription11Specified)
            {
                creativeContent.Add("1_1_subpath_text", advancedGolden.Subdescription11);
            }
            if (advancedGolden.IsSubdestinationUrl11Specified)
            {
                creativeContent.Add("1_1_subpath_url", advancedGolden.SubdestinationUrl11);
            }
            if (advancedGolden.IsSubdescription12Specified)
            {
                creativeContent.Add("1_2_subpath_text", advancedGolden.Subdescription12);
            }
            if (advancedGolden.IsSubdestinationUrl12Specified)
            {
                creativeContent.Add("1_2_subpath_url", advancedGolden.SubdestinationUrl12);
            }
            if (advancedGolden.IsSubdescription13Specified)
            {
                creativeContent.Add("1_3_subpath_text", advancedGolden.Subdescription13);
            }
            if (advancedGolden.IsSubdestinationUrl13Specified)
            {
                creativeContent.Add("1_3_subpath_url", advancedGolden.SubdestinationUrl13);
            }
            if (advancedGolden.IsLabel2Specified)
            {
                creativeContent.Add("2_h1", advancedGolden.Label2);
            }
            if (advancedGolden.IsSubdescription21Specified)
            {
                creativeContent.Add("2_1_subpath_text", advancedGolden.Subdescription21);
            }
            if (advancedGolden.IsSubdestinationUrl21Specified)
            {
                creativeContent.Add("2_1_subpath_url", advancedGolden.SubdestinationUrl21);
            }
            if (advancedGolden.IsSubdescription22Specified)
            {
                creativeContent.Add("2_2_subpath_text", advancedGolden.Subdescription22);
            }
            if (advancedGolden.IsSubdestinationUrl22Specified)
            {
                creativeContent.Add("2_2_subpath_url", advancedGolden.SubdestinationUrl22);
            }
            if (advancedGolden.IsSubdescription23Specified)
            {
                creativeContent.Add("2_3_subpath_text", advancedGolden.Subdescription23);
            }
            if (advancedGolden.IsSubdestinationUrl23Specified)
            {
                creativeContent.Add("2_3_subpath_url", advancedGolden.SubdestinationUrl23);
            }
            if (advancedGolden.IsLabel3Specified)
            {
                creativeContent.Add("3_h1", advancedGolden.Label3);
            }
            if (advancedGolden.IsSubdescription31Specified)
            {
                creativeContent.Add("3_1_subpath_text", advancedGolden.Subdescription31);
            }
            if (advancedGolden.IsSubdestinationUrl31Specified)
            {
                creativeContent.Add("3_1_subpath_url", advancedGolden.SubdestinationUrl31);
            }
            if (advancedGolden.IsSubdescription32Specified)
            {
                creativeContent.Add("3_2_subpath_text", advancedGolden.Subdescription32);
            }
            if (advancedGolden.IsSubdestinationUrl32Specified)
            {
                creativeContent.Add("3_2_subpath_url", advancedGolden.SubdestinationUrl32);
            }
            if (advancedGolden.IsSubdescription33Specified)
            {
                creativeContent.Add("3_3_subpath_text", advancedGolden.Subdescription33);
            }
            if (advancedGolden.IsSubdestinationUrl33Specified)
            {
                creativeContent.Add("3_3_subpath_url", advancedGolden.SubdestinationUrl33);
            }
            // The download addresses are copied as given; unlike in the app creatives, no app
            // lookup fills them.
            if (advancedGolden.IsAndroidDownloadAddrSpecified)
            {
                creativeContent.Add("androiddownload_url", advancedGolden.AndroidDownloadAddr);
            }
            if (advancedGolden.IsIosDownloadAddrSpecified)
            {
                creativeContent.Add("iosdownload_url", advancedGolden.IosDownloadAddr);
            }
            return JsonConvert.SerializeObject(creativeContent);
        } 
        #endregion

        #region AdvancedImgLink - ImgLink
        /// <summary>
        /// Image-link add body, with the same shape and null rules as the other add bodies.
        /// </summary>
        private string GetAddCreatives(ICollection<SEAdvancedImgLinkType> advancedImgLinks, int templateId)
        {
            if (advancedImgLinks == null || advancedImgLinks.Count == 0 || templateId == -1) return null;
            IEnumerable<Dictionary<string, object>> creatives = from ai in advancedImgLinks select GetAddCreative(ai, templateId);
            return string.Format("\"creatives\":{0}",
                JsonConvert.SerializeObject(creatives));
        }

        private string GetUpdateCreatives(ICollection<SEAdvancedImgLinkType> advancedImgLinks, int templateId)
        {
            if (advancedImgLinks == null || advancedImgLinks.Count == 0 || templateId == -1) return null;
            IEnumerable<Dictionary<string, object>> creatives = from ai in advancedImgLinks select GetUpdateCreative(ai, templateId);
            return string.Format("\"creatives\":{0},\"creativeTemplateId\":{1}",
                JsonConvert.SerializeObject(creatives), templateId);
        }

        private string GetDeleteCreatives(ICollection<SEAdvancedImgLinkType> advancedImgLinks, int templateId)
        {
            if (advancedImgLinks == null || advancedImgLinks.Count == 0 || templateId == -1) return null;
            IEnumerable<long> ids = from ai in advancedImgLinks select ai.AdvancedImgLinkId;
            return string.Format("\"creativeIds\":{0},\"creativeTemplateId\":{1}",
                JsonConvert.SerializeObject(ids), templateId);
        }

        /// <summary>
        /// Image-link add creative. Content is built when any of its nine content flags is set, and
        /// pause is added only when flagged.
        /// </summary>
        private Dictionary<string, object> GetAddCreative(SEAdvancedImgLinkType advancedImgLink, int templateId)
        {
            if (advancedImgLink == null || templateId == -1) return null; 
            Dictionary<string, object> creative = new Dictionary<string, object>()
            {
                { "adgroupId", advancedImgLink.AdgroupId },
                { "creativeTemplateId", templateId }
            };
            if (advancedImgLink.IsTitleSpecified || advancedImgLink.IsDescriptionSpecified || advancedImgLink.IsImgSpecified || advancedImgLink.IsDisplayUrlSpecified || advancedImgLink.IsDestinationUrlSpecified || advancedImgLink.IsSubDescription1Specified || advancedImgLink.IsSubDescriptionUrl1Specified || advancedImgLink.IsSubDescription2Specified || advancedImgLink.IsSubDescriptionUrl2Specified)
            {
                creative.Add("creativeContent", GetCreativeContent(advancedImgLink, templateId));
            }
            if (advancedImgLink.IsPauseSpecified)
            {
                creative.Add("pause", advancedImgLink.Pause);
            }
            return creative;
        }

        /// <summary>
        /// Image-link update form, addressed by AdvancedImgLinkId.
        /// </summary>
        private Dictionary<string, object> GetUpdateCreative(SEAdvancedImgLinkType advancedImgLink, int templateId)
        {
            if (advancedImgLink == null || templateId == -1) return null;
            Dictionary<string, object> creative = new Dictionary<string, object>()
            {
                { "creativeId", advancedImgLink.AdvancedImgLinkId },
                { "creativeTemplateId", templateId }
            };
            if (advancedImgLink.IsTitleSpecified || advancedImgLink.IsDescriptionSpecified || advancedImgLink.IsImgSpecified || advancedImgLink.IsDisplayUrlSpecified || advancedImgLink.IsDestinationUrlSpecified || advancedImgLink.IsSubDescription1Specified || advancedImgLink.IsSubDescriptionUrl1Specified || advancedImgLink.IsSubDescription2Specified || advancedImgLink.IsSubDescriptionUrl2Specified)
            {
                creative.Add("creativeContent", GetCreativeContent(advancedImgLink, templateId));
            }
            if (advancedImgLink.IsPauseSpecified)
            {
                creative.Add("pause", advancedImgLink.Pause);
            }
            return creative;
        }

        /// <summary>
        /// Serializes image-link content. The description goes to desc_text, the uploaded or
        /// passed-through image to pic_img, and the two sub-links to 1_subpath_text/1_subpath_url
        /// and 2_subpath_text/2_subpath_url.
        /// </summary>
        private string GetCreativeContent(SEAdvancedImgLinkType advancedImgLink, int templateId)
        {
            if (advancedImgLink == null) return null;
            Dictionary<string, object> creativeContent = new Dictionary<string, object>();
            if (advancedImgLink.IsTitleSpecified)
            {
                creativeContent.Add("title", advancedImgLink.Title);
            }
            if (advancedImgLink.IsDescriptionSpecified)
            {
                creativeContent.Add("desc_text", advancedImgLink.Description);
            }
            if (advancedImgLink.IsImgSpecified)
            {
                string img = UploadImageFile(templateId, advancedImgLink.Img, "pic_img");
                if (!string.IsNullOrEmpty(img)) creativeContent.Add("pic_img", img);
            }
            if (advancedImgLink.IsDisplayUrlSpecified)
            {
                creativeContent.Add("show_url", advancedImgLink.DisplayUrl);
            }
            if (advancedImgLink.IsDestinationUrlSpecified)
            {
                creativeContent.Add("target_url", advancedImgLink.DestinationUrl);
            }
            if (advancedImgLink.IsSubDescription1Specified)
            {
                creativeContent.Add("1_subpath_text", advancedImgLink.SubDescription1);
            }
            if (advancedImgLink.IsSubDescriptionUrl1Specified)
            {
                creativeContent.Add("1_subpath_url", advancedImgLink.SubDescriptionUrl1);
            }
            if (advancedImgLink.IsSubDescription2Specified)
            {
                creativeContent.Add("2_subpath_text", advancedImgLink.SubDescription2);
            }
            if (advancedImgLink.IsSubDescriptionUrl2Specified)
            {
                creativeContent.Add("2_subpath_url", advancedImgLink.SubDescriptionUrl2);
            }
            return JsonConvert.SerializeObject(creativeContent);
        }
        #endregion

        /// <summary>
        /// Builds the query body: the ids under "creativeIds" plus the template id. For example,
        /// ids 7 and 8 with template 5 give "creativeIds":[7,8],"creativeTemplateId":5. It returns
        /// null for null or empty ids or a template id of -1.
        /// </summary>
        private string GetCreatives(ICollection<long> ids, int templateId)
        {
            if (ids == null || ids.Count == 0 || templateId == -1) return null;
            return string.Format("\"creativeIds\":{0},\"creativeTemplateId\":{1}",
                JsonConvert.SerializeObject(ids), 
                templateId);
        }

        #region Request-Response - SEObject

        /// <summary>
        /// Finds the input whose AdvancedCssId equals the response entry's creativeId; the first
        /// match wins. It returns null when the id does not parse or nothing matches. The entry
        /// must carry a creativeId key, because its value is read with ToString before parsing.
        /// </summary>
        private SEAdvancedCssType TransAdvancedCss(JToken jAdvancedCss, IEnumerable<SEAdvancedCssType> advancedCsss)
        {
            SEAdvancedCssType adc = null;
            long adcId;
            if (long.TryParse(jAdvancedCss["creativeId"].ToString(), out adcId))
            {
                foreach (SEAdvancedCssType cssType in advancedCsss)
                {
                    if (adcId == cssType.AdvancedCssId)
                    {
                        adc = cssType;
                        break;
                    }
                }
            }
            return adc;
        }

        /// <summary>
        /// Android counterpart, matching the response entry to an input by AdvancedAppId. The
        /// update operation uses it to turn a returned id into the input object reported as failed.
        /// </summary>
        private SEAdvancedAndroidAppType TransAdvancedApp(JToken jAdvancedApp, IEnumerable<SEAdvancedAndroidAppType> advancedApps)
        {
            SEAdvancedAndroidAppType aa = null;
            long aaId;
            if (long.TryParse(jAdvancedApp["creativeId"].ToString(), out aaId))
            {
                foreach (SEAdvancedAndroidAppType app in advancedApps)
                {
                    if (aaId == app.AdvancedAppId)
                    {
                        aa = app;
                        break;
                    }
                }
            }
            return aa;
        }

        /// <summary>
        /// iOS counterpart, with the same first-match lookup by AdvancedAppId.
        /// </summary>
        private SEAdvancedIosAppType TransAdvancedApp(JToken jAdvancedApp, IEnumerable<SEAdvancedIosAppType> advancedApps)
        {
            SEAdvancedIosAppType aa = null;
            long aaId;
            if (long.TryParse(jAdvancedApp["creativeId"].ToString(), out aaId))
            {
                foreach (SEAdvancedIosAppType app in advancedApps)
                {
                    if (aaId == app.AdvancedAppId)
                    {
                        aa = app;
                        break;
                    }
                }
            }
            return aa;
        }

        /// <summary>
        /// Builds a new CSS object from a returned creative. It returns null when creativeId does
        /// not parse as a long, which lets the query loops skip such entries.
        /// </summary>
        private SEAdvancedCssType TransAdvancedCss(JToken jAdvancedCss)
        {
            long csId;
            if (!long.TryParse(jAdvancedCss["creativeId"].ToString(), out csId)) return null;
            // creativeContent arrives as a JSON string and is parsed a second time into an object.
            // Every content key is then read with the indexer, so all eight keys must be present
            // or the read throws.
            JObject content = (JObject)JsonConvert.DeserializeObject(jAdvancedCss["creativeContent"].ToString());
            SEAdvancedCssType cssType = new SEAdvancedCssType()
            {
                AdvancedCssId = csId,
                Title = content["title"].ToString(),
                Img = content["pic_img"].ToString(),
                Description1 = content["desc1_text"].ToString(),
                Description2 = content["desc2_text"].ToString(),
                Description3 = content["desc3_text"].ToString(),
                PhoneNumber = content["tel_phone"].ToString(),
                DisplayUrl = content["show_url"].ToString(),
                DestinationUrl = content["target_url"].ToString()
            };
            long adgroupId;
            // An adgroupId that does not parse leaves 0 instead of rejecting the entry.
            long.TryParse(jAdvancedCss["adgroupId"].ToString(), out adgroupId);
            cssType.AdgroupId = adgroupId;
            // Pause is true only for the text "true" after trimming and lower-casing. "True" and "
            // true " count; anything else, including 1, means false.
            cssType.Pause = jAdvancedCss["pause"].ToString().ToLower().Trim() == "true";
            int status;
            // Status is set only when it parses as an int; otherwise the object keeps its default
            // value.
            if (int.TryParse(jAdvancedCss["status"].ToString(), out status))
            {
                cssType.Status = status;
            }
            return cssType;
        }

        /// <summary>
        /// Builds an Android app object from a returned creative. AppName comes from appname_h1 and
        /// ImgUrl from pic_img. The relation data sent on add, such as channel and app ids, is not
        /// read back.
        /// </summary>
        private SEAdvancedAndroidAppType TransAdvancedAndroidApp(JToken jAdvancedApp)
        {
            long aaId;
            if (!long.TryParse(jAdvancedApp["creativeId"].ToString(), out aaId)) return null;
            JObject content = (JObject)JsonConvert.DeserializeObject(jAdvancedApp["creativeContent"].ToString());
            SEAdvancedAndroidAppType advancedApp = new SEAdvancedAndroidAppType()
            {
                AdvancedAppId = aaId,
                Title = content["title"].ToString(),
                AppName = content["appname_h1"].ToString(),
                Description = content["appdesc_text"].ToString(),
                DisplayUrl = content["show_url"].ToString(),
                DestinationUrl = content["target_url"].ToString(),
                ImgUrl = content["pic_img"].ToString()
            };
            JToken token;
            // androiddownload_url is optional and read through TryGetValue, while the six other
            // content keys are required.
            if (content.TryGetValue("androiddownload_url", out token))
            {
                advancedApp.AndroidDownloadUrl = token.ToString();
            }
            long adgroupId;
            long.TryParse(jAdvancedApp["adgroupId"].ToString(), out adgroupId);
            advancedApp.AdgroupId = adgroupId;
            advancedApp.Pause = jAdvancedApp["pause"].ToString().ToLower().Trim() == "true";
            int status;
            if (int.TryParse(jAdvancedApp["status"].ToString(), out status))
            {
                advancedApp.Status = status;
            }
            return advancedApp;
        }

        /// <summary>
        /// iOS counterpart; here only iosdownload_url is optional.
        /// </summary>
        private SEAdvancedIosAppType TransAdvancedIosApp(JToken jAdvancedApp)
        {
            long aaId;
            if (!long.TryParse(jAdvancedApp["creativeId"].ToString(), out aaId)) return null;
            JObject content = (JObject)JsonConvert.DeserializeObject(jAdvancedApp["creativeContent"].ToString());
            SEAdvancedIosAppType advancedApp = new SEAdvancedIosAppType()
            {
                AdvancedAppId = aaId,
                Title = content["title"].ToString(),
                AppName = content["appname_h1"].ToString(),
                Description = content["appdesc_text"].ToString(),
                DisplayUrl = content["show_url"].ToString(),
                DestinationUrl = content["target_url"].ToString(),
                ImgUrl = content["pic_img"].ToString()
            };
            JToken token;
            if (content.TryGetValue("iosdownload_url", out token))
            {
                advancedApp.IosDownloadUrl = token.ToString();
            }
            long adgroupId;
            long.TryParse(jAdvancedApp["adgroupId"].ToString(), out adgroupId);
            advancedApp.AdgroupId = adgroupId;
            advancedApp.Pause = jAdvancedApp["pause"].ToString().ToLower().Trim() == "true";
            int status;
            if (int.TryParse(jAdvancedApp["status"].ToString(), out status))
            {
                advancedApp.Status = status;
            }
            return advancedApp;
        }

        /// <summary>
        /// Builds a golden object. tel_phone and both download addresses are optional and read
        /// through the TryGetValue helper. The other twenty-six content keys must be present.
        /// </summary>
        private SEAdvancedGoldenType TransAdvancedGolden(JToken jAdvancedGolden)
        {
            long agId;
            if (!long.TryParse(jAdvancedGolden["creativeId"].ToString(), out agId)) return null;
            JObject content = (JObject)JsonConvert.DeserializeObject(jAdvancedGolden["creativeContent"].ToString());
            SEAdvancedGoldenType goldenType = new SEAdvancedGoldenType()
            {
                AdvancedGoldenId = agId,
                Title = content["title"].ToString(),
                Description = content["desc_text"].ToString(),
                Img = content["pic_img"].ToString(),
                DisplayUrl = content["show_url"].ToString(),
                DestinationUrl = content["target_url"].ToString(),
                PhoneNumber = TryGetValue(content, "tel_phone"),
                Label1 = content["1_h1"].ToString(),
                Subdescription11 = content["1_1_subpath_text"].ToString(),
                SubdestinationUrl11 = content["1_1_subpath_url"].ToString(),
                Subdescription12 = content["1_2_subpath_text"].ToString(),
                SubdestinationUrl12 = content["1_2_subpath_url"].ToString(),
                Subdescription13 = content["1_3_subpath_text"].ToString(),
                SubdestinationUrl13 = content["1_3_subpath_url"].ToString(),
                Label2 = content["2_h1"].ToString(),
                Subdescription21 = content["2_1_subpath_text"].ToString(),
                SubdestinationUrl21 = content["2_1_subpath_url"].ToString(),
                Subdescription22 = content["2_2_subpath_text"].ToString(),
                SubdestinationUrl22 = content["2_2_subpath_url"].ToString(),
                Subdescription23 = content["2_3_subpath_text"].ToString(),
                SubdestinationUrl23 = content["2_3_subpath_url"].ToString(),
                Label3 = content["3_h1"].ToString(),
                Subdescription31 = content["3_1_subpath_text"].ToString(),
                SubdestinationUrl31 = content["3_1_subpath_url"].ToString(),
                Subdescription32 = content["3_2_subpath_text"].ToString(),
                SubdestinationUrl32 = content["3_2_subpath_url"].ToString(),
                Subdescription33 = content["3_3_subpath_text"].ToString(),
                SubdestinationUrl33 = content["3_3_subpath_url"].ToString(),
                AndroidDownloadAddr = TryGetValue(content, "androiddownload_url"),
                IosDownloadAddr = TryGetValue(content, "iosdownload_url")
            };
            long adgroupId;
            long.TryParse(jAdvancedGolden["adgroupId"].ToString(), out adgroupId);
            goldenType.AdgroupId = adgroupId;
            goldenType.Pause = jAdvancedGolden["pause"].ToString().ToLower().Trim() == "true";
            int status;
            if (int.TryParse(jAdvancedGolden["status"].ToString(), out status))
            {
                goldenType.Status = status;
            }
            return goldenType;
        }

        /// <summary>
        /// Returns the property's text, or null when the object is null or lacks the property. This
        /// lets the golden reader accept creatives that omit the phone or a download link.
        /// </summary>
        private string TryGetValue(JObject jo, string propertyName)
        {
            if (jo == null) return null;

            JToken o;
            return jo.TryGetValue(propertyName, out o) ? jo[propertyName].ToString() : null;
        }

        /// <summary>
        /// Builds an image-link object. All nine content keys are read with the indexer and must be
        /// present; otherwise the read throws to the calling query.
        /// </summary>
        private SEAdvancedImgLinkType TransAdvancedImgLink(JToken jAdvancedImgLink)
        {
            long ailId;
            if (!long.TryParse(jAdvancedImgLink["creativeId"].ToString(), out ailId)) return null;
            JObject content = (JObject)JsonConvert.DeserializeObject(jAdvancedImgLink["creativeContent"].ToString());
            SEAdvancedImgLinkType imgLinkType = new SEAdvancedImgLinkType()
            {
                AdvancedImgLinkId = ailId,
                Title = content["title"].ToString(),
                Description = content["desc_text"].ToString(),
                Img = content["pic_img"].ToString(),
                DisplayUrl = content["show_url"].ToString(),
                DestinationUrl = content["target_url"].ToString(),
                SubDescription1 = content["1_subpath_text"].ToString(),
                SubDescriptionUrl1 = content["1_subpath_url"].ToString(),
                SubDescription2 = content["2_subpath_text"].ToString(),
                SubDescriptionUrl2 = content["2_subpath_url"].ToString()
            };
            long adgroupId;
            long.TryParse(jAdvancedImgLink["adgroupId"].ToString(), out adgroupId);
            imgLinkType.AdgroupId = adgroupId;
            imgLinkType.Pause = jAdvancedImgLink["pause"].ToString().ToLower().Trim() == "true";
            int status;
            if (int.TryParse(jAdvancedImgLink["status"].ToString(), out status))
            {
                imgLinkType.Status = status;
            }
            return imgLinkType;
        }
        #endregion        
    }
}
