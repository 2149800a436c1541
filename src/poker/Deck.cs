using System;

namespace branonor.poker
{
	/// <summary>
	/// The 52 cards, shuffled from a seed and dealt in order.
	/// </summary>
	public class Deck
	{
		private readonly Card[] cards = (Card[])Card.values().Clone();
		private int next;

		public Deck(long seed)
		{
			var random = new Random(seed.GetHashCode());
			for (var i = cards.Length - 1; i > 0; i--)
			{
				var j = random.Next(i + 1);
				var c = cards[i];
				cards[i] = cards[j];
				cards[j] = c;
			}
		}

		public Card dealCard()
		{
			return cards[next++];
		}

		public Hole dealHole()
		{
			return Hole.get(dealCard(), dealCard());
		}
	}
}
