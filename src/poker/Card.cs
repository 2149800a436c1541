namespace branonor.poker
{
	/// <summary>
	/// One shared instance per card, 52 in all. The ordinal is suit * 13 + rank, so a hand's bits
	/// fall into four 13-bit suit masks, clubs lowest and the deuce lowest in each.
	/// </summary>
	public class Card
	{
		private static readonly Card[] valuesByOrdinal = new Card[52];

		public readonly Rank rank;
		public readonly Suit suit;
		private readonly int ordinalValue;

		private Card(Rank rank, Suit suit)
		{
			this.rank = rank;
			this.suit = suit;
			ordinalValue = suit.ordinal() * 13 + rank.ordinal();
		}

		static Card()
		{
			foreach (var suit in Suit.values())
			{
				foreach (var rank in Rank.values())
				{
					var card = new Card(rank, suit);
					valuesByOrdinal[card.ordinalValue] = card;
				}
			}
		}

		public int ordinal()
		{
			return ordinalValue;
		}

		/// <summary>
		/// The 52 cards, indexed by ordinal.
		/// </summary>
		public static Card[] values()
		{
			return valuesByOrdinal;
		}

		public static Card get(Rank rank, Suit suit)
		{
			return valuesByOrdinal[suit.ordinal() * 13 + rank.ordinal()];
		}

		/// <summary>
		/// Reads the rank symbol then the suit symbol, as "As". Throws where Rank.parse or
		/// Suit.parse throws.
		/// </summary>
		public static Card parse(string s)
		{
			return get(Rank.parse(s.Substring(0, 1)), Suit.parse(s.Substring(1, 1)));
		}

		public static bool isCard(string s)
		{
			return s.Length == 2 && Rank.isRank(s.Substring(0, 1)) && Suit.isSuit(s.Substring(1, 1));
		}

		public override string ToString()
		{
			return rank.ToString() + suit.ToString();
		}
	}
}
