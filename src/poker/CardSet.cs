using System.Collections.Generic;

namespace branonor.poker
{
	/// <summary>
	/// Cards in the order they were added, such as a board.
	/// </summary>
	public class CardSet
	{
		private readonly List<Card> cards = new List<Card>();

		public CardSet()
		{
		}

		public void plus(Card c)
		{
			cards.Add(c);
		}

		public int noCards()
		{
			return cards.Count;
		}

		public Card[] toCards()
		{
			return cards.ToArray();
		}

		public bool contains(Card c)
		{
			return cards.Contains(c);
		}

		public bool intersects(Hole h)
		{
			return contains(h.Card1) || contains(h.Card2);
		}

		/// <summary>
		/// The cards one after another, as "AsKd9c5h2c".
		/// </summary>
		public string toString()
		{
			return string.Concat(cards);
		}

		/// <summary>
		/// Reads cards of two characters one after another.
		/// </summary>
		public static CardSet parse(string s)
		{
			var set = new CardSet();
			for (var i = 0; i < s.Length; i += 2)
			{
				set.plus(Card.parse(s.Substring(i, 2)));
			}
			return set;
		}
	}
}
