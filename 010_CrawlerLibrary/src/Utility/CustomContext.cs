/*
 * Supplies an XsltContext for XPath expressions that use $variables and the custom functions Split
 * and Replace. Each variable is resolved by name to an XPathExtensionVariable, and each of the two
 * functions to an XPathRegExExtensionFunction. ArgList keeps the argument list passed to the
 * constructor.
 */
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;
using CrawlerLibrary.Utility;

namespace Common
{
    /// <summary>
    /// XPath context that resolves $variables from ArgList (XPathExtensionVariable) and the
    /// extension functions Split and Replace (XPathRegExExtensionFunction).
    /// </summary>
    public class CustomContext : XsltContext
    {
        public XsltArgumentList ArgList { get; set; }

        public CustomContext(NameTable nt, XsltArgumentList argList) : base(nt)
        {
            ArgList = argList;
        }

        public override IXsltContextFunction ResolveFunction(string prefix, string name, XPathResultType[] ArgTypes)
        {
            // Both functions take exactly three arguments: two strings and a third of any type.
            // The ArgTypes passed in are not consulted.
            XPathResultType[] types = { XPathResultType.String, XPathResultType.String, XPathResultType.Any };
            // The prefix is ignored, so a prefixed Split or Replace also matches. Any other name
            // returns null.
            if (name == "Split" || name == "Replace")
            {
                return new XPathRegExExtensionFunction(name, 3, 3, types, XPathResultType.String);
            }
            return null;
        }

        public override IXsltContextVariable ResolveVariable(string prefix, string name)
        {
            // Every name gets a variable object regardless of prefix; nothing is checked at this
            // point.
            return new XPathExtensionVariable(name);
        }

        public override int CompareDocument(string baseUri, string nextbaseUri)
        {
            // All documents compare as equal, so order across separate documents is not
            // distinguished.
            return 0;
        }

        public override bool PreserveWhitespace(XPathNavigator node)
        {
            // Whitespace is kept for every node, matching Whitespace returning true.
            return true;
        }

        public override bool Whitespace
        {
            get { return true; }
        }
    }
}
