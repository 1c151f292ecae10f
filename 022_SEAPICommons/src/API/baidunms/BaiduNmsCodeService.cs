/*
 * Fetches the full category and region code lists from the Baidu NMS code service and wraps them
 * in OperResult. Both public methods follow one path. A fresh CodeService proxy carrying the
 * AuthHeader built in the constructor is called, and its response header is read for status,
 * rquota and failures. Each failure becomes an OperFailure whose message comes from
 * BaiduNmsAPIInfoService, and the returned array is converted to SE entities. A log line is then
 * written at Debug on success or at Error otherwise.
 */
using System;

using SEAPICommons.common;
using SEAPICommons.common.Entity;
using SEAPICommons.common.Interface.baidunms;

using NMSAPIV2.CodeService;

namespace SEAPICommons.API.baidunms
{
    //BaiduNMS
    public class BaiduNmsCodeService : BaseService, IBaiduNmsCodeService
    {
        /// <summary>
        /// Built once in the constructor, so later changes to the caller's credentials are not seen
        /// by the proxies made in GetService.
        /// </summary>
        private AuthHeader header = null;

        /// <summary>
        /// Looks up the Chinese text for each failure code placed into OperFailure.FailureMessage.
        /// </summary>
        private IAPIInfoService apiInfoService = null;

        public BaiduNmsCodeService(SEAuthHeader seheader)
        {
            header = BuildNMSHeader(seheader);

            apiInfoService = new BaiduNmsAPIInfoService();
        }


        /// <summary>
        /// Same mapping as the account service: the token is DES-decoded only when GlobalSetting's
        /// Decode flag is set, and the other fields are copied unchanged.
        /// </summary>
        private AuthHeader BuildNMSHeader(SEAuthHeader seheader)
        {
            bool decode = GlobalSetting.GetInstance().Decode;

            AuthHeader headerv2 = new AuthHeader();
            headerv2.username = seheader.User;
            headerv2.password = seheader.Password;
            headerv2.token = decode ? CryptoProvider.DesDecode(seheader.Token) : seheader.Token;
            headerv2.clientId = seheader.ClientID;
            headerv2.target = seheader.Target;
            return headerv2;
        }

        /// <summary>
        /// 创建NMSAPI服务
        /// </summary>
        /// <returns>CodeService</returns>
        private CodeService GetService()
        {
            // A new proxy for every call keeps each call's ResHeaderValue separate.
            CodeService service = new CodeService();
            service.AuthHeaderValue = header;
            return service;
        }

        public OperResult GetAllCategory()
        {
            OperResult or = new OperResult();

            string error = string.Empty;
            CodeService client = GetService();

            CategoryType[] categoryType = client.getAllCategory();

            //OperFailure
            ResHeader resHeader = client.ResHeaderValue;
            // Two forms of each failure are kept. The log text uses the API's own message plus
            // content, joined by "|" (for example "m1(c1)|m2(c2)"), while each OperFailure gets
            // the Chinese text looked up by code.
            if (resHeader.failures != null && resHeader.failures.Length != 0)
            {
                foreach (Failure failure in resHeader.failures)
                {
                    OperFailure of = new OperFailure();

                    if (!string.IsNullOrEmpty(error))
                        error += "|";

                    error = error + failure.message + "(" + failure.content + ")";

                    of.FailureCode = failure.code;
                    of.FailureMessage = apiInfoService.GetErrorMessge(failure.code.ToString());
                    of.FailureObj = failure.content;

                    or.FailureCollection.Add(of);
                }
            }

            // Conversion happens whatever the status, so on failure Obj holds whatever array the
            // service returned, or null when it returned none.
            SECategory[] categoryArr = getSECategoryType(categoryType);

            string operMsg = "[Baidunms.GetAllCategory] - status=" + resHeader.status
            + ", desc=" + resHeader.desc
            + ", quota=" + resHeader.quota
            + ", rquota=" + resHeader.rquota
            + ", failures=" + error;

            if (resHeader.status == (int)AGSTATUS.AG_SUCCESS)
            {
                log.Debug(operMsg);
            }
            else
            {
                log.Error(operMsg);
            }

            or.Rquota = resHeader.rquota;
            // The raw status integer is cast to AGSTATUS; a value with no named member keeps its
            // number.
            or.Code = (AGSTATUS)resHeader.status;
            or.Obj = categoryArr;

            return or;
        }

        public OperResult GetAllRegion()
        {
            OperResult or = new OperResult();

            string error = string.Empty;
            CodeService client = GetService();

            RegionType[] regionTypeArr = client.getAllRegion();

            //OperFailure
            ResHeader resHeader = client.ResHeaderValue;
            // Same failure handling as GetAllCategory: "|"-joined raw messages for the log, and
            // Chinese text per code in FailureCollection.
            if (resHeader.failures != null && resHeader.failures.Length != 0)
            {
                foreach (Failure failure in resHeader.failures)
                {
                    OperFailure of = new OperFailure();

                    if (!string.IsNullOrEmpty(error))
                        error += "|";

                    error = error + failure.message + "(" + failure.content + ")";

                    of.FailureCode = failure.code;
                    of.FailureMessage = apiInfoService.GetErrorMessge(failure.code.ToString());
                    of.FailureObj = failure.content;

                    or.FailureCollection.Add(of);
                }
            }

            SERegion[] regionArr = getSERegionType(regionTypeArr);

            string operMsg = "[Baidunms.GetAllRegion] - status=" + resHeader.status
            + ", desc=" + resHeader.desc
            + ", quota=" + resHeader.quota
            + ", rquota=" + resHeader.rquota
            + ", failures=" + error;

            if (resHeader.status == (int)AGSTATUS.AG_SUCCESS)
            {
                log.Debug(operMsg);
            }
            else
            {
                log.Error(operMsg);
            }

            // Rquota and Code come from the response header, and Obj holds the converted regions,
            // or null when the service returned no array.
            or.Rquota = resHeader.rquota;
            or.Code = (AGSTATUS)resHeader.status;
            or.Obj = regionArr;

            return or;
        }



        /// <summary>
        /// Maps each CategoryType to an SECategory field by field, keeping order and length; a null
        /// input gives null and an empty array gives an empty array.
        /// </summary>
        private SECategory[] getSECategoryType(CategoryType[] categoryType)
        {
            if (categoryType == null)
                return null;

            SECategory[] categoryArr = new SECategory[categoryType.Length];
            for (int i = 0; i < categoryType.Length; i++)
            {
                categoryArr[i] = new SECategory();

                categoryArr[i].CategoryId = categoryType[i].categoryId;
                categoryArr[i].Name = categoryType[i].name;
                categoryArr[i].ParentId = categoryType[i].parentId;
            }

            return categoryArr;
        }

        /// <summary>
        /// Same one-to-one mapping for regions, copying name, parent id, region id and type; a null
        /// input gives null.
        /// </summary>
        private SERegion[] getSERegionType(RegionType[] regionType)
        {
            if (regionType == null)
                return null;

            SERegion[] regionArr = new SERegion[regionType.Length];
            for (int i = 0; i < regionType.Length; i++)
            {
                regionArr[i] = new SERegion();

                regionArr[i].Name = regionType[i].name;
                regionArr[i].ParentId = regionType[i].parentId;
                regionArr[i].RegionId = regionType[i].regionId;
                regionArr[i].Type = regionType[i].type;
            }

            return regionArr;
        }
    }
}
