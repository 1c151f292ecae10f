/*
 * Describes a bid strategy that holds a list of competitor sites and an integer SurpassLength.
 * StrategyInfo joins the competitors with semicolons for display. GetXml joins them with vertical
 * bars into a Competitorsite attribute, beside a SurpassLength attribute, under an SEMSettings
 * root. The constructor sets Type to SurpassCompetitor.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace GarraVia.Entity
{
    /// <summary>
    /// 覆盖竞品策略
    /// </summary>
    public class SurpassCompetitorStrategy : BaseBidStrategy //覆盖竞价策略
    {
        public List<string> competitorList = new List<string>();
        public int SurpassLength = 0;
        public SurpassCompetitorStrategy()
        {
            this.Type = BidStrategyType.SurpassCompetitor;
        }

        public override string StrategyInfo
        {
            get
            {
                string info = string.Empty;
                // A null list counts as zero and gives an empty string. Otherwise a separator goes
                // after every item but the last, so [a, b, c] yields a;b;c.
                int count = this.competitorList == null ? 0 : this.competitorList.Count;
                for (int i = 0; i < count; i++)
                {
                    if (i < count - 1)
                        info = info + this.competitorList[i] + ";";
                    else
                        info += this.competitorList[i];
                }
                return info;
            }
        }

        public override string GetXml
        {
            get
            {
                XmlDocument document = new XmlDocument();
                string xml_inner = null;
                try
                {
                    XmlDeclaration xmlDec = document.CreateXmlDeclaration("1.0", "utf-8", null);
                    document.AppendChild(xmlDec);
                    XmlElement root = document.CreateElement("SEMSettings");
                    document.AppendChild(root);
                    XmlNode node = document.SelectSingleNode("SEMSettings");

                    string competitorListStr = string.Empty;
                    // A null list still produces the Competitorsite element, with an empty Value
                    // attribute.
                    if (this.competitorList!=null)
                    {
                        int count = this.competitorList.Count;
                        for (int i = 0; i < count; i++)
                        {
                            // This is the same join as StrategyInfo but with '|', so [a, b]
                            // becomes a|b.
                            if (i < count - 1)
                                competitorListStr = competitorListStr + this.competitorList[i] + "|";
                            else
                                competitorListStr += this.competitorList[i];
                        }    
                    }
                    

                    root = document.CreateElement("Competitorsite");
                    root.SetAttribute("Value", competitorListStr);
                    node.AppendChild(root);

                    root = document.CreateElement("SurpassLength");
                    root.SetAttribute("Value", SurpassLength.ToString());
                    node.AppendChild(root);

                    xml_inner = document.InnerXml;
                }
                catch (Exception ex)
                {
                    // The error is logged and the property returns null.
                    Logger.Error(ex.Message, ex);
                }
                return xml_inner;
            }
        }
    }
}
