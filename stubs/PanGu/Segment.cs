// Stand-in for the PanGu segmenter, which no registry serves: only the members that
// PanguL.GetSegment calls, with the work handed on to jieba.NET.
using System.Collections.Generic;
using JiebaNet.Segmenter;

namespace PanGu
{
    public class Segment
    {
        private static JiebaSegmenter segmenter;

        public static void Init()
        {
            segmenter = new JiebaSegmenter();
        }

        /// <summary>
        /// Returns the words of text in order.
        /// </summary>
        public List<string> DoSegment(string text)
        {
            return new List<string>(segmenter.Cut(text));
        }
    }
}
