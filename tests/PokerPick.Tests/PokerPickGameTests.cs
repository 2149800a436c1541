/*
 * Plays rounds and reads look-ups against the payouts.csv copied beside the test binaries,
 * checking them against values read straight from that file.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using branonor.pokerpick;
using Xunit;

namespace PokerPick.Tests
{
    public class PokerPickGameTests
    {
        private static readonly string Payouts = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "pokerpick", "payouts.csv"));

        /// <summary>
        /// Finds the row whose first field is the key and parses one field in the invariant
        /// culture; for z zones, field 2(z-4)+1 holds the probability and the next field the
        /// payout, so field 12 is payout9.
        /// </summary>
        private static float Column(string key, int column)
        {
            var row = Payouts.Split('\n').Select(l => l.Split(',')).First(r => r[0] == key);
            return (float)double.Parse(row[column], CultureInfo.InvariantCulture);
        }

        [Theory]
        [InlineData(4, "As")]
        [InlineData(9, "KhAh")]
        public void PlayGamePlaysARoundOnTheShippedTable(int zones, string cards)
        {
            var game = new PokerPickGame(Payouts);
            var wins = 0;
            // Rounds are dealt at random: play until both a win and a loss have been seen.
            for (var round = 1; round <= 500 && (wins == 0 || wins == round - 1); round++)
            {
                var result = game.PlayGame(zones, cards, 10);
                Assert.Null(result.ErrorMessage);
                // Five board cards at two characters each make 10; each opponent string is a hole
                // of 4 characters.
                Assert.Equal(10, result.CommunityCards.Length);
                Assert.Equal(zones, result.OperetorsCards.Length);
                Assert.All(result.OperetorsCards, c => Assert.Equal(4, c.Length));
                // A win pays the bet times the table payout for these cards and zones; a loss is
                // expected to give -1, compared to 3 decimal places.
                Assert.Equal(result.IsWin ? 10 * game.GetPayout(cards, zones) : -1, result.Payout, 3);
                Assert.Equal(!result.IsWin, result.OperetorsResult.Contains(" win"));
                wins += result.IsWin ? 1 : 0;
            }
            // Only a win is required, so 500 straight wins still pass.
            Assert.NotEqual(0, wins);
        }

        [Fact]
        public void PlayGameReportsAMissingTableAndBadCards()
        {
            // A table holding only its header line reports a missing table, while a card that
            // cannot be read gives the generic message.
            Assert.Equal("Bad or missing payouts.csv", new PokerPickGame(Payouts.Split('\n')[0] + "\n").PlayGame(6, "AhKh", 10).ErrorMessage);
            Assert.Equal("Something went wrong!", new PokerPickGame(Payouts).PlayGame(6, "AhXh", 10).ErrorMessage);
        }

        [Fact]
        public void LookUpsReadTheKeysZoneColumns()
        {
            var game = new PokerPickGame(Payouts);
            Assert.Equal(Column("AKs", 1), game.GetProbability("KhAh", 4));
            Assert.Equal(Column("AKs", 2), game.GetPayout("KhAh", 4));
            Assert.Equal(Column("A", 12), game.GetPayout("As", 9));
            // Three zones fall outside the 4 to 9 columns, and an unreadable card matches no key;
            // both look up as 0.
            Assert.Equal(0, game.GetPayout("As", 3));
            Assert.Equal(0, game.GetProbability("Xs", 4));
            var culture = CultureInfo.CurrentCulture;
            // German writes decimals with a comma, so this checks that a game built under that
            // culture still reads the table's figures the same.
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                Assert.Equal(Column("AKs", 2), new PokerPickGame(Payouts).GetPayout("KhAh", 4));
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
        }
    }
}
