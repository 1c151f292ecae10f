/*
 * Describes a bid strategy that targets a rank range, running from one page-side and position to
 * another. StrategyInfo builds a readable Chinese label for the range. GetXml serializes the four
 * values as attributes under an SEMSettings root. The constructor fixes Type to RankSpecified, and
 * callers set the From and To fields before reading either property.
 */
using System;
using System.Xml;
using System.Xml.XPath;

namespace GarraVia.Entity
{
    /// <summary>
    /// 五位置优化策略
    /// </summary>
    public class RankSpecifiedStrategy : BaseBidStrategy
    {
        /// <summary>
        /// GetXml writes these explicit values 1 to 4, so renumbering them changes the stored XML.
        /// </summary>
        public enum PageNoSide
        {
            FirstPageLeftSide = 1,
            FirstPageRightSide = 2,
            SecondPageRightSide = 3,
            ThirdPageRightSide = 4
        }
        public PageNoSide PageSideFrom = PageNoSide.FirstPageLeftSide;
        public int PositionFrom = 1;

        public PageNoSide PageSideTo = PageNoSide.FirstPageLeftSide;
        public int PositionTo = 1;

        public RankSpecifiedStrategy()
        {
            this.Type = BidStrategyType.RankSpecified;
        }

        public override string StrategyInfo
        {
            get
            {
                return getPageSideStr(this.PageSideFrom) + " " + this.getPositionStr(this.PositionFrom) + " 到 " + getPageSideStr(this.PageSideTo) + " " + this.getPositionStr(this.PositionTo);
            }
        }
        /// <summary>
        /// Maps each enum member to its label. A value outside the four members leaves the result
        /// null, and the string concatenation in StrategyInfo turns that null into an empty piece.
        /// </summary>
        private string getPageSideStr(PageNoSide pageSide)
        {
            string pageSideStr = null;
            switch (pageSide)
            {
                case PageNoSide.FirstPageLeftSide:
                    {
                        pageSideStr = "首页左侧";
                        break;
                    }
                case PageNoSide.FirstPageRightSide:
                    {
                        pageSideStr = "首页右侧";
                        break;
                    }
                case PageNoSide.SecondPageRightSide:
                    {
                        pageSideStr = "第二页";
                        break;
                    }
                case PageNoSide.ThirdPageRightSide:
                    {
                        pageSideStr = "第三页";
                        break;
                    }
            }
            return pageSideStr;
        }
        /// <summary>
        /// Positive positions count from the top; zero or negative ones count from the end using
        /// the absolute value. For example, 3 gives 第3名, -2 gives 最后第2名, and 0 gives 最后第0名.
        /// </summary>
        private string getPositionStr(int position)
        {
            string positionStr = string.Empty;
            if (position > 0)
            {
                positionStr = "第" + position.ToString() + "名";
            }
            else
            {
                positionStr = "最后第" + Math.Abs(position) + "名";
            }
            return positionStr;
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
                    // Re-fetches the root that was just appended. Every child goes under this
                    // node, while the root variable is reused for each new element.
                    XmlNode node = document.SelectSingleNode("SEMSettings");

                    root = document.CreateElement("PageSideFrom");
                    root.SetAttribute("Value", ((int)this.PageSideFrom).ToString());
                    node.AppendChild(root);

                    root = document.CreateElement("PageSideTo");
                    root.SetAttribute("Value", ((int)this.PageSideTo).ToString());
                    node.AppendChild(root);

                    root = document.CreateElement("PositionFrom");
                    root.SetAttribute("Value", this.PositionFrom.ToString());
                    node.AppendChild(root);

                    root = document.CreateElement("PositionTo");
                    root.SetAttribute("Value", this.PositionTo.ToString());
                    node.AppendChild(root);

                    // InnerXml includes the declaration node. The string therefore starts with the
                    // XML declaration, followed by one SEMSettings element with four children in
                    // the order PageSideFrom, PageSideTo, PositionFrom, PositionTo.
                    xml_inner = document.InnerXml;
                }
                catch (Exception ex)
                {
                    // On any exception the message is logged and null is returned, since xml_inner
                    // is only assigned after every element is built.
                    Logger.Error(ex.Message, ex);
                }
                return xml_inner;
            }
        }
    }
}
