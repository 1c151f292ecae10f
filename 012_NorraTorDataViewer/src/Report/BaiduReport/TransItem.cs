/*
 * Plain holder pairing a display name with an integer Eid; AGTransItemsControl creates these from
 * EidCols and from checked boxes.
 */
namespace NorraTor.DataViewer.Report.BaiduReport
{
    public class TransItem
    {
        private string eidName;

        public string EidName
        {
            get { return eidName; }
            set { eidName = value; }
        }
        private int eid;

        public int Eid
        {
            get { return eid; }
            set { eid = value; }
        }
    }
}
