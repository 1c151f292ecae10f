/*
 * Signs in through the real FrmLogin against the services that the usercenter collection fixture
 * brings up. SignIn fills the name and password boxes, presses the login button and reads the
 * message label right after PerformClick returns, so the sign-in completes within the click. The
 * successful case then checks the shared account singleton and the customer table. The refusals
 * check that DialogResult is not OK and which message is shown.
 */
using System.Linq;
using System.Windows.Forms;
using NorraTor.Common;
using Xunit;

namespace NorraTor.Login.Tests
{
    // Sign-in through FrmLogin: OK runs Function.ValidUser against the user-centre stand-in
    // (demo / demo123, customers 1001 and 1002), then the Init* steps (UpdateUserInfo asks the
    // maker's user service for the user's id).
    [Collection("usercenter")]
    public class FrmLoginTests
    {
        /// <summary>
        /// The fixture is taken only so that xunit creates it before these tests run; the instance
        /// itself is not used.
        /// </summary>
        public FrmLoginTests(UserCenterFixture fx) { }

        static string SignIn(FrmLogin form, string user, string pwd)
        {
            // PerformClick does nothing unless the button can be selected, which requires the form
            // to be shown.
            form.Show();
            form.Controls["txtUserName"].Text = user;
            form.Controls["txtPassword"].Text = pwd;
            Control message = form.Controls["lblMessage"];
            ((Button)form.Controls["btnLogin"]).PerformClick();
            return message.Text;
        }

        [Fact]
        public void ListedUser_SignsIn_WithItsCustomers()
        {
            using (FrmLogin form = new FrmLogin())
            {
                SignIn(form, "demo", "demo123");

                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.Equal("demo", form.Username);
            }
            UserAccount account = UserInfoHelper.GetInstance().Account;
            Assert.Equal("demo", account.AuthHeader.UserID);
            // UpdateUserInfo: demo's id at the maker's user service, first of the user centre's list
            Assert.Equal(1, account.AuthHeader.UID);
            // The customer cids come back in the user centre's order, and the first of them, 1001,
            // is the expected UserCID.
            Assert.Equal(new[] { "1001", "1002" }, UserInfoHelper.GetInstance().Custom.DTCustomerCID.Rows.Cast<System.Data.DataRow>().Select(r => (string)r["cid"]).ToArray());
            Assert.Equal(1001, account.UserCID);
        }

        [Fact]
        public void WrongPassword_IsRefused_WithTheUserCentresMessage()
        {
            using (FrmLogin form = new FrmLogin())
            {
                string msg = SignIn(form, "demo", "wrong");

                Assert.NotEqual(DialogResult.OK, form.DialogResult);
                Assert.Equal("登录失败：invalid user name, password or token", msg);
            }
        }

        [Fact]
        public void EmptyUserName_IsRefused()
        {
            using (FrmLogin form = new FrmLogin())
            {
                // A name made only of spaces must get the empty-name message rather than a
                // user-centre reply.
                string msg = SignIn(form, "  ", "demo123");

                Assert.NotEqual(DialogResult.OK, form.DialogResult);
                Assert.Equal("请输入用户名！", msg);
            }
        }
    }
}
