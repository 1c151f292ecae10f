namespace GarraVia.Entity
{
    /// <summary>
    /// HTTP proxy a keyword is crawled through (KeywordRecord.Proxy); Port is text, read with
    /// Convert.ToInt32.
    /// </summary>
    public class AGProxy
    {
        public string Address { get; set; }

        public string Port { get; set; }

        public string Username { get; set; }

        public string Password { get; set; }
    }
}
