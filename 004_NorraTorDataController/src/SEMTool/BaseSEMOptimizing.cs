using System.Collections.Generic;
using System.Data;
using NorraTor.DDL;
using NorraTor.Entity;

namespace NorraTor.DataController.SEMTool
{
    /// <summary>
    /// The optimisation groups of the SEM tool (groups, their attributes, keywords and creatives),
    /// kept by the report service: each member calls DataReader's method of the same name.
    /// </summary>
    public class BaseSEMOptimizing
    {
        private readonly DataReader dataReader = new DataReader();

        public int AddOpt(string optname) { return dataReader.AddOpt(optname); }
        public int DelOpt(int uid) { return dataReader.DelOpt(uid); }
        /// <summary>
        /// The customer's groups as the page lists them: uid, uname (the group's "uname"
        /// parameter) and UnameChecked ("0"); empty when the service answers nothing.
        /// </summary>
        public DataTable GetAllOpt()
        {
            DataTable dt = new DataTable("Opt");
            dt.Columns.Add("uid", typeof(int));
            dt.Columns.Add("uname", typeof(string));
            dt.Columns.Add("UnameChecked", typeof(string));
            AGOptimizing[] groups = dataReader.GetAllOpt();
            if (groups != null)
                foreach (AGOptimizing g in groups)
                    dt.Rows.Add(g.Uid, g.ParamValue, "0");
            dt.AcceptChanges();
            return dt;
        }
        public bool UpdateUname(int uid, string uname) { return dataReader.UpdateUname(uid, uname); }
        /// <summary>100 when added, -2 when the parameter already exists, else failed.</summary>
        public int AddOptAttrib(int uid, string paramName, string paramValue) { return dataReader.AddOptAttrib(uid, new AGOptAttrib { ParamName = paramName, ParamValue = paramValue }); }
        /// <summary>100 when deleted.</summary>
        public int DelOptAttrib(int uid, string paramName, string paramValue) { return dataReader.DelOptAttrib(uid, new AGOptAttrib { ParamName = paramName, ParamValue = paramValue }); }
        public AGOptimizing[] GetOptAttribData(int uid) { return dataReader.GetOptAttribData(uid); }
        public int[] AddOptKw(int uid, List<AGDescription> agDescriptionList) { return dataReader.AddOptKw(uid, agDescriptionList); }
        public int[] DelOptKw(int uid, List<AGDescription> agDescriptionList) { return dataReader.DelOptKw(uid, agDescriptionList); }
        /// <summary>The keywords of group uid (uname names the group for the log).</summary>
        public List<AGDescription> GetOptKwData(int uid, string uname) { return dataReader.GetOptKwData(uid); }
        public int[] AddOptIdea(int uid, List<AGDescription> agDescriptionList) { return dataReader.AddOptIdea(uid, agDescriptionList); }
        public int[] DelOptIdea(int uid, List<AGDescription> agDescriptionList) { return dataReader.DelOptIdea(uid, agDescriptionList); }
        /// <summary>The creatives of group uid (uname names the group for the log).</summary>
        public List<AGDescription> GetOptIdeaData(int uid, string uname) { return dataReader.GetOptIdeaData(uid); }
        public string[] GetSrc3ByKeyWord(List<AGDescription> kwList) { return dataReader.GetSrc3ByKeyWord(kwList); }
        public string[] GetSrc3ByIdea(List<AGDescription> ideaList) { return dataReader.GetSrc3ByIdea(ideaList); }
        public List<string> GetUkeyKw(string[] ukeys) { string[] r = dataReader.GetUkeyKw(ukeys); return r == null ? null : new List<string>(r); }
        public List<string> GetUkeyIdea(string[] ukeys) { string[] r = dataReader.GetUkeyIdea(ukeys); return r == null ? null : new List<string>(r); }
    }
}
