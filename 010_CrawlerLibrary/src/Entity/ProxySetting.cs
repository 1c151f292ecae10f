/*
 * Holds one proxy's address, port and credentials. The constructor sets all four, and every
 * property stays writable afterwards.
 */
namespace CrawlerLibrary.Entity
{
    /// <summary>
    /// An HTTP proxy with optional credentials.
    /// </summary>
    public class ProxySetting
    {
        /// <summary>
        /// No argument is validated; null or out-of-range values are stored as given.
        /// </summary>
        public ProxySetting(string address, int port, string userName, string passWord)
        {
            Address = address;
            Port = port;
            UserName = userName;
            PassWord = passWord;
        }

        public string Address { get; set; }

        public int Port { get; set; }

        public string UserName { get; set; }

        public string PassWord { get; set; }
    }
}
