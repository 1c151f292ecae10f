/*
 * Looks up Shenma creative template ids by name for the account in an SEAuthHeader. The
 * constructor loads the account's templates with one POST to the templateCreative endpoint, using
 * the SEAPI.ShenmaHost app setting or the default host. It stores them in a static dictionary
 * shared by all instances, and GetCreativeTemplateId reads only from that dictionary.
 */
using SEAPICommons.common;
using System;
using System.Collections.Generic;

namespace SEAPICommons.API.shenma
{
    class CreativeTemplateUtil
    {
        private readonly SEAuthHeader _header;
        private static Dictionary<string, List<CreativeTemplate>> _creativeTemplates;

        public CreativeTemplateUtil(SEAuthHeader header)
        {
            _header = header;
            // The whole static dictionary is replaced by a one-entry result, so it holds at most
            // one user at a time. A failed load sets it to null, and the next construction tries
            // again.
            if (_creativeTemplates == null || !_creativeTemplates.ContainsKey(header.User))
                _creativeTemplates = GetCreativeTemplates();
        }

        private Dictionary<string, List<CreativeTemplate>> GetCreativeTemplates()
        {
            try
            {
                ShenmaHTTPBase httpBase =
                    new ShenmaHTTPBase
                    {
                        Header = _header,
                        Body = null
                    };
                string response = httpBase.Post((System.Configuration.ConfigurationManager.AppSettings["SEAPI.ShenmaHost"] ?? "https://e.sm.cn") + "/api/templateCreative/getCreativeTemplates");
                if (string.IsNullOrEmpty(response)) return null;

                GetCreativeTemplatesResp resp = Newtonsoft.Json.JsonConvert.DeserializeObject<GetCreativeTemplatesResp>(response);

                if (resp == null || resp.body == null || resp.body.creativeTemplates == null) return null;

                //缓存
                return new Dictionary<string, List<CreativeTemplate>>() { { _header.User, resp.body.creativeTemplates } };
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return null;
            }
        }

        public int GetCreativeTemplateId(string templateName)
        {
            if (string.IsNullOrEmpty(templateName)) return -1;
            if (_creativeTemplates == null || !_creativeTemplates.ContainsKey(_header.User)) return -1;

            List<CreativeTemplate> templates = _creativeTemplates[_header.User];
            // Scans from the end, so when two templates share a name the later one in the list
            // wins. The method returns -1 when no name is given, nothing is loaded, or nothing
            // matches.
            for (int i = templates.Count - 1; i >= 0; i--)
            {
                if (templates[i].creativeTemplateName != templateName) continue;

                return templates[i].creativeTemplateId;
            }
            return -1;
        }
    }

    class CreativeTemplate
    {
        public int creativeTemplateId;
        public string creativeTemplateName;
        public int creativeTemplateCategory;
        public string creativeTemplateContent;
    }
}
