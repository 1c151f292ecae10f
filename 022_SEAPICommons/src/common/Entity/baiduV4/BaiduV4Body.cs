/*
 * BaiduV4Response<T> uses this generic wrapper as its body; Data stays null until set.
 */
namespace SEAPICommons.common.Entity.baiduV4
{
    public class BaiduV4Body<T>
    {
        private T[] data;

        public T[] Data
        {
            get { return data; }
            set { data = value; }
        }
    }
}
