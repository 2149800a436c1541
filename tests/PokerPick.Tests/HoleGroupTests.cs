/*
 * Checks that range strings expand to distinct holes, leave out any hole touching the dead cards,
 * and throw on unreadable input.
 */
using System;
using System.Linq;
using branonor.poker;
using Xunit;

namespace PokerPick.Tests
{
    public class HoleGroupTests
    {
        /// <summary>
        /// A pair has 6 holes, or 3 once As is dead; a suited hand has 4, an offsuit hand 12, both
        /// 16. XX is every hole, 52*51/2 = 1326, and two dead cards leave 50*49/2 = 1225.
        /// </summary>
        [Theory]
        [InlineData("AA", "", 6)]
        [InlineData("JJ+", "", 24)]
        [InlineData("22-44", "", 18)]
        [InlineData("AA", "As", 3)]
        [InlineData("AKs", "", 4)]
        [InlineData("AKo", "", 12)]
        [InlineData("AK", "", 16)]
        [InlineData("A2s+", "", 48)]
        [InlineData("54s-76s", "", 12)]
        [InlineData("A2s-A5s", "", 16)]
        [InlineData("XX", "", 1326)]
        [InlineData("XX", "AsKd", 1225)]
        public void RangesExpandToEachHoleOnce(string range, string dead, int count)
        {
            var deadCards = CardSet.parse(dead);
            var holes = HoleGroup.parse(range, deadCards).toHoles();
            Assert.Equal(count, holes.Count);
            Assert.Equal(count, holes.Distinct().Count());
            Assert.DoesNotContain(holes, h => deadCards.intersects(h));
        }

        [Fact]
        public void PairRangesTakeEveryRankFromLowToHigh()
        {
            var names = HoleGroup.parse("JJ+", new CardSet()).toHoles().Select(h => h.toPreflopString()).Distinct();
            Assert.Equal(new[] { "JJ", "QQ", "KK", "AA" }, names);
        }

        [Theory]
        [InlineData("A")]
        [InlineData("76s-54s")]
        public void UnreadableRangesThrow(string range)
        {
            // A lone rank is rejected, and so is a suited run written with its high end first.
            Assert.Throws<ArgumentException>(() => HoleGroup.parse(range, new CardSet()));
        }
    }
}
