/*
 * Holds one grouping rule: an ID, three word lists, a sequence number and two tags. The fields are
 * public and are set directly or through the constructors.
 */
using System.Collections.Generic;

namespace WordGroup
{
    public class CRule
    {
        public int ID;// ID
        public List<string> GroupA;// 分词A
        public List<string> GroupB;// 分词B
        public List<string> GroupC;// 分词C
        public int Seq;// 序号
        public string Tag1;// 标记1
        public string Tag2;// 标记2

        /// <summary>
        /// Starts with empty lists and empty tags so no field is null.
        /// </summary>
        public CRule()
        {
            ID = 0;
            GroupA = new List<string>();
            GroupB = new List<string>();
            GroupC = new List<string>();
            Seq = 0;
            Tag1 = "";
            Tag2 = "";
        }

        /// <summary>
        /// Stores the given lists themselves, so later changes by the caller show in the rule.
        /// </summary>
        public CRule(int ID, List<string> GroupA, List<string> GroupB, List<string> GroupC, int Seq, string Tag1, string Tag2)
        {
            this.ID = ID;
            this.GroupA = GroupA;
            this.GroupB = GroupB;
            this.GroupC = GroupC;
            this.Seq = Seq;
            this.Tag1 = Tag1;
            this.Tag2 = Tag2;
        }
    }
}
