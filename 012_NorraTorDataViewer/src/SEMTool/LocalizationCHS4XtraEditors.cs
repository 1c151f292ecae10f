namespace NorraTor.DataViewer.SEMTool
{
    /// <summary>
    /// The Chinese texts of the grid editors (filter and find panels) that the keyword
    /// recommendation page makes active.
    /// </summary>
    public class LocalizationCHS4XtraEditors : DevExpress.XtraEditors.Controls.Localizer
    {
    }
}
