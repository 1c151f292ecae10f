namespace FennoRix.Entity
{
    /// <summary>
    /// Result of a keyword operation, like UnitOpResult.
    /// </summary>
    public class KeywordOpResult : OpResult
    {
        private Keyword my = new Keyword();

        public Keyword MyKeyword
        {
            get { return my; }
            set { my = value; }
        }

        public KeywordOpResult(OPER_TYPE operType)
        {
            this.operType = operType;
        }

        public KeywordOpResult() { }
    }
}
