/*
 * Runs rounds of a pick game. The player names one card or a two-card hand, and a freshly seeded
 * deck deals five board cards and one hole per opponent; the player wins if no opponent's hand
 * value is higher. Per-hand probability and payout tables are parsed once from CSV text in the
 * constructor, then looked up by the player's cards and the opponent count. PokerPickHandEval
 * scores every hand against the same board, larger values beat smaller ones, and a winning round
 * pays the table payout times the bet.
 */
using branonor.poker;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;

namespace branonor.pokerpick
{
    public class PokerPickGame
    {
        /// <summary>
        /// Maps a key, which is the rank symbol for one card or the preflop string of a hole, to
        /// nine slots indexed by opponent count minus one; only slots 3 to 8 are filled.
        /// </summary>
        private IDictionary<string, double[]> probabilities;
        /// <summary>
        /// Uses the same keys and layout as probabilities; its size is the check every public
        /// method makes before a lookup.
        /// </summary>
        private IDictionary<string, double[]> payouts;
        private string payoutsText = string.Empty;
        private const int NB_OPP_MAX = 9;

        /// <summary>
        /// Parses the table at once; a non-numeric cell throws a FormatException, which
        /// readPayoutsFile does not catch, so construction fails.
        /// </summary>
        public PokerPickGame(string payoutsText)
        {
            this.payoutsText = payoutsText;
            readPayoutsFile(payoutsText);
        }

        /// <summary>
        /// Plays one round: zones is the number of opponents (table column zones - 1), cards is
        /// one card ("As") or two, bet is the bet. Zones past the 9 slots of ranks and oppHole
        /// throw; zones 1-3 have no table values and read 0. Any exception is logged and turned
        /// into an error result.
        /// </summary>
        public GameResult PlayGame(int zones, string cards, int bet)
        {
            try
            {
                // Expects 182 keys (13 times 14); if parsing never set the table, Count throws and
                // the catch below turns that into the generic error result.
                if (payouts.Count != 13 * 14)
                {
                    return new GameResult("Bad or missing payouts.csv");
                }

                int HandValue;
                int rankMax = 0;
                Deck deck = new Deck(NewDeckSeed());
                CardSet board = new CardSet();
                int[] ranks = new int[NB_OPP_MAX];
                Hole[] oppHole = new Hole[NB_OPP_MAX];
                double payoutz = 0.0;

                //******************PLAY  THE  GAME*******************//

                //deal the board
                for (int i = 0; i < 5; i++)
                {
                    board.plus(deck.dealCard());
                }

                // These prompts are only printed; the zone count, cards and bet all come from the
                // parameters.
                Console.WriteLine("Enter number of zones [4-9]:");

                Console.WriteLine("Enter a single card or two cards:");
                string cardStr = cards.Trim();
                // Exactly two characters, such as "As", means one card; every other length goes to
                // Hole.parse.
                if (cardStr.Length == 2)
                {
                    //a single card
                    Card playerCard = Card.parse(cardStr);
                    HandValue = PokerPickHandEval.eval(playerCard, board);
                    // One card is looked up by its rank symbol alone, so "As" and "Ah" read the
                    // same row "A".
                    payoutz = payouts[playerCard.rank.toString()][zones - 1];
                }
                else
                {
                    //two cards
                    Hole playerHole = Hole.parse(cardStr);
                    HandValue = PokerPickHandEval.eval(playerHole, board);
                    payoutz = payouts[playerHole.toPreflopString()][zones - 1];
                }

                Console.WriteLine("Enter your bet:");

                //deal the players their cards and evaluate
                for (int j = 0; j < zones; j++)
                {
                    oppHole[j] = deck.dealHole();
                    ranks[j] = PokerPickHandEval.eval(oppHole[j], board);
                    // rankMax starts at 0 and moves only on a strictly greater value, so among
                    // equal best opponents the first one is kept.
                    if (j > 0)
                    {
                        if (ranks[j] > ranks[rankMax])
                            rankMax = j;
                    }
                }

                //***********SHOW AND EVALUATE THE RESULTS*************//

                string boardString = board.toString();
                string[] oppArrayStrings = new string[zones];
                string[] oppResultString = new string[zones];
                for (int k = 0; k < zones; k++)
                {
                    string oppHoleString = oppHole[k].ToString();

                    // An opponent at the best value ties when the player equals it and wins when
                    // it beats the player; for example, a player at 500 against opponents at 500
                    // and 300 gives " tie" and an empty string.
                    string oppresult = ranks[k] == ranks[rankMax] && ranks[k] == HandValue ? " tie" : ranks[k] == ranks[rankMax] && ranks[rankMax] > HandValue ? " win" : string.Empty;
                    oppArrayStrings[k] = oppHoleString;
                    oppResultString[k] = oppresult;
                }

                bool isWin = false;
                // A value of -1 marks a loss; a win overwrites it.
                float totalWin = -1;

                Console.WriteLine(string.Empty);

                // Equalling the best opponent still counts as a win and pays in full, so the "
                // tie" result strings do not reduce the payout.
                if (HandValue >= ranks[rankMax])
                {
                    //Win
                    isWin = true;
                    // For example, a payout of 2.5 and a bet of 10 give 25.
                    totalWin = (float)(payoutz * bet);
                }
                else
                {
                    //Lose
                    isWin = false;
                }

                return new GameResult(null, boardString, oppArrayStrings, oppResultString, isWin, totalWin);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
            }

            // Reached only when an exception was caught above.
            return new GameResult("Something went wrong!");
        }

