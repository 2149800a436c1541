/*
 * Checks hand scores: PokerPickHandEval for a hole or a single card on a board, the HandEval high
 * and low evaluators on card bitmasks, and Evaluator's category names.
 */
using System;
using branonor.poker;
using branonor.poker.brecher;
using branonor.pokerpick;
using Xunit;

namespace PokerPick.Tests
{
    public class ScoringTests
    {
        /// <summary>
        /// Sets one bit per card at its ordinal, the layout the HandEval methods take.
        /// </summary>
        private static long Bits(string cards)
        {
            long bits = 0;
            foreach (var card in CardSet.parse(cards).toCards())
            {
                bits |= 1L << card.ordinal();
            }
            return bits;
        }

        [Fact]
        public void HighHandsCountTheDeuceAndTheWheelIsTheLowestStraight()
        {
            var board = CardSet.parse("4d5h7s9cJd");
            Assert.True(PokerPickHandEval.eval(Hole.parse("AhKd"), board) > PokerPickHandEval.eval(Hole.parse("2c3c"), board));
            board = CardSet.parse("3d4h5c9dKs");
            // As2c makes the wheel A-2-3-4-5 with this board and 6h2d makes 2 to 6, so the wheel
            // must score lower.
            Assert.True(PokerPickHandEval.eval(Hole.parse("As2c"), board) < PokerPickHandEval.eval(Hole.parse("6h2d"), board));
            // The same ranks in other suits, with no flush, score equal.
            Assert.Equal(HandEval.hand5Eval(Bits("AsKsQdJd9c")), HandEval.hand5Eval(Bits("AhKhQcJc9d")));
            Assert.True(HandEval.hand5Eval(Bits("2c2d3h4s5c")) > HandEval.hand5Eval(Bits("AcKdQhJs9c")));
        }

        [Fact]
        public void LowHandsTurnTheAceToTheBottom()
        {
            // These low evaluators put the ace at the bottom bit, so A-2-3-4-5 fills the five
            // lowest bits, 31; 8-7-6-5-4 is that mask shifted up three, 248.
            Assert.Equal(31, HandEval.handRazzEval(Bits("Ac2d3h4s5c")));
            Assert.Equal(0x4CC, HandEval.handRazzEval(Bits("Qh4s3s4h8cJs7d")));
            Assert.Equal(31, HandEval.hand5Ato5LoEval(Bits("Ac2d3h4s5c")));
            Assert.Equal(31, HandEval.hand8LowEval(Bits("Ac2d3h4s5c")));
            Assert.Equal(248, HandEval.hand8LowEval(Bits("8c7d6h5s4c")));
            // A nine among the five cards leaves no eight-or-better low.
            Assert.Equal(HandEval.NO_8_LOW, HandEval.hand8LowEval(Bits("9c7d6h5s4c")));
            Assert.Equal(31, HandEval.Omaha8LowEval(HandEval.ranksMaskLo(Bits("Ac2d")), HandEval.ranksMaskLo(Bits("3h4h5hKcQc"))));
            Assert.Equal(HandEval.NO_8_LOW, HandEval.Omaha8LowEval(HandEval.ranksMaskLo(Bits("Ac2d")), HandEval.ranksMaskLo(Bits("9hThJhKcQc"))));
            // ranksMask keeps the deuce at bit 0, unlike ranksMaskLo, so 2 to 6 gives 0x1F.
            Assert.Equal(0x1F, HandEval.ranksMask(Bits("2c3d4h5s6c")));
        }

        [Fact]
        public void CardsOnAFlushBoardScoreTheirOwnHand()
        {
            var board = CardSet.parse("AsKs9s5s2c");
            Assert.Equal(HandEval.HandCategory.PAIR, HandEval.getClass(PokerPickHandEval.eval(Card.parse("2c"), board)));
            // With four spades on the board, one more spade makes a flush, while a card of another
            // suit scores only a pair.
            Assert.Equal(HandEval.HandCategory.FLUSH, HandEval.getClass(PokerPickHandEval.eval(Card.parse("Qs"), board)));
            Assert.Equal(HandEval.HandCategory.FLUSH, HandEval.getClass(PokerPickHandEval.eval(Hole.parse("AhKh"), CardSet.parse("Ah2h3h9sTc"))));
        }

        [Fact]
        public void EvaluatorNamesTheCategory()
        {
            var board = CardSet.parse("QhJhTh2c2d").toCards();
            Assert.Equal("STRAIGHT_FLUSH", Evaluator.getRankName(Evaluator.eval(Hole.parse("AhKh"), board)));
            // Three queens with the board's pair of deuces make a full house.
            Assert.Equal("FULL_HOUSE", Evaluator.getRankName(Evaluator.eval(Hole.parse("QcQd"), board)));
            Assert.Equal("NO_PAIR", Evaluator.getRankName(Evaluator.eval(Hole.parse("KhJh"), CardSet.parse("9c7d5s3c2d").toCards())));
            // A board of four cards throws plain Exception.
            Assert.Throws<Exception>(() => Evaluator.eval(Hole.parse("AhKh"), CardSet.parse("QhJhTh2c").toCards()));
        }
    }
}
