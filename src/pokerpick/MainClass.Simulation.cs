using branonor.poker;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;

namespace branonor.pokerpick
{
	/// <summary>
	/// The simul command: estimates how often each key of the payout table wins a round against 4
	/// to 9 opponents, and prints the table in the layout PokerPickGame reads.
	/// </summary>
	public partial class MainClass
	{
		private const int MIN_ZONES = 4;
		private const int MAX_ZONES = 9;

		private Thread thread;

		public virtual void Start()
		{
			thread = new Thread(run);
			thread.Start();
		}

		public virtual void Join()
		{
			thread.Join();
		}

		private void run()
		{
			// One card or hole stands for each key: the 13 ranks, then the 169 preflop hands.
			var keys = new List<string>();
			var cards = new List<Card>();
			var holes = new List<Hole>();
			for (var hi = Rank.values().Count - 1; hi >= 0; hi--)
			{
				keys.Add(Rank.values()[hi].toString());
				cards.Add(Card.get(Rank.values()[hi], Suit.Clubs));
			}
			for (var hi = Rank.values().Count - 1; hi >= 0; hi--)
			{
				for (var lo = hi; lo >= 0; lo--)
				{
					var high = Card.get(Rank.values()[hi], Suit.Clubs);
					if (lo != hi)
					{
						holes.Add(Hole.get(high, Card.get(Rank.values()[lo], Suit.Clubs)));
					}
					holes.Add(Hole.get(high, Card.get(Rank.values()[lo], Suit.Diamonds)));
				}
			}
			foreach (var hole in holes)
			{
				keys.Add(hole.toPreflopString());
			}

			var wins = new long[keys.Count, MAX_ZONES + 1];
			var best = new int[MAX_ZONES + 1];
			long rounds = 0;
			do
			{
				// Dealt as PokerPickGame.PlayGame deals a round: the board, then the opponents.
				var deck = new Deck(PokerPickGame.NewDeckSeed());
				var board = new CardSet();
				for (var i = 0; i < 5; i++)
				{
					board.plus(deck.dealCard());
				}
				var max = 0;
				for (var j = 0; j < MAX_ZONES; j++)
				{
					max = Math.Max(max, PokerPickHandEval.eval(deck.dealHole(), board));
					best[j + 1] = max;
				}
				for (var k = 0; k < keys.Count; k++)
				{
					var value = k < cards.Count ? PokerPickHandEval.eval(cards[k], board) : PokerPickHandEval.eval(holes[k - cards.Count], board);
					for (var z = MIN_ZONES; z <= MAX_ZONES; z++)
					{
						// A tie with the best opponent wins.
						if (value >= best[z])
						{
							wins[k, z]++;
						}
					}
				}
				rounds++;
			}
			while (threadRunning);

			Console.WriteLine(rounds + " rounds");
			var header = "key";
			for (var z = MIN_ZONES; z <= MAX_ZONES; z++)
			{
				header += ",prob" + z + ",payout" + z;
			}
			Console.WriteLine(header);
			for (var k = 0; k < keys.Count; k++)
			{
				var line = keys[k];
				for (var z = MIN_ZONES; z <= MAX_ZONES; z++)
				{
					var prob = (double)wins[k, z] / rounds;
					var payout = wins[k, z] == 0 ? 0 : 1 / prob;
					line += "," + prob.ToString(CultureInfo.InvariantCulture) + "," + payout.ToString(CultureInfo.InvariantCulture);
				}
				Console.WriteLine(line);
			}
		}
	}
}
