/*
 * Acts as an XPath extension function whose behaviour depends on the name given at construction.
 * "Split" returns one 1-based piece of a regex split, and "Replace" returns the result of a regex
 * replacement. The argument counts, argument types and return type are only stored here and
 * exposed through the properties. Invoke reads its arguments by position, and any other name
 * returns null.
 */
using System;
using System.Net.Sockets;
using System.Web;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Text.RegularExpressions;

namespace CrawlerLibrary.Utility
{
    public class XPathRegExExtensionFunction : IXsltContextFunction
    {
        private XPathResultType[] m_ArgTypes;
        private XPathResultType m_ReturnType;
        private String m_FunctionName;
        private int m_MinArgs;
        private int m_MaxArgs;

        public int Minargs
        {
            get { return m_MinArgs; }
        }

        public int Maxargs
        {
            get { return m_MaxArgs; }
        }

        public XPathResultType[] ArgTypes
        {
            get { return m_ArgTypes; }
        }

        public XPathResultType ReturnType
        {
            get { return m_ReturnType; }
        }

        public XPathRegExExtensionFunction(string name, int minArgs, int maxArgs, XPathResultType[] argTypes, XPathResultType returnType)
        {
            m_FunctionName = name;
            m_MinArgs = minArgs;
            m_MaxArgs = maxArgs;
            m_ArgTypes = argTypes;
            m_ReturnType = returnType;
        }

        public Object Invoke(XsltContext xsltContext, Object[] args, XPathNavigator docContext)
        {
            string result = null;
            switch(m_FunctionName)
            {
                case "Split":
                    Regex regex = new Regex(args[1].ToString());
                    String[] stringArray = regex.Split(args[0].ToString());
                    // For example, input "a,b,c" with pattern "," and index 2 gives "b". An index
                    // of 0 or 4 gives "".
                    int index = Convert.ToInt32(args[2]);
                    if (stringArray.Length < index || index < 1)
                        result = "";
                    else
                        result = stringArray[index - 1];
                    break;
                case "Replace":
                    Regex replaceRegex = new Regex(args[1].ToString());
                    // The third argument is a replacement pattern, so "$1"-style group references
                    // are expanded.
                    String replacedString = replaceRegex.Replace(args[0].ToString(), args[2].ToString());
                    result = replacedString;
                    break;
            }
            return result;
        }
    }
}
