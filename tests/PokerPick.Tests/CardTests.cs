/*
 * Checks that cards, holes and boards parse and print, that equal cards and holes come back as one
 * shared instance, and that Fill writes one value to every element.
 */
using System;
using branonor.poker;
using branonor.pokerpick.Util;
using Xunit;

namespace PokerPick.Tests
{
    public class CardTests
    {
        [Fact]
        public void CardsHolesAndBoardsParseAndPrint()
        {
            var card = Card.parse("As");
            Assert.Same(Card.get(Rank.Ace, Suit.Spades), card);
            // The ace of spades has the top ordinal: spades' suit index 3 times 13, plus the ace's
            // rank index 12, gives 51.
            Assert.Equal(51, card.ordinal());
            Assert.Equal("As", card.ToString());
            Assert.True(Card.isCard("Td"));
            Assert.False(Card.isCard("Xd"));

            // Preflop names put the higher rank first whatever the input order, then s for one
            // suit or o for two; a pair has no letter.
            Assert.Equal("AKs", Hole.parse("KhAh").toPreflopString());
            Assert.Equal("AKo", Hole.parse("AcKd").toPreflopString());
            Assert.Equal("77", Hole.parse("7c7s").toPreflopString());
            Assert.Same(Hole.parse("AhKh"), Hole.parse("KhAh"));
            Assert.True(Hole.isHole("AhKh"));
            Assert.False(Hole.isHole("AhK"));

            var board = CardSet.parse("AsKd9c5h2c");
            Assert.Equal(5, board.noCards());
            Assert.Equal("AsKd9c5h2c", board.toString());
            Assert.True(board.intersects(Hole.parse("2c3c")));
            Assert.False(board.intersects(Hole.parse("3c4c")));

            Assert.Same(Rank.Ten, Rank.parse("t"));
            Assert.Same(Suit.Hearts, Suit.valueOf("Hearts"));
            // Assert.Throws needs the exact type, so bad rank or suit symbols must throw plain
            // Exception, while a lowercase name given to valueOf throws ArgumentException.
            Assert.Throws<Exception>(() => Card.parse("1s"));
            Assert.Throws<Exception>(() => Card.parse("Ax"));
            Assert.Throws<ArgumentException>(() => Rank.valueOf("ace"));
        }

        [Fact]
        public void FillSetsEveryElement()
        {
            var array = new int[4];
            array.Fill(7);
            Assert.Equal(new[] { 7, 7, 7, 7 }, array);
        }
    }
}
