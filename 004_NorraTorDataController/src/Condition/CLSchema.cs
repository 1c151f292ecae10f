using System;
using System.IO;
using System.Xml.Serialization;
using NorraTor.Entity;
using NorraTor.Function;

namespace NorraTor.DataController.Condition
{
    /// <summary>
    /// Reads and writes a rule scheme (AGSchema) as XML. SaveSchemaToXml writes
    /// CurrentAGSchema to the temp folder under FileName (the page then zips it into its
    /// .schema file); GetSchemaFromXml reads the file FileName, a .schema zip holding the XML or
    /// the XML itself, into CurrentAGSchema (null when it can't be read).
    /// </summary>
    public class CLSchema
    {
        private static readonly XmlSerializer serializer = new XmlSerializer(typeof(AGSchema));

        public string FileName { get; set; }
        public AGSchema CurrentAGSchema { get; set; }

        public void SaveSchemaToXml()
        {
            string path = Path.Combine(Path.GetTempPath(), Path.GetFileName(FileName));
            using (FileStream fs = File.Create(path))
                serializer.Serialize(fs, CurrentAGSchema);
        }

        public void GetSchemaFromXml()
        {
            CurrentAGSchema = null;
            try
            {
                string xml = FileName;
                string tmp = null;
                if (IOHelper.CheckSignature(FileName, 4, "50-4B-03-04"))
                {
                    tmp = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
                    AGZip.Zip.UnZipFile(FileName, tmp, "schema.xml");
                    xml = Path.Combine(tmp, "schema.xml");
                }
                using (FileStream fs = File.OpenRead(xml))
                    CurrentAGSchema = (AGSchema)serializer.Deserialize(fs);
                if (tmp != null) Directory.Delete(tmp, true);
            }
            catch (Exception ex)
            {
                CLLog.Error("读取优化方案失败：" + FileName, ex);
            }
        }
    }
}
