namespace GarraVia.Entity
{
    /// <summary>
    /// Base of the bid strategies: the kind, a one-line description and the &lt;SEMSettings&gt; XML.
    /// </summary>
    public class BaseBidStrategy
    {
        public BidStrategyType Type { get; set; }

        public virtual string StrategyInfo
        {
            get { return string.Empty; }
        }

        public virtual string GetXml
        {
            get { return string.Empty; }
        }
    }
}
