/*
 * Holds two mutable integer counters for successes and failures, each starting at zero and exposed
 * through plain get/set properties.
 */
namespace NorraTor.DataViewer.DataViewer.BatchOperate
{
    public class MultiValue
    {
        private int successCnt = 0;
        private int failCnt = 0;

        public MultiValue() { }
        public int SuccessCnt
        {
            get { return successCnt; }
            set { successCnt = value; }
        }
        public int FailCnt
        {
            get { return failCnt; }
            set { failCnt = value; }
        }
    }
}
