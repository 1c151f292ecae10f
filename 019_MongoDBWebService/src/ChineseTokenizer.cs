/*
 * Splits space-separated search text into keyword segments with the PanGu segmenter, the ShootSeg
 * segmenter, or both, and returns them as Segmention arrays. All callers share one instance, which
 * holds the lazily built ShootSeg engine and the excluded-word list, so both are created on first
 * use and reused afterwards. Each Segment overload splits its input on spaces and sends each piece
 * longer than one character to keywordSegByPangu, keywordSegByShoot or both. It then drops
 * one-character byte-range symbols with IsSymbol and filters what is left by word-type name. Both
 * segmenter helpers consult isExcludeWord and drop single-character words unless singleword is
 * set, and the array overload repeats the single-string work for each element.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.Specialized;
using MongoDBWebService.entity;
using PanGu;

namespace MongoDBWebService
{
    class ChineseTokenizer 
    {
        /// <summary>
        /// The constructor is private, so callers reach the class only through GetInstance, and
        /// every field below is shared by all of them.
        /// </summary>
        private ChineseTokenizer() { }
        /// <summary>
        /// Created eagerly when the type is initialized, so GetInstance never returns null.
        /// </summary>
        private static ChineseTokenizer instance = new ChineseTokenizer();
        public static ChineseTokenizer GetInstance()
        {
            return instance;
        }

        /// <summary>
        /// Stays null until the first keywordSegByShoot call builds it and loads its dictionaries.
        /// Because the instance is shared, the dictionaries are loaded once and reused by every
        /// later call.
        /// </summary>
        private ShootSeg.Segment _shootSeg;

        /// <summary>
        /// Stop-word list. It is empty until isExcludeWord first runs, which fills it with three
        /// single-character words.
        /// </summary>
        private StringCollection _excludeWord = new StringCollection();
        /** 对关键字进行分词
         * @param keywordSource 分词文本
         * @param mode 分词算法模式 1:合并所有的分词算法
         *                        2:只启用盘古分词
         *                        3:只启用txt-1.0
         * @param singleword 是否切分单字
         * @param wordtype 词类型 null or "" [返回全部]
         *                          "cur" [名词]
         *                          "ver" [动词]
         *                          "adj" [形容词]
         *                          "adv" [副词]
         *                          "pro" [代词]
         *                          "num" [数词]
         *                          "loc" [区域词]
         *                          "pre" [介词]
         *                          "con" [连词]
         *                          "aux" [助词]
         *                          "int" [感叹词]
         *                          multi "cur|adj|con" by 符号"|"
        */

        public Segmention[] Segment(string keywordSource, int mode, bool singleword,string[] wordtype)
        {
            // ret gathers segments in the order they are found; in mode 1, each piece's PanGu
            // segments come before its ShootSeg ones. retFilter keeps the segments that pass the
            // word-type filter at the end.
            List<Segmention> ret = new List<Segmention>();
            List<Segmention> retFilter = new List<Segmention>();
            // Splitting on the single space character means consecutive spaces yield empty
            // strings, which the loops skip. Other whitespace such as tabs stays inside a piece,
            // and a null keywordSource throws here.
            string[] keywords = keywordSource.Split(' ');
            string keyword;
            // Mode 1 merges both segmenters and mode 2 uses PanGu alone. Any other value, not only
            // 3, falls to the ShootSeg-only branch.
            if (mode == 1)
            {
                foreach (string key in keywords)
                {
                    keyword = key;
                    if (string.IsNullOrEmpty(keyword))
                        continue;
                    // Only pieces of two or more characters go to the segmenters; a one-character
                    // piece is kept as it is in the else branch.
                    if (keyword.Length > 1)
                    {
                        List<Segmention> lstPangu = keywordSegByPangu(keyword,singleword,wordtype);
                        List<Segmention> lstShoot = keywordSegByShoot(keyword,singleword);
                        foreach (Segmention segmen in lstPangu)
                        {
                            Segmention segmention = segmen;
                            // IsSymbol removes one-character results whose code is between 1 and
                            // 254, such as a comma or a Latin letter. CJK characters pass.
                            if (!IsSymbol(segmention.keyword))
                            {
                                ret.Add(segmention);
                            }
                        }
                        // A ShootSeg result is added only when no segment already in ret has the
                        // same keyword text, so PanGu's word type wins on overlap. The scan covers
                        // everything collected from earlier pieces as well. Example: if both PanGu
                        // and ShootSeg yield the same two-character word, only the PanGu entry
                        // with its part of speech remains.
                        foreach (Segmention s in lstShoot)
                        {
                            Segmention segmention = s;
                            bool found = false;
                            foreach (Segmention segmen in ret)
                            {
                                if (segmen.keyword == segmention.keyword)
                                {
                                    found = true;
                                    break;
                                }
                            }
                            if (!found && !IsSymbol(segmention.keyword))
                            {
                                ret.Add(segmention);
                            }
                        }
                    }
                    else
                    {
                        // A one-character piece bypasses both segmenters, IsSymbol, the exclusion
                        // list and the singleword flag. A lone comma, or an excluded word given on
                        // its own, is therefore kept and typed POS_UNK.
                        Segmention Segmention = new Segmention();
                        Segmention.keyword = keyword;
                        Segmention.wordtype = WORD_TYPE.POS_UNK;
                        // Contains relies on Segmention's own equality, not on keyword text as in
                        // the ShootSeg merge above.
                        if (!ret.Contains(Segmention))
                        {
                            ret.Add(Segmention);
                        }
                    }
                }
            }
            else if (mode == 2)
            {
                // Same per-piece handling as mode 1 without the ShootSeg pass. PanGu results are
                // appended without any duplicate check across pieces.
                foreach (string key in keywords)
                {
                    keyword = key;
                    if (string.IsNullOrEmpty(keyword))
                        continue;
                    if (keyword.Length > 1)
                    {
                        List<Segmention> lstPangu = keywordSegByPangu(keyword,singleword,wordtype);
                        foreach (Segmention segmen in lstPangu)
                        {
                            Segmention segmention = segmen;
                            if (!IsSymbol(segmention.keyword))
                            {
                                ret.Add(segmention);
                            }
                        }
                    }
                    else
                    {
                        Segmention Segmention = new Segmention();
                        Segmention.keyword = keyword;
                        Segmention.wordtype = WORD_TYPE.POS_UNK;
                        if (!ret.Contains(Segmention))
                        {
                            ret.Add(Segmention);
                        }
                    }
                }
            }
            else
            {
                // ShootSeg-only branch. Every segment produced here carries POS_UNK, which decides
                // how the word-type filter below treats it.
                foreach (string key in keywords)
                {
                    keyword = key;
                    if (string.IsNullOrEmpty(keyword))
                        continue;
                    if (keyword.Length > 1)
                    {
                        List<Segmention> lstShoot = keywordSegByShoot(keyword,singleword);
                        foreach (Segmention s in lstShoot)
                        {
                            Segmention segmention = s;
                            if (!IsSymbol(segmention.keyword))
                            {
                                ret.Add(segmention);
                            }
                        }
                    }
                    else
                    {
                        Segmention Segmention = new Segmention();
                        Segmention.keyword = keyword;
                        Segmention.wordtype = WORD_TYPE.POS_UNK;
                        if (!ret.Contains(Segmention))
                        {
                            ret.Add(Segmention);
                        }
                    }
                }
            }
            // With a non-null wordtype, a segment survives only if the array holds the exact text
            // of its WORD_TYPE member name, e.g. "POS_D_N". ShootSeg segments survive only when
            // "POS_UNK" is listed, and an empty array removes everything. A null wordtype keeps
            // all segments.
            foreach (Segmention s in ret)
            {
                if (null!=wordtype)
                {
                    if (wordtype.Contains(s.wordtype.ToString()))
                    {
                        retFilter.Add(s);
                    }
                }
                else
                {
                    retFilter.Add(s);
                }
            }
            // Returns null rather than an empty array when nothing survives, so callers must check
            // for null. Example: input "  " splits into empty pieces only, so ret stays empty and
            // the result is null.
            Segmention[] segmentions =null;
            if (retFilter.Count>0)
            {
                segmentions = new Segmention[retFilter.Count];
                retFilter.CopyTo(segmentions, 0);
            }
            return segmentions;
        }

        /// <summary>
        /// Runs the single-string pipeline on each element independently and appends one entry per
        /// element, null where nothing survived, so result index i matches keywordSource[i].
        /// Duplicate checks do not reach across elements, and a null element throws at Split.
        /// </summary>
        public List<Segmention[]> Segment(string[] keywordSource, int mode, bool singleword, string[] wordtype)
        {
            List<Segmention[]> lstResult = new List<Segmention[]>(); ;
            foreach (string key in keywordSource)
            {
                string[] keywords = key.Split(' ');
                List<Segmention> ret = new List<Segmention>();
                List<Segmention> retFilter = new List<Segmention>();
                 string keyword;                
                if (mode == 1)
                {
                    foreach (string skey in keywords)
                    {
                        keyword = skey;
                        if (string.IsNullOrEmpty(keyword))
                            continue;
                        if (keyword.Length > 1)
                        {
                            List<Segmention> lstPangu = keywordSegByPangu(keyword,singleword,wordtype);
                            List<Segmention> lstShoot = keywordSegByShoot(keyword,singleword);
                            foreach (Segmention segmen in lstPangu)
                            {
                                Segmention segmention = segmen;
                                if (!IsSymbol(segmention.keyword))
                                {
                                    ret.Add(segmention);
                                }
                            }
                            // Same keyword-text merge as the single-string overload, but scoped to
                            // this element's ret only.
                            foreach (Segmention s in lstShoot)
                            {
                                Segmention segmention = s;
                                bool found = false;
                                foreach (Segmention segmen in ret)
                                {
                                    if (segmen.keyword == segmention.keyword)
                                    {
                                        found = true;
                                        break;
                                    }
                                }
                                if (!found && !IsSymbol(segmention.keyword))
                                {
                                    ret.Add(segmention);
                                }
                            }
                        }
                        else
                        {
                            Segmention Segmention = new Segmention();
                            Segmention.keyword = keyword;
                            Segmention.wordtype = WORD_TYPE.POS_UNK;
                            if (!ret.Contains(Segmention))
                            {
                                ret.Add(Segmention);
                            }
                        }
                    }
                }
                else if (mode == 2)
                {
                    foreach (string skey in keywords)
                    {
                        keyword = skey;
                        if (string.IsNullOrEmpty(keyword))
                            continue;
                        if (keyword.Length > 1)
                        {
                            List<Segmention> lstPangu = keywordSegByPangu(keyword,singleword, wordtype);
                            foreach (Segmention segmen in lstPangu)
                            {
                                Segmention segmention = segmen;
                                if (!IsSymbol(segmention.keyword))
                                {
                                    ret.Add(segmention);
                                }
                            }
                        }
                        else
                        {
                            Segmention Segmention = new Segmention();
                            Segmention.keyword = keyword;
                            Segmention.wordtype = WORD_TYPE.POS_UNK;
                            if (!ret.Contains(Segmention))
                            {
                                ret.Add(Segmention);
                            }
                        }
                    }
                }
                else
                {
                    foreach (string skey in keywords)
                    {
                        keyword = skey;
                        if (string.IsNullOrEmpty(keyword))
                            continue;
                        if (keyword.Length > 1)
                        {
                            List<Segmention> lstShoot = keywordSegByShoot(keyword,singleword);
                            foreach (Segmention s in lstShoot)
                            {
                                Segmention segmention = s;
                                if (!IsSymbol(segmention.keyword))
                                {
                                    ret.Add(segmention);
                                }
                            }
                        }
                        else
                        {
                            Segmention Segmention = new Segmention();
                            Segmention.keyword = keyword;
                            Segmention.wordtype = WORD_TYPE.POS_UNK;
                            if (!ret.Contains(Segmention))
                            {
                                ret.Add(Segmention);
                            }
                        }
                    }
                }
                // Same name-matching word-type filter as the single-string overload, applied to
                // this element alone.
                foreach (Segmention s in ret)
                {
                    if (null != wordtype)
                    {
                        if (wordtype.Contains(s.wordtype.ToString()))
                        {
                            retFilter.Add(s);
                        }
                    }
                    else
                    {
                        retFilter.Add(s);
                    }
                }
                Segmention[] segmentions =null;
                if (retFilter.Count>0)
                {
                    segmentions = new Segmention[retFilter.Count];
                    retFilter.CopyTo(segmentions, 0);
                }
                // Added even when null, which keeps positions aligned with the input array.
                lstResult.Add(segmentions);
            }
            return lstResult;
        }
        
        /** 使用盘古分词，对一个关键字进行分词
         * @param keywordSource 分词文本
         * @param singleword 是否切分单字
         * @param wordtype 词类型 null or "" [返回全部]
         *                          "cur" [名词]
         *                          "ver" [动词]
         *                          "adj" [形容词]
         *                          "adv" [副词]
         *                          "pro" [代词]
         *                          "num" [数词]
         *                          "loc" [区域词]
         *                          "pre" [介词]
         *                          "con" [连词]
         *                          "aux" [助词]
         *                          "int" [感叹词]
         *                          multi "cur|adj|con" by 符号"|"
         */
        private List<Segmention> keywordSegByPangu(string keywordSource, bool singleword,string[] wordtype)
        {
            // A new PanGu Segment object is built on every call; only the ShootSeg engine is
            // cached.
            Segment panguSegment = new Segment();
            ICollection<WordInfo> words = panguSegment.DoSegment(keywordSource);
            List<Segmention> ret = new List<Segmention>();
            List<Segmention> retFilter = new List<Segmention>();
            Segmention segmention;
            foreach (WordInfo word in words)
            {
                segmention = new Segmention();
                // Null entries from DoSegment are skipped, and the Segmention created for them is
                // dropped.
                if(null!=word)
                {
                    // The length test runs before exclusion, so with singleword false the three
                    // one-character stop words are already gone. The exclusion check matters here
                    // only when singleword is true.
                    if (!singleword && word.Word.Length < 2)
                        continue;//过滤单字
                    // Exclusion compares the trimmed word, while the stored keyword keeps PanGu's
                    // text unchanged.
                    if (isExcludeWord(word.Word.Trim()))
                        continue;
                    segmention.keyword = word.Word;
                    // Each listed PanGu POS value maps to the same-named WORD_TYPE member. A value
                    // equal to none of them becomes POS_UNK, as does POS_UNK itself.
                    if (word.Pos == POS.POS_A_M)
                        segmention.wordtype = WORD_TYPE.POS_A_M;
                    else if (word.Pos == POS.POS_A_NR)
                        segmention.wordtype = WORD_TYPE.POS_A_NR;
                    else if (word.Pos == POS.POS_A_NS)
                        segmention.wordtype = WORD_TYPE.POS_A_NS;
                    else if (word.Pos == POS.POS_A_NT)
                        segmention.wordtype = WORD_TYPE.POS_A_NT;
                    else if (word.Pos == POS.POS_A_NX)
                        segmention.wordtype = WORD_TYPE.POS_A_NX;
                    else if (word.Pos == POS.POS_A_NZ)
                        segmention.wordtype = WORD_TYPE.POS_A_NZ;
                    else if (word.Pos == POS.POS_A_Q)
                        segmention.wordtype = WORD_TYPE.POS_A_Q;
                    else if (word.Pos == POS.POS_D_A)
                        segmention.wordtype = WORD_TYPE.POS_D_A;
                    else if (word.Pos == POS.POS_D_B)
                        segmention.wordtype = WORD_TYPE.POS_D_B;
                    else if (word.Pos == POS.POS_D_C)
                        segmention.wordtype = WORD_TYPE.POS_D_C;
                    else if (word.Pos == POS.POS_D_D)
                        segmention.wordtype = WORD_TYPE.POS_D_D;
                    else if (word.Pos == POS.POS_D_E)
                        segmention.wordtype = WORD_TYPE.POS_D_E;
                    else if (word.Pos == POS.POS_D_F)
                        segmention.wordtype = WORD_TYPE.POS_D_F;
                    else if (word.Pos == POS.POS_D_H)
                        segmention.wordtype = WORD_TYPE.POS_D_H;
                    else if (word.Pos == POS.POS_D_I)
                        segmention.wordtype = WORD_TYPE.POS_D_I;
                    else if (word.Pos == POS.POS_D_K)
                        segmention.wordtype = WORD_TYPE.POS_D_K;
                    else if (word.Pos == POS.POS_D_L)
                        segmention.wordtype = WORD_TYPE.POS_D_L;
                    else if (word.Pos == POS.POS_D_MQ)
                        segmention.wordtype = WORD_TYPE.POS_D_MQ;
                    else if (word.Pos == POS.POS_D_N)
                        segmention.wordtype = WORD_TYPE.POS_D_N;
                    else if (word.Pos == POS.POS_D_O)
                        segmention.wordtype = WORD_TYPE.POS_D_O;
                    else if (word.Pos == POS.POS_D_P)
                        segmention.wordtype = WORD_TYPE.POS_D_P;
                    else if (word.Pos == POS.POS_D_R)
                        segmention.wordtype = WORD_TYPE.POS_D_R;
                    else if (word.Pos == POS.POS_D_S)
                        segmention.wordtype = WORD_TYPE.POS_D_S;
                    else if (word.Pos == POS.POS_D_T)
                        segmention.wordtype = WORD_TYPE.POS_D_T;
                    else if (word.Pos == POS.POS_D_U)
                        segmention.wordtype = WORD_TYPE.POS_D_U;
                    else if (word.Pos == POS.POS_D_V)
                        segmention.wordtype = WORD_TYPE.POS_D_V;
                    else if (word.Pos == POS.POS_D_W)
                        segmention.wordtype = WORD_TYPE.POS_D_W;
                    else if (word.Pos == POS.POS_D_X)
                        segmention.wordtype = WORD_TYPE.POS_D_X;
                    else if (word.Pos == POS.POS_D_Y)
                        segmention.wordtype = WORD_TYPE.POS_D_Y;
                    else if (word.Pos == POS.POS_D_Z)
                        segmention.wordtype = WORD_TYPE.POS_D_Z;
                    else if (word.Pos == POS.POS_UNK)
                        segmention.wordtype = WORD_TYPE.POS_UNK;
                    else
                        segmention.wordtype = WORD_TYPE.POS_UNK;
                    // Contains uses Segmention equality. The loop below then removes repeats by
                    // keyword text anyway.
                    if (!ret.Contains(segmention))
                    {
                        ret.Add(segmention);
                    }
                }
            }
            // Deduplicates by keyword text, keeping the first occurrence and its type. Example: if
            // PanGu returns the same word twice with different POS values, only the first-seen
            // type is returned.
            foreach (Segmention s in ret)
            {
                bool found = false;
                foreach (Segmention r in retFilter)
                {
                    if (r.keyword == s.keyword)
                    {
                        found = true;
                        break;
                    }
                }
                if (!found)
                {
                    retFilter.Add(s);
                }
            }
            return retFilter;
        }
        /** 使用猎兔的ShootSeg分词库，对一个关键字进行分词
         * @param keywordSource
         * @param singleword 是否切分单字
        */
        private List<Segmention> keywordSegByShoot(String keywordSource,bool singleword)
        {
            List<Segmention> ret = new List<Segmention>();
            // Built and initialized only on the first call. Separator is set before any
            // SegmentText call so that the split on '/' below matches the output.
            if (null==_shootSeg)
            {
                _shootSeg = new ShootSeg.Segment();
                _shootSeg.InitWordDics();
                _shootSeg.Separator = "/";
            }
            String result = _shootSeg.SegmentText(keywordSource);
            // An empty result from ShootSeg yields an empty list.
            if (result.ToString().Length > 0)
            {
                String Result = result.ToString();
                // Any empty piece, such as one after a trailing separator, is rejected by
                // isExcludeWord because it treats null or empty as excluded.
                string[] keywords = Result.Split('/');
                foreach (string key in keywords)
                {
                    if (isExcludeWord(key))
                        continue;
                    Segmention segmention = new Segmention();
                    segmention.keyword = key.Trim();
                    segmention.wordtype = WORD_TYPE.POS_UNK;
                    // The single-character check comes after Contains, so it only filters entries
                    // that would otherwise be added. With singleword false, a one-character piece
                    // is dropped.
                    if (!ret.Contains(segmention))
                    {
                        if (!singleword && segmention.keyword.Length < 2)
                            continue;//过滤单字
                        ret.Add(segmention);
                    }
                }
            }
            return ret;
        }
        /// <summary>
        /// 过滤指定词汇
        /// </summary>
        /// <param name="word"></param>
        /// <returns></returns>
        private bool isExcludeWord(string word)
        {
            // Null or empty counts as excluded, which is how both segmenters discard blank tokens.
            if (string.IsNullOrEmpty(word))
                return true;
            // The list is filled on the first call and not changed afterwards, so later calls only
            // look words up.
            if (_excludeWord.Count == 0)
            {
                _excludeWord.Add("的");
                _excludeWord.Add("男");
                _excludeWord.Add("女");
            }
            // StringCollection.Contains is a linear, ordinal, case-sensitive comparison against
            // the stored words.
            return _excludeWord.Contains(word);                        
        }
        /**
         * 检查是否符号
        */
        private bool IsSymbol(string word)
        {
            bool result = false;
            //进行对比判断 
            char[] ch = word.ToCharArray();
            // Only single-character strings can be symbols. Examples: "," (code 44) and "a" are
            // symbols, while "中", "ab", the empty string and a character with code 0 or 255 are
            // not.
            if (ch.Length == 1 && ch[0] > '\x0000' && ch[0] < '\x00ff')
            {
                result = true;//单字节表示的字符         
            }
            return result;
        }
        /**
         * 检查是否是数字
         */
        private bool IsNumeric(string value)
        {
            // Sign, digits, one optional dot and digits are each optional. So "-3.5", "7." and
            // ".5" match but "1.2.3" and "3e5" do not, and the empty string also matches.
            return System.Text.RegularExpressions.Regex.IsMatch(value, @"^[+-]?\d*[.]?\d*$");
        }
        /**
         * 检查是否是整数
         * @param value
         * @return
         */
        private bool IsInt(string value)
        {
            // Optional sign followed only by digits: "+42" matches, "4.2" does not.
            return System.Text.RegularExpressions.Regex.IsMatch(value, @"^[+-]?\d*$");
        }
        /**
          * 检查是否是无符号数字
          * @param value
          * @return
          */
        private bool IsUnsign(string value)
        {
            // Like IsNumeric without the sign: "3.14" matches, "-3" does not.
            return System.Text.RegularExpressions.Regex.IsMatch(value, @"^\d*[.]?\d*$");
        }
    }
}
