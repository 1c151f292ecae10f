/*
 * Declares the form and button fields through which the partial _Default page reaches its markup
 * controls.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace AGTaskService
{
    public partial class _Default : Page
    {
        protected HtmlForm form1;
        protected Button Button1;
    }
}
