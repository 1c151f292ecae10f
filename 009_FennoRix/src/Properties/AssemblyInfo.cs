using System.Runtime.CompilerServices;

// FeedCostOperator is internal (it has no caller in the suite yet); its tests reach it here.
[assembly: InternalsVisibleTo("FennoRix.Tests")]
