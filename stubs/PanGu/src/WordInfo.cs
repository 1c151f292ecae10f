// Stand-in for PanGu's WordInfo: one segmented word with its part of speech.
namespace PanGu
{
    public class WordInfo
    {
        public string Word;
        public POS Pos = POS.POS_UNK;
    }
}
