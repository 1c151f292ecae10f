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
        /// Each constructor starts the keyword in state 1.
        /// </summary>
        public KeywordInfo()
        {
            state = 1;
            content = "";
        }

        public KeywordInfo(String kwd)
        {
            content = kwd;
            state = 1;
        }
    }
}
