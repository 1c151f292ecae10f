/*
 * Each test writes the hand-off file with HandOff and calls Program.SignIn on it, after the class
 * fixture has started the services. A success and a refusal both delete the file, while a missing
 * customer id leaves it in place.
 */
using System.IO;
using System.Text;
using NorraTor.Common;
using Xunit;

namespace AGStockDocking.Tests
{
    // Sign-in from the hand-off file that the client's 更多工具 page writes (GB2312: user,
    // password, customer id, customer name), through the user centre's stand-in.
    [Collection("stock")]
    public class SignInTests : IClassFixture<ServiceFixture>
    {
        /// <summary>
        /// Overwrites the file in the shared temporary folder under the name Program expects, one
        /// value per CRLF line.
        /// </summary>
        private static string HandOff(string content)
        {
            string path = Path.Combine(Env.Dir, Program.HandOffFile);
            File.WriteAllText(path, content, Encoding.GetEncoding("GB2312"));
            return path;
        }

        [Fact]
        public void SignsInFromTheHandOffFile_AndUsesItUp()
        {
            string path = HandOff("demo\r\ndemo123\r\n1001\r\n演示客户\r\n");

            Assert.True(Program.SignIn(path));

            Assert.False(File.Exists(path));
            UserAccount account = UserInfoHelper.GetInstance().Account;
            Assert.Equal("demo", account.AuthHeader.UserID);
            Assert.Equal(1001, account.UserCID);
            Assert.Equal("演示客户", account.UserName);
        }

        [Fact]
        public void ARefusedSignIn_SaysSo_AndStops()
        {
            string path = HandOff("demo\r\nwrong\r\n1001\r\n演示客户\r\n");
            bool signedIn = true;

            // The refusal shows a message box, which is closed here so SignIn can return.
            Ui.CloseWhenShown("MessageBoxForm", () => signedIn = Program.SignIn(path));

            Assert.False(signedIn);
            Assert.False(File.Exists(path));
        }

        [Fact]
        public void WithoutACustomerId_TheStartEnds_AndTheFileStays()
        {
            string path = HandOff("demo\r\ndemo123\r\n-1\r\n");

            // No message box is expected here. None is closed, so one appearing would block the
            // test.
            Assert.False(Program.SignIn(path));
            Assert.True(File.Exists(path));
            // Removed by hand, since SignIn left it in place.
            File.Delete(path);
        }
    }
}
