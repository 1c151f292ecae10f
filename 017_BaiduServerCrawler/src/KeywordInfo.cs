using System;

namespace BaiduServerCrawler
{
    public class KeywordInfo
    {
        private String content;

        public String Content
        {
            get { return content; }
            set { content = value; }
        }

        private int state;//0：待分配 1：正在提交到服务端 2：正在爬取 3：爬取完成但还没有被取走 4：提取失败

        public int State
        {
            get { return state; }
            set { state = value; }
        }

        /// <summary>
        /// Both constructors are private, so instances only come from code inside this class. Each
        /// starts in state 1.
        /// </summary>
        private KeywordInfo()
        {
            state = 1;
            content = "";
        }

        private KeywordInfo(String kwd)
        {
            content = kwd;
            state = 1;
        }
    }
}
