/*
 * Runs MainClass.Main with command-line arguments and checks the console text: the eval comparison
 * and its argument count, the plain start prompt, and the layout of the simul table.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using branonor.pokerpick;
using Xunit;

// Tests swap the console and the game writes to it, so none run in parallel.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PokerPick.Tests
{
    public class MainClassTests
    {
        internal static string Run(params string[] args)
        {
            var output = new StringWriter();
            var stdout = Console.Out;
            var stdin = Console.In;
            Console.SetOut(output);
            // With an empty input stream, any console read finds end of input at once instead of
            // waiting for a key.
            Console.SetIn(new StringReader(string.Empty));
            try
            {
                MainClass.Main(args);
            }
            finally
            {
                // Restored in finally, so a Main that throws does not leave later tests writing
                // into this buffer.
                Console.SetOut(stdout);
                Console.SetIn(stdin);
            }
            return output.ToString();
        }

        [Fact]
        public void EvalComparesTwoHandsOnABoard()
        {
            // Each hand's value is printed as a binary string starting with 1, as GetBinaryString
            // gives it with no leading zeros; the sign shows which hand scored higher.
            Assert.Matches(@"^AhAd > KcKs  4d5h7s9cJd \(1[01]* > 1[01]*\)\)\s*$", Run("eval", "AhAd", "KcKs", "4d5h7s9cJd"));
            Assert.Matches(@"^7c < 8c8d  4d5h6s9cJd \(1[01]* < 1[01]*\)\)\s*$", Run("eval", "7c", "8c8d", "4d5h6s9cJd"));
            Assert.Equal("Wrong number of arguments", Run("eval", "AhKd", "2c3c").Trim());
        }

        [Fact]
        public void PlainStartAsksForAKey()
        {
            Assert.Equal(Environment.NewLine + "Press a key to exit." + Environment.NewLine, Run());
        }

        [Fact]
        public void SimulPrintsTheRoundsAndTheTable()
        {
            var lines = Run("simul").Split('\n').Select(l => l.Trim()).Where(l => l.Length > 0).ToArray();
            Assert.EndsWith(" rounds", lines[1]);
            Assert.Equal("key,prob4,payout4,prob5,payout5,prob6,payout6,prob7,payout7,prob8,payout8,prob9,payout9", lines[2]);
            var rows = lines.Skip(3).Select(l => l.Split(',')).ToArray();
            // 182 rows are the 13 single ranks, then the 169 preflop hands in the order run builds
            // its keys, so rows 13 to 15 are AA, AKs and AKo.
            Assert.Equal(182, rows.Length);
            Assert.Equal(new[] { "A", "K" }, rows.Take(2).Select(r => r[0]));
            Assert.Equal(new[] { "AA", "AKs", "AKo" }, rows.Skip(13).Take(3).Select(r => r[0]));
            Assert.Equal(182, rows.Select(r => r[0]).Distinct().Count());
            foreach (var row in rows)
            {
                Assert.Equal(13, row.Length);
                // Each row has 13 fields: the key, then a prob and payout pair for each zone count
                // 4 to 9, so the odd fields are probabilities.
                for (var i = 1; i < 13; i += 2)
                {
                    var prob = double.Parse(row[i], CultureInfo.InvariantCulture);
                    Assert.InRange(prob, 0, 1);
                }
            }
        }
    }
}
