// Stand-in for PanGu (盘古分词) Segment: the members 019_MongoDBWebService calls, handing the
// segmentation and part-of-speech tagging on to jieba.NET's PosSegmenter.
using System;
using System.Collections.Generic;
using JiebaNet.Segmenter.PosSeg;

namespace PanGu
{
    public class Segment
    {
        private static PosSegmenter _segmenter;
        private static readonly object _sync = new object();

        /// <summary>Loads the dictionaries once per process; call before DoSegment.</summary>
        public static void Init()
        {
            lock (_sync)
            {
                if (_segmenter == null)
                {
                    PosSegmenter seg = new PosSegmenter();
                    seg.Cut("初始化");
                    _segmenter = seg;
                }
            }
        }

        public Segment() { }

        public ICollection<WordInfo> DoSegment(string text)
        {
            PosSegmenter seg = _segmenter;
            if (seg == null)
                throw new InvalidOperationException("PanGu.Segment.Init() must be called before DoSegment.");
            List<WordInfo> ret = new List<WordInfo>();
            if (string.IsNullOrEmpty(text))
                return ret;
            lock (_sync)
            {
                // Each result sets only Word and Pos. PanGu's WordInfo also carries a word's
                // Position in the text, which these results lack.
                foreach (Pair p in seg.Cut(text))
                    ret.Add(new WordInfo { Word = p.Word, Pos = ToPos(p.Flag) });
            }
            return ret;
        }

        /// <summary>Maps jieba's ICTCLAS-style tags to PanGu's POS names.</summary>
        internal static POS ToPos(string flag)
        {
            if (string.IsNullOrEmpty(flag)) return POS.POS_UNK;
            if (flag.StartsWith("nr")) return POS.POS_A_NR;
            if (flag.StartsWith("ns")) return POS.POS_A_NS;
            switch (flag)
            {
                case "nt": return POS.POS_A_NT;
                case "nz": return POS.POS_A_NZ;
                case "nx":
                case "eng": return POS.POS_A_NX;
                case "m": return POS.POS_A_M;
                case "mq": return POS.POS_D_MQ;
                case "q": return POS.POS_A_Q;
            }
            switch (flag[0])
            {
                case 'a': return POS.POS_D_A;
                case 'b': return POS.POS_D_B;
                case 'c': return POS.POS_D_C;
                case 'd': return POS.POS_D_D;
                case 'e': return POS.POS_D_E;
                case 'f': return POS.POS_D_F;
                case 'h': return POS.POS_D_H;
                case 'i': return POS.POS_D_I;
                case 'k': return POS.POS_D_K;
                case 'l': return POS.POS_D_L;
                case 'n': return POS.POS_D_N;
                case 'o': return POS.POS_D_O;
                case 'p': return POS.POS_D_P;
                case 'r': return POS.POS_D_R;
                case 's': return POS.POS_D_S;
                case 't': return POS.POS_D_T;
                case 'u': return POS.POS_D_U;
                case 'v': return POS.POS_D_V;
                case 'w': return POS.POS_D_W;
                case 'x': return POS.POS_D_X;
                case 'y': return POS.POS_D_Y;
                case 'z': return POS.POS_D_Z;
                default: return POS.POS_UNK;
            }
        }
    }
}
