using System;
using PanguL;

namespace example
{
    class Program
    {
        /// <summary>
        /// Segments the text given on the command line and prints one word a line.
        /// </summary>
        static void Main(string[] args)
        {
            foreach (var word in new GetSegment().init().Fire(string.Join(" ", args)))
            {
                Console.WriteLine(word);
            }
        }
    }
}
