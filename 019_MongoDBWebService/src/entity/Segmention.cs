/*
 * Holds one segmentation token: its text and its word type, which starts as POS_UNK.
 */
using System.Data.SqlClient;
using System.Data.Common;
using MongoDBWebService.UserCenter;

namespace MongoDBWebService.entity
{
    public class Segmention
    {
        public string keyword = null;
        public WORD_TYPE wordtype = WORD_TYPE.POS_UNK;//分词产生的词类型

        public Segmention() { }
    }
}