        /// <summary>
        /// Reads the probability table the same way PlayGame reads payouts; any failure, including
        /// an unknown key or a zone past 9, returns 0.
        /// </summary>
        public float GetProbability(string cards, int zone)
        {
            try
            {
                if (payouts.Count != 13 * 14)
                {
                    return 0;
                }

                string cardStr = cards.Trim();
                double probabilityz;
                if (cardStr.Length == 2)
                {
                    //a single card
                    Card playerCard = Card.parse(cardStr);
                    probabilityz = probabilities[playerCard.rank.toString()][zone - 1];
                }
                else
                {
                    //two cards
                    Hole playerHole = Hole.parse(cardStr);
                    probabilityz = probabilities[playerHole.toPreflopString()][zone - 1];
                }

                return (float)probabilityz;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Returns the multiplier PlayGame would apply for these cards and this zone count, or 0 on
        /// any failure.
        /// </summary>
        public float GetPayout(string cards, int zone)
        {
            try
            {
                if (payouts.Count != 13 * 14)
                {
                    return 0;
                }
                string cardStr = cards.Trim();
                double payoutz;
                if (cardStr.Length == 2)
                {
                    //a single card
                    Card playerCard = Card.parse(cardStr);
                    payoutz = payouts[playerCard.rank.toString()][zone - 1];
                }
                else
                {
                    //two cards
                    Hole playerHole = Hole.parse(cardStr);
                    payoutz = payouts[playerHole.toPreflopString()][zone - 1];
                }
                return (float)payoutz;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Draws 8 bytes from the system cryptographic generator and clears the sign bit, so the
        /// seed lies between 0 and long.MaxValue.
        /// </summary>
        internal static long NewDeckSeed()
        {
            byte[] bytes = new byte[8];
            using RandomNumberGenerator rng = RandomNumberGenerator.Create();
            rng.GetBytes(bytes);
            return BitConverter.ToInt64(bytes, 0) & long.MaxValue;
        }

        /// <summary>
        /// text version of file
        /// </summary>
        /// <param name="filetext"></param>
        /// <returns></returns>
        private bool readPayoutsFile(string filetext)
        {
            IDictionary<string, double[]> probzonez = new Dictionary<string, double[]>();
            IDictionary<string, double[]> payzonez = new Dictionary<string, double[]>();
            string splitBy = ",";

            int lineCount = 0;

            try
            {
                //first delete the header
                string[] lines = StringHelperClass.Split(filetext, "\n", true);
                foreach (string currentLine in lines)
                {
                    // Index 0 is the header row and is skipped.
                    if (lineCount != 0)
                    {
                        //key, probz1, payout1, probz2, payout2,....
                        string[] temp = StringHelperClass.Split(currentLine, splitBy, true);
                        double[] tempPayZoneZ = new double[NB_OPP_MAX];
                        double[] tempProbZoneZ = new double[NB_OPP_MAX];
                        // For i from 4 to 9, the payout comes from column 2(i-3) and the
                        // probability from the column before it, stored at slot i-1. So i = 4
                        // reads columns 1 and 2 into slot 3, and i = 9 reads columns 11 and 12
                        // into slot 8, which means each row needs 13 columns.
                        for (int i = NB_OPP_MAX - 5; i <= NB_OPP_MAX; i++)
                        {
                            tempPayZoneZ[i - 1] = Convert.ToDouble(temp[2 * (i - 3)], CultureInfo.InvariantCulture);
                            tempProbZoneZ[i - 1] = Convert.ToDouble(temp[2 * (i - 3) - 1], CultureInfo.InvariantCulture);
                        }

                        // A repeated key overwrites the earlier row.
                        probzonez[temp[0]] = tempProbZoneZ;
                        payzonez[temp[0]] = tempPayZoneZ;
                    }
                    lineCount++;
                }

                // The fields are replaced only after every line has parsed; an IOException leaves
                // them unchanged.
                probabilities = probzonez;
                payouts = payzonez;
            }
            catch (FileNotFoundException e)
            {
                Console.WriteLine(e.ToString());
                Console.Write(e.StackTrace);
            }
            catch (IOException e)
            {
                Console.WriteLine(e.ToString());
                Console.Write(e.StackTrace);
            }
            // Returns true even when an IOException was caught.
            return true;
        }
    }
}
