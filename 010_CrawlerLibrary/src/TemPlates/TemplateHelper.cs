using System;
using System.IO;
using System.Xml;

namespace CrawlerLibrary.TemPlates
{
    /// <summary>
    /// Loads the XML parsing templates, which are built into the assembly as
    /// CrawlerLibrary.TemPlates.&lt;file name&gt;.
    /// </summary>
    public class TemplateHelper
    {
        public XmlDocument GetTempLate(string fileName)
        {
            using (Stream stream = typeof(TemplateHelper).Assembly.GetManifestResourceStream("CrawlerLibrary.TemPlates." + fileName))
            {
                if (stream == null)
                {
                    throw new FileNotFoundException("template not found: " + fileName);
                }
                XmlDocument doc = new XmlDocument();
                doc.Load(stream);
                return doc;
            }
        }
    }
}
