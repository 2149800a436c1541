/*
 * Expands a hand-range text into the holes it covers, leaving out every hole that the dead-card
 * set's intersects check reports, and keeps the text as the group's name. parse first fixes lower
 * and upper bounds for the first and second rank, either from a dash range or from the first two
 * characters with an optional plus, then runs one of four enumerations: pairs, suited, offsuit, or
 * every suit combination when neither s nor o follows. The private is-helpers read only fixed
 * character positions of the text.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace branonor.poker
{
	public class HoleGroup
	{
		private List<Hole> holes;
		private string name;

		private HoleGroup(List<Hole> holes, string name)
		{
			this.holes = holes;
			this.name = name;
		}

		public override string ToString()
		{
			return name;
		}

		public virtual List<Hole> toHoles()
		{
			return holes;
		}

		public static HoleGroup parse(string handText, CardSet deadCards)
		{
			var validHoles = new List<Hole>();
			if (isRandom(handText))
			{
				foreach (var hole in Hole.values())
				{
					if (!deadCards.intersects(hole))
					{
						validHoles.Add(hole);
					}
				}
			}
			else
			{
				var plusFound = handText.Contains("+");
				var dashFound = handText.Contains("-");

				var fromRank = new Rank[2];
				var toRank = new Rank[2];
				if (dashFound)
				{
					// Each side of the dash must be two or three characters, and only its first
					// two are read as ranks.
					var values = StringHelperClass.Split(handText, "-", true);
					if (values.Length != 2 || values[0].Length < 2 || values[1].Length < 2 || values[0].Length > 3 || values[1].Length > 3)
					{
						throw new System.ArgumentException("unable to parse group: " + handText);
					}
					fromRank[0] = Rank.parse(char.ToString(values[0][0]));
					fromRank[1] = Rank.parse(char.ToString(values[0][1]));
					toRank[0] = Rank.parse(char.ToString(values[1][0]));
					toRank[1] = Rank.parse(char.ToString(values[1][1]));

					// Both ranks must rise by the same step: "54s-76s" passes with a step of two
					// on each side. With an ace on both sides only the second rank rises, as in
					// "A2s-A5s".
					if (fromRank[0].ordinal() > toRank[0].ordinal() || fromRank[1].ordinal() > toRank[1].ordinal() || (fromRank[0] != Rank.Ace && (toRank[0].ordinal() - fromRank[0].ordinal()) != (toRank[1].ordinal() - fromRank[1].ordinal())))
					{
						throw new System.ArgumentException("unable to parse group: " + handText);
					}
				}
				else
				{
					if (handText.Length < 2)
					{
						throw new System.ArgumentException("unable to parse group: " + handText);
					}
					fromRank[0] = Rank.parse(char.ToString(handText[0]));
					fromRank[1] = Rank.parse(char.ToString(handText[1]));
					// Without a dash, a plus lets the first rank run up to Ace and otherwise keeps
					// it fixed; the second rank's upper bound is always King.
					toRank[0] = (plusFound ? Rank.Ace : fromRank[0]);
					toRank[1] = Rank.King;
				}

				// isPair tests the whole text, so a dash range such as 22-55 is a pair range
				// running the first rank from 2 to 5; each rank yields every unordered pair of
				// distinct suits.
				if (isPair(handText))
				{
					foreach (var rank in Rank.values().Where(r => r.ordinal() >= fromRank[0].ordinal() && r.ordinal() <= toRank[0].ordinal()))
					{
						foreach (var suit1 in Suit.values())
						{
							foreach (var suit2 in Suit.values().Skip(suit1.ordinal() + 1))
							{
								var card1 = Card.get(rank, suit1);
								var card2 = Card.get(rank, suit2);
								var hole = Hole.get(card1, card2);
								if (!deadCards.intersects(hole))
								{
									validHoles.Add(hole);
								}
							}
						}
					}
				}
				else if (isSuited(handText))
				{
					// With plus or dash and an ace first rank, the first rank stays put and only
					// the second walks, so A2s+ runs A2s up to AKs; otherwise both ranks climb
					// together.
					var increment = 1;
					if (plusFound || dashFound)
					{
						if (fromRank[0] == Rank.Ace)
						{
							increment = 0;
						}
					}
					// The loop ends when either rank passes its bound: KTs alone gives one hole
					// per suit and stops when the first rank moves past King, KTs+ also gives AJs
					// before passing Ace, and 54s-76s gives 54s, 65s and 76s.
					for (int one = fromRank[0].ordinal(), two = fromRank[1].ordinal(); one <= toRank[0].ordinal() && two <= toRank[1].ordinal(); two++)
					{
						foreach (var suit in Suit.values())
						{
							var card1 = Card.get(Rank.values()[one], suit);
							var card2 = Card.get(Rank.values()[two], suit);
							var hole = Hole.get(card1, card2);
							if (!deadCards.intersects(hole))
							{
								validHoles.Add(hole);
							}
						}
						one += increment;
					}
				}
				else if (isOffSuit(handText))
				{
					var increment = 1;
					if (plusFound || dashFound)
					{
						if (fromRank[0] == Rank.Ace)
						{
							increment = 0;
						}
					}
					for (int one = fromRank[0].ordinal(), two = fromRank[1].ordinal(); one <= toRank[0].ordinal() && two <= toRank[1].ordinal(); two++)
					{
						foreach (var suit1 in Suit.values())
						{
							foreach (var suit2 in Suit.values())
							{
								// Only ordered pairs of different suits are kept; since the ranks
								// differ, each ordered pair is a distinct hole.
								if (suit1 == suit2)
								{
									continue;
								}
								var card1 = Card.get(Rank.values()[one], suit1);
								var card2 = Card.get(Rank.values()[two], suit2);
								var hole = Hole.get(card1, card2);
								if (!deadCards.intersects(hole))
								{
									validHoles.Add(hole);
								}
							}
						}
						one += increment;
					}
				}
				else
				{
					var increment = 1;
					if (plusFound || dashFound)
					{
						if (fromRank[0] == Rank.Ace)
						{
							increment = 0;
						}
					}
					// Neither s nor o: every suit combination is taken, suited and offsuit alike.
					for (int one = fromRank[0].ordinal(), two = fromRank[1].ordinal(); one <= toRank[0].ordinal() && two <= toRank[1].ordinal(); two++)
					{
						foreach (var suit1 in Suit.values())
						{
							foreach (var suit2 in Suit.values())
							{
								var card1 = Card.get(Rank.values()[one], suit1);
								var card2 = Card.get(Rank.values()[two], suit2);
								var hole = Hole.get(card1, card2);
								if (!deadCards.intersects(hole))
								{
									validHoles.Add(hole);
								}
							}
						}
						one += increment;
					}
				}
			}

			// The name is the input text unchanged, even when dead cards leave the list empty.
			return new HoleGroup(validHoles, handText);
		}

		private static bool isPair(string handText)
		{
			return handText.Length >= 2 && (handText[0] == handText[1]);
		}

		private static bool isSuited(string handText)
		{
			return handText.Length >= 3 && (handText[2] == 's');
		}

		private static bool isOffSuit(string handText)
		{
			return handText.Length >= 3 && (handText[2] == 'o');
		}

		private static bool isRandom(String handText)
		{
			return handText.Equals("XX");
		}
	}

}
