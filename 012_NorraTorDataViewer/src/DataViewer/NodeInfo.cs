namespace NorraTor.DataViewer.DataViewer
{
    /// <summary>
    /// One row of the account pickers' trees (FormAccountScope, FrmSelectTabs): an account
    /// (ParentId -1) or one of its plans. The trees bind NodeId as key, ParentId as parent and
    /// show Des.
    /// </summary>
    public class NodeInfo
    {
        /// <summary>Media (search engine) id of the account.</summary>
        public int Media { get; set; }

        /// <summary>NodeId of the parent row; -1 for an account.</summary>
        public long ParentId { get; set; }

        /// <summary>Account id, or plan id for a plan row.</summary>
        public long NodeId { get; set; }

        /// <summary>Shown text: the account name (with its channel) or the plan name.</summary>
        public string Des { get; set; }

        public bool IsLocalAccount { get; set; }

        public bool IsDeepLink { get; set; }

        /// <summary>Record level that FormAccountScope filters on (0 shown always, 1 with the
        /// wider choice); the rows built here keep 0.</summary>
        public int Level { get; set; }
    }
}
