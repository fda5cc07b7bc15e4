/*
 * Checks that GetSegment splits a Chinese sentence into its words in order and returns nothing for
 * empty text.
 */
using PanguL;
using Xunit;

namespace Tests
{
    public class GetSegmentTests
    {
        [Fact]
        public void SplitsTextIntoWordsInOrder()
        {
            var segment = new GetSegment().init();
            Assert.Equal(new[] { "我", "来到", "北京", "清华大学" }, segment.Fire("我来到北京清华大学"));
            Assert.Empty(segment.Fire(""));
        }
    }
}
