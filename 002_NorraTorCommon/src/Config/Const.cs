namespace NorraTor.Common.Config
{
    /// <summary>
    /// The database names as 002's GeneralSignHelper reads them (Config.Const). Internal, so that
    /// parts importing both NorraTor.Common and NorraTor.Common.Config still see one Const; the
    /// values are those of NorraTor.Common.Const.
    /// </summary>
    internal static class Const
    {
        internal static string DB_AGDATA { get { return NorraTor.Common.Const.DB_AGDATA; } }
        internal static string DB_PASSWORD { get { return NorraTor.Common.Const.DB_PASSWORD; } }
    }
}
