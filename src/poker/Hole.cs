/*
 * Builds every two-card combination from Card.values() once, in the static constructor, and hands
 * out those shared instances by ordinal or by card pair. findValues numbers them by walking card
 * index pairs i<j and files each under both [i][j] and [j][i], so a lookup ignores card order.
 */
namespace branonor.poker
{
	public class Hole
	{
		/// <summary>
		/// 1326 is the number of unordered pairs of 52 cards, 52*51/2.
		/// </summary>
		public static readonly int count;

		private readonly Card[] cards = new Card[2];
		private static Hole[] valuesByOrdinal;
		private static Hole[][] valuesByCard;

		public readonly int ordinal;

		private Hole(Card c1, Card c2, int ordinal)
		{
			cards[0] = c1;
			cards[1] = c2;
			this.ordinal = ordinal;
		}

		static Hole()
		{
			count = 1326;
			valuesByOrdinal = new Hole[count];
			valuesByCard = RectangularArrays.ReturnRectangularHoleArray(52, 52);
			findValues();
		}

		/// <summary>
		/// Indexes by each card's ordinal(), which must match its position in Card.values() as used
		/// by findValues; get(a, b) and get(b, a) return the same instance, whose Card1 is
		/// whichever card comes first in Card.values().
		/// </summary>
		public static Hole get(Card c1, Card c2)
		{
			return valuesByCard[c1.ordinal()][c2.ordinal()];
		}

		public static Hole get(int ordinal)
		{
			return valuesByOrdinal[ordinal];
		}

		public static int getIndex(int i, int j)
		{
			return valuesByCard[i][j].ordinal;
		}

		public override string ToString()
		{
			return cards[0].ToString() + cards[1].ToString();
		}

		public virtual Card[] Cards
		{
			get
			{
				return cards;
			}
		}

		public virtual Card Card1
		{
			get
			{
				return cards[0];
			}
		}

		public virtual Card Card2
		{
			get
			{
				return cards[1];
			}
		}

		public virtual bool intersects(Card c)
		{
			return c.ordinal() == cards[0].ordinal() || c.ordinal() == cards[1].ordinal();
		}

		public virtual bool intersects(Hole p)
		{
			return p.Card1.ordinal() == cards[0].ordinal() || p.Card1.ordinal() == cards[1].ordinal() || p.Card2.ordinal() == cards[0].ordinal() || p.Card2.ordinal() == cards[1].ordinal();
		}

		private static void findValues()
		{
			var cards = Card.values();
			var count = 0;
			for (var i = 0; i < 52; i++)
			{
				for (var j = i + 1; j < 52; j++)
				{
					// Example: the first card with the second gets ordinal 0, and the first card
					// with the last gets ordinal 50.
					var hole = new Hole(cards[i], cards[j], count);
					valuesByOrdinal[count] = hole;
					valuesByCard[i][j] = hole;
					valuesByCard[j][i] = hole;
					count++;
				}
			}
		}

		public static Hole[] values()
		{
			return valuesByOrdinal;
		}

		public static Hole parse(string s)
		{
			var cards = new Card[2];
			for (var i = 0; i < 2; i++)
			{
				// Reads two-character card codes at offsets 0 and 2, so anything after the fourth
				// character is ignored here, while isHole requires exactly four.
				cards[i] = Card.parse(s.Substring(2 * i, 2));
			}
			return get(cards[0], cards[1]);
		}

		public static bool isHole(string s)
		{
			return s.Length == 4 && Card.isCard(s.Substring(0, 2)) && Card.isCard(s.Substring(2, 2));
		}

		/// <summary>
		/// Equal ranks print the rank twice; otherwise the higher rank ordinal comes first, then s
		/// for matching suits or o for differing ones.
		/// </summary>
		public virtual string toPreflopString()
		{
			if (cards[0].rank == cards[1].rank)
			{
				return cards[0].rank.ToString() + cards[0].rank.ToString();
			}
			if (cards[0].suit == cards[1].suit)
			{
				if (cards[0].rank.ordinal() > cards[1].rank.ordinal())
				{
					return cards[0].rank.ToString() + cards[1].rank.ToString() + "s";
				}
				return cards[1].rank.ToString() + cards[0].rank.ToString() + "s";
			}
			if (cards[0].rank.ordinal() > cards[1].rank.ordinal())
			{
				return cards[0].rank.ToString() + cards[1].rank.ToString() + "o";
			}
			return cards[1].rank.ToString() + cards[0].rank.ToString() + "o";
		}
	}


}
