/*
 * Extends PageRecord with an error code and message, built either with defaults or by copying an
 * existing PageRecord.
 */
using GarraVia.Entity;

namespace GarraVia.Entity
{
    public class PageRecordV2 : PageRecord
    {
        //错误代码
        public int ErrorCode = 0;

        //错误信息
        public string ErrMsg = null;

        /// <summary>
        /// Hides the base PageNo: references typed as PageRecordV2 see this field, starting at -1,
        /// while PageRecord references see the base property.
        /// </summary>
        public new int PageNo = -1;
        
        public PageRecordV2(PageRecord pr)
        {
            this.Keyword = pr.Keyword;
            this.Code = pr.Code;
            this.Description = pr.Description;
            this.LocalFilePath = pr.LocalFilePath;
            // Arrays are reference types, so both records share the same item arrays rather than
            // separate copies.
            this.RecordItems = pr.RecordItems;
            this.BrandItems = pr.BrandItems;
            this.Se = pr.Se;
            this.SnapshotUrl = pr.SnapshotUrl;
            this.StatusInfo = pr.StatusInfo;
        }

        public PageRecordV2()
        { }
        
    }
}
