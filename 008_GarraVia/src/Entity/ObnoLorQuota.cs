/*
 * Stores a keyword quota, the count already used, and a success flag. They start at 0 and false,
 * and the setters accept any value, including negatives.
 */
namespace GarraVia.Entity
{
    class ObnoLorQuota
    {
        private int keywordQuota = 0; // 可用关键词额度
        public int KeywordQuota
        {
            get { return keywordQuota; }
            set { keywordQuota = value; }
        }
        private int kwUsed = 0;     // 已使用关键词
        public int KwUsed
        {
            get { return kwUsed; }
            set { kwUsed = value; }
        }
        private bool success = false;
        public bool Success
        {
            get { return success; }
            set { success = value; }
        }
    }
}
