using branonor.pokerpick;
using System;
using System.IO;

namespace branonor.pokerpick.examples
{
    /// <summary>
    /// Stands in for the game's screen, which is not part of this repository: it hands
    /// PokerPickGame the text of payouts.csv, plays one round and prints the result and the
    /// table's look-ups for the same cards and zones.
    /// </summary>
    public static class PlayRound
    {
        public static void Main(string[] args)
        {
            if (args.Length < 3)
            {
                Console.WriteLine("Usage: PlayRound <zones 4-9> <one card or two> <bet> [payouts.csv]");
                return;
            }
            int zones = int.Parse(args[0]);
            string cards = args[1];
            string path = args.Length > 3 ? args[3] : Path.Combine(AppContext.BaseDirectory, "pokerpick", "payouts.csv");
            PokerPickGame game = new PokerPickGame(File.ReadAllText(path));

            GameResult result = game.PlayGame(zones, cards, int.Parse(args[2]));
            if (result.ErrorMessage != null)
            {
                Console.WriteLine(result.ErrorMessage);
            }
            else
            {
                Console.WriteLine("Board: " + result.CommunityCards);
                for (int i = 0; i < result.OperetorsCards.Length; i++)
                {
                    Console.WriteLine("Opponent " + (i + 1) + ": " + result.OperetorsCards[i] + result.OperetorsResult[i]);
                }
                Console.WriteLine("Win: " + result.IsWin);
                Console.WriteLine("Payout: " + result.Payout);
            }
            Console.WriteLine("Probability: " + game.GetProbability(cards, zones));
            Console.WriteLine("Table payout: " + game.GetPayout(cards, zones));
        }
    }
}
