/*
 * Models a creative template response as a body object that wraps a list of creative templates.
 */
using System.Collections.Generic;

namespace SEAPICommons.API.shenma
{
    /// <summary>
    /// 拉取创意物料模版
    /// </summary>
    class GetCreativeTemplatesResp
    {
        public GetCreativeTemplatesBody body;
    }

    class GetCreativeTemplatesBody
    {
        /// <summary>
        /// Null until something assigns it, since no initializer creates the list.
        /// </summary>
        public List<CreativeTemplate> creativeTemplates;
    }
}
