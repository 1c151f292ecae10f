using System.Collections.Generic;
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
        public AGOptimizing[] GetAllOpt() { return dataReader.GetAllOpt(); }
        public bool UpdateUname(int uid, string uname) { return dataReader.UpdateUname(uid, uname); }
        public int AddOptAttrib(int uid, AGOptAttrib agAttrib) { return dataReader.AddOptAttrib(uid, agAttrib); }
        public int DelOptAttrib(int uid, AGOptAttrib agAttrib) { return dataReader.DelOptAttrib(uid, agAttrib); }
        public AGOptimizing[] GetOptAttribData(int uid) { return dataReader.GetOptAttribData(uid); }
        public int[] AddOptKw(int uid, List<AGDescription> agDescriptionList) { return dataReader.AddOptKw(uid, agDescriptionList); }
        public int[] DelOptKw(int uid, List<AGDescription> agDescriptionList) { return dataReader.DelOptKw(uid, agDescriptionList); }
        public List<AGDescription> GetOptKwData(int uid) { return dataReader.GetOptKwData(uid); }
        public int[] AddOptIdea(int uid, List<AGDescription> agDescriptionList) { return dataReader.AddOptIdea(uid, agDescriptionList); }
        public int[] DelOptIdea(int uid, List<AGDescription> agDescriptionList) { return dataReader.DelOptIdea(uid, agDescriptionList); }
        public List<AGDescription> GetOptIdeaData(int uid) { return dataReader.GetOptIdeaData(uid); }
        public string[] GetSrc3ByKeyWord(List<AGDescription> kwList) { return dataReader.GetSrc3ByKeyWord(kwList); }
        public string[] GetSrc3ByIdea(List<AGDescription> ideaList) { return dataReader.GetSrc3ByIdea(ideaList); }
        public string[] GetUkeyKw(string[] ukeys) { return dataReader.GetUkeyKw(ukeys); }
        public string[] GetUkeyIdea(string[] ukeys) { return dataReader.GetUkeyIdea(ukeys); }
    }
}
