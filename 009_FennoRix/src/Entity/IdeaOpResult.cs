namespace FennoRix.Entity
{
    /// <summary>
    /// Result of an idea (creative) operation, like UnitOpResult.
    /// </summary>
    public class IdeaOpResult : OpResult
    {
        private Idea my = new Idea();

        public Idea MyIdea
        {
            get { return my; }
            set { my = value; }
        }

        public IdeaOpResult(OPER_TYPE operType)
        {
            this.operType = operType;
        }

        public IdeaOpResult() { }
    }
}
