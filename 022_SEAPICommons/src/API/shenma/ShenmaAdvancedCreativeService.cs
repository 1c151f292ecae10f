/*
 * Keeps the auth header given at construction, which every request across the partial class
 * reuses, and turns image files into base64 text for upload.
 */
using SEAPICommons.common;
using SEAPICommons.common.Entity;
using SEAPICommons.common.Interface;
using System;
using System.IO;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

namespace SEAPICommons.API.shenma
{
    public partial class ShenmaAdvancedCreativeService : ShenmaBaseService, IAdvancedCreativeService
    {
        private readonly SEAuthHeader _header;

        public ShenmaAdvancedCreativeService(SEAuthHeader seheader)
        {
            _header = seheader;
        }

        /// <summary>
        /// Returns null for an empty path, a missing file or any read failure instead of throwing.
        /// </summary>
        private string GetImage64String(string imgFilePath)
        {
            if (string.IsNullOrEmpty(imgFilePath)) return null;
            if (!File.Exists(imgFilePath)) return null;
            try
            {
                return Convert.ToBase64String(File.ReadAllBytes(imgFilePath));
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
