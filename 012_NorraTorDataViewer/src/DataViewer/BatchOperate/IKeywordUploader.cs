/*
 * Abstract uploader extending IUploader; subclasses upload keywords grouped by account and report
 * success through a ref flag.
 */
using System.Collections.Generic;
using SEAPICommons.common;


namespace NorraTor.DataViewer.DataViewer.BatchOperate
{
    abstract class IKeywordUploader:IUploader
    {
        public abstract int UploadKeywords(Dictionary<string, List<SEKeyword>> accKwDic,ref bool IsSucced);
    }
}
