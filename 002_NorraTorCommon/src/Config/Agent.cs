namespace NorraTor.Common.Config
{
    /// <summary>
    /// The rank page's crawl agent setting. 012's SEMRank only declares a field of this type and
    /// reads nothing from it, so it has no members.
    /// </summary>
    public class Agent
    {
    }
}
