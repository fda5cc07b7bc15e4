/*
 * Splits text into a list of word strings with the PanGu segmenter; call init before Fire.
 */
using System.Collections.Generic;
using PanGu;

namespace PanguL
{
    public class GetSegment
    {
        public GetSegment init()
        {
            PanGu.Segment.Init();
            // Returns this so construction and initialization can be chained.
            return this;
        }
        public List<string> Fire(string Original)
        {

            var tokens=new Segment().DoSegment(Original);
            List<string> words = new List<string>();
            foreach(var word in tokens)
            {
                // Each token is stored as its ToString text.
                words.Add(word.ToString());
            }
            return words;
        }
    }
}
