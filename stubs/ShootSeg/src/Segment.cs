// Stand-in for ShootSeg (猎兔分词) Segment: the members 019_MongoDBWebService calls. ShootSeg is a
// dictionary segmenter, so this hands on to jieba.NET's dictionary-only cut (no HMM for unknown words)
// and joins the words with Separator.
using System;
using System.Collections.Generic;
using JiebaNet.Segmenter;

namespace ShootSeg
{
    public class Segment
    {
        private JiebaSegmenter _segmenter;

        /// <summary>Text put between two words in SegmentText's result.</summary>
        public string Separator { get; set; } = " ";

        /// <summary>Loads the word dictionaries.</summary>
        public void InitWordDics()
        {
            _segmenter = new JiebaSegmenter();
        }

        public string SegmentText(string text)
        {
            if (_segmenter == null)
                throw new InvalidOperationException("ShootSeg.Segment.InitWordDics() must be called before SegmentText.");
            if (string.IsNullOrEmpty(text))
                return "";
            IEnumerable<string> words;
            lock (_segmenter)
            {
                words = new List<string>(_segmenter.Cut(text, false, false));
            }
            return string.Join(Separator, words);
        }
    }
}
