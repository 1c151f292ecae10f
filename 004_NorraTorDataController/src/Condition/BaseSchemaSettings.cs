using System.Collections.Generic;
using NorraTor.DDL;
using NorraTor.Entity;

namespace NorraTor.DataController.Condition
{
    /// <summary>
    /// The rule schemes kept by the report service (list, add, their files) and the optimisation
    /// groups that the scheme pages read: each member calls DataReader's method of the same name
    /// (GetALlAGSchema is DataReader.GetAllAGSchema).
    /// </summary>
    public class BaseSchemaSettings
    {
        private readonly DataReader dataReader = new DataReader();

        public List<AGSchema> GetALlAGSchema() { return dataReader.GetAllAGSchema(); }
        public int AddAGSchema(AGSchema agSchema) { return dataReader.AddAGSchema(agSchema); }
        public string GetName(string schemaKey) { return dataReader.GetName(schemaKey); }
        public float GetServiceVer(string schemaKey) { return dataReader.GetServiceVer(schemaKey); }
        public byte[] DownLoadfileData(string schemaKey) { return dataReader.DownLoadfileData(schemaKey); }
        public int UpLoadfileData(byte[] data, string fileName) { return dataReader.UpLoadfileData(data, fileName); }
        public AGOptimizing[] GetAllOpt() { return dataReader.GetAllOpt(); }
        public List<AGDescription> GetOptKwData(int uid) { return dataReader.GetOptKwData(uid); }
    }
}
