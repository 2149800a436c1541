using branonor.poker;
using branonor.poker.brecher;
using System;
using System.Collections.Generic;
using System.Linq;

namespace branonor.pokerpick
{
    public class PokerPickHandEval
    {
        public PokerPickHandEval()
        {
        }

        /// <summary>
        /// Evaluates the value of a hand
        /// HORRIBLY INEFFICIENT BUT WORKING
        /// </summary>
        /// <param name="card">The card held by the player </param>
        /// <param name="board"> The board</param>
        /// <returns>The hand value </returns>
        public static int eval(Card card, CardSet board)
        {
            if (board.noCards() != 5)
            {
                throw new System.Exception("Board does not have 5 cards");
            }

            int handValue = 0;
            long boardBits = Encode(board.toCards());

            if (board.contains(card))
            {
                // This assumes Encode puts 13 bits per suit: clubs at bits 0-12, diamonds at
                // 13-25, hearts at 26-38, spades from 39.
                int clubRanks = (int)boardBits & 8191;
                int diamondRanks = (int)(boardBits >> 13) & 8191;
                int heartRanks = (int)(boardBits >> 26) & 8191;
                int spadeRanks = (int)(boardBits >> 39);

                // With four or more board cards of one suit, the substitute must avoid that suit.
                // Otherwise the copied card could make a flush that the chosen card would not.
                if ((HandEval.numberOfRanks(clubRanks) >= 4) || (HandEval.numberOfRanks(diamondRanks) >= 4) || (HandEval.numberOfRanks(heartRanks) >= 4) || (HandEval.numberOfRanks(spadeRanks) >= 4))
                {
                    Card newCard = null;
                    Suit flushSuit;
                    int flushSuitRanks;
                    if (HandEval.numberOfRanks(clubRanks) >= 4)
                    {
                        flushSuit = Suit.Clubs;
                        flushSuitRanks = clubRanks;
                    }
                    else if (HandEval.numberOfRanks(diamondRanks) >= 4)
                    {
                        flushSuit = Suit.Diamonds;
                        flushSuitRanks = diamondRanks;
                    }
                    else if (HandEval.numberOfRanks(heartRanks) >= 4)
                    {
                        flushSuit = Suit.Hearts;
                        flushSuitRanks = heartRanks;
                    }
                    else
                    {
                        flushSuit = Suit.Spades;
                        flushSuitRanks = spadeRanks;
                    }
                    newCard = PokerPickHandEval.findCardSameRankNotOnBoard(card, board, card, flushSuit);
                    if (newCard == null)
                    {
                        // No free suit is left for this rank, so the hand is scored as five of a
                        // kind.
                        handValue = HandEval.fiveOfAKindEval();
                    }
                    else
                    {
                        handValue = HandEval.hand6Eval(Encode(newCard) | boardBits);
                    }

                    // If the substitute scored below a flush, but the suit count plus the chosen
                    // card still reaches five, the flush is scored separately.
                    if (HandEval.getClass(handValue) < HandEval.HandCategory.FLUSH)
                    {
                        if ((HandEval.numberOfRanks(flushSuitRanks) + (card.suit == flushSuit ? 1 : 0)) >= 5)
                        {
                            handValue = PokerPickHandEval.evalFlush(card, board, flushSuit);
                        }
                    }
                }
                else
                {
                    Card newCard = findCardSameRankNotOnBoard(card, board, card, card.suit);
                    if (newCard == null)
                    {
                        handValue = HandEval.fiveOfAKindEval();
                    }
                    else
                    {
                        handValue = HandEval.hand6Eval(Encode(newCard) | boardBits);
                    }
                }
            }
            else
            {
                // The card is not on the board, so plain six-card scoring applies.
                handValue = HandEval.hand6Eval(Encode(card) | boardBits);
            }

            return (handValue);
        }

        /// <summary>
        /// Takes the player cards and evaluates his hand in the context of the board
        /// HORRIBLY INEFFICIENT
        /// </summary>
        /// <param name="hole"> The player holecards </param>
        /// <param name="board"> The board</param>
        /// <returns>The value of the hand</returns>

        public static int eval(Hole hole, CardSet board)
        {
            if (board.noCards() != 5)
            {
                throw new System.Exception("Board does not have 5 cards");
            }

            int handValue = 0;

            long boardBits = Encode(board.toCards());

            // With no overlap, the hole and board bits are disjoint and are scored directly.
            if (board.intersects(hole))
            {
                Card c1 = hole.Card1;
                Card c2 = hole.Card2;

                int clubRanks = (int)boardBits & 8191;
                int diamondRanks = (int)(boardBits >> 13) & 8191;
                int heartRanks = (int)(boardBits >> 26) & 8191;
                int spadeRanks = (int)(boardBits >> 39);

                //4,3
                if ((HandEval.numberOfRanks(clubRanks) >= 3) || (HandEval.numberOfRanks(diamondRanks) >= 3) || (HandEval.numberOfRanks(heartRanks) >= 3) || (HandEval.numberOfRanks(spadeRanks) >= 3))
                {
                    /*
                    * There are at least three cards of one suit on the board. This situation needs special logic because we may be forced to
                    * rank our hole cards not by their own rankings but by the rankings of the other two board cards.
                    */
                    bool fiveOfAKind = false;
                    Card newCard1 = null;
                    Card newCard2 = null;
                    Suit flushSuit;
                    int flushSuitRanks;

                    if (HandEval.numberOfRanks(clubRanks) >= 3)
                    {
                        flushSuit = Suit.Clubs;
                        flushSuitRanks = clubRanks;
                    }
                    else if (HandEval.numberOfRanks(diamondRanks) >= 3)
                    {
                        flushSuit = Suit.Diamonds;
                        flushSuitRanks = diamondRanks;
                    }
                    else if (HandEval.numberOfRanks(heartRanks) >= 3)
                    {
                        flushSuit = Suit.Hearts;
                        flushSuitRanks = heartRanks;
                    }
                    else
                    {
                        flushSuit = Suit.Spades;
                        flushSuitRanks = spadeRanks;
                    }

                    // Each substitute must avoid the board, the other hole card and the
                    // flush suit. That keeps the two cards distinct and stops a made-up
                    // flush.
                    if (board.contains(c1))
                    {
                        newCard1 = findCardSameRankNotOnBoard(c1, board, c2, flushSuit);
                        if (newCard1 == null)
                        {
                            fiveOfAKind = true;
                        }
                    }
                    else
                    {
                        newCard1 = c1;
                    }

                    if (!fiveOfAKind && board.contains(c2))
                    {
                        // newCard1 is passed as the dead card so both substitutes cannot land on
                        // the same card.
                        newCard2 = findCardSameRankNotOnBoard(c2, board, newCard1, flushSuit);
                        if (newCard2 == null)
                        {
                            fiveOfAKind = true;
                        }
                    }
                    else
                    {
                        newCard2 = c2;
                    }

                    if (fiveOfAKind)
                    {
                        // rare case: board is 3+/5+ and we have 2/3. We have 5 of a kind
                        handValue = HandEval.fiveOfAKindEval();
                    }
                    else
                    {
                        // Two equal cards would OR to one bit, and a seven-card score would then
                        // be taken from six cards.
                        if (newCard1 == newCard2)
                        {
                            throw new System.Exception("newCard1==newCard2");
                        }
                        handValue = HandEval.hand7Eval(Encode(newCard1) | Encode(newCard2) | boardBits);
                    }

                    // A substitute kept off the suit may have dropped a flush that the hole cards
                    // and the board's suit still make, so the flush is scored separately.
                    if (HandEval.getClass(handValue) < HandEval.HandCategory.FLUSH)
                    {
                        if ((HandEval.numberOfRanks(flushSuitRanks) + hole.Cards.Count(c => c.suit == flushSuit)) >= 5)
                        {
                            handValue = PokerPickHandEval.evalFlush(hole, board, flushSuit);
                        }
                    }
                }
                else
                {
                    //Not enough suits of a group- Most common situation
                    bool fiveOfAKind = false;
                    if (board.contains(c1))
                    {
                        // Here the substitute only has to avoid the card's own suit, the board and
                        // the other hole card.
                        Card newCard1 = findCardSameRankNotOnBoard(c1, board, c2, c1.suit);
                        if (newCard1 == null)
                        {
                            fiveOfAKind = true;
                        }
                        else
                        {
                            c1 = newCard1;
                        }
                    }

                    if (!fiveOfAKind && board.contains(c2))
                    {
                        // c1 may already be swapped at this point, so the check is against the
                        // card actually used.
                        Card newCard2 = findCardSameRankNotOnBoard(c2, board, c1, c2.suit);
                        if (newCard2 == null)
                        {
                            fiveOfAKind = true;
                        }
                        else
                        {
                            c2 = newCard2;
                        }
                    }

                    if (fiveOfAKind)
                    {
                        /*
                        * Can be 5xxxx (meaning noFiveOfAKind is true)
                        * or this rare case: 33344 (board) 3 3 (hole)
                        */
                        handValue = HandEval.fiveOfAKindEval();
                    }
                    else
                    {
                        if (c1 == c2)
                        {
                            throw new System.Exception("c1==c2");
                        }

                        handValue = HandEval.hand7Eval(Encode(c1) | Encode(c2) | boardBits);
                    }
                }
            }
            else
            {
                handValue = HandEval.hand7Eval(Encode(hole) | boardBits);
            }
            return (handValue);
        }

        /// <summary>
        /// Evaluates a flush
        /// </summary>
        /// <param name="card">The player's card </param>
        /// <param name="board">The 5 cards on the board</param>
        /// <param name="flushSuit">Suit of the flush</param>
        /// <returns>The flush value </returns>
        private static int evalFlush(Card card, CardSet board, Suit flushSuit)
        {
            int retValue = 0;
            IList<Rank> sameRanksList = new List<Rank>();
            foreach (Card c in board.toCards())
            {
                if (c.suit == flushSuit)
                {
                    sameRanksList.Add(c.rank);
                }
            }

            if (card.suit == flushSuit)
            {
                sameRanksList.Add(card.rank);
            }

            // Fewer than five cards in the suit is not a flush. The method returns 0 after
            // logging.
            if (sameRanksList.Count < 5)
            {
                Console.WriteLine("Error flush needs >= 5 cards of same suit");
                return 0;
            }

            bool duplicatesFound = false;
            int i = 0;
            for (i = 0; i < 5; i++)
            {
                if (i > 0 && sameRanksList[i] == sameRanksList[i - 1])
                {
                    duplicatesFound = true;
                    break;
                }
                retValue |= (1 << sameRanksList[i].ordinal());
            }

            if (duplicatesFound)
            {
                int iRank = sameRanksList[i].ordinal();
                while (iRank >= 0)
                {
                    retValue |= (1 << iRank);
                    iRank--;
                }
            }
            return HandEval.flushWithRanksEval(retValue);
        }

        /// <summary>
        /// Evaluates a flush
        /// </summary>
        /// <param name="hole">The player's cards </param>
        /// <param name="board">The 5 cards on the board</param>
        /// <param name="flushSuit">Suit of the flush</param>
        /// <returns>The flush value </returns>
        private static int evalFlush(Hole hole, CardSet board, Suit flushSuit)
        {
            int retValue = 0;
            IList<Rank> sameRanksList = new List<Rank>();
            foreach (Card c in board.toCards())
            {
                if (c.suit == flushSuit)
                {
                    sameRanksList.Add(c.rank);
                }
            }
            foreach (Card c in hole.Cards)
            {
                if (c.suit == flushSuit)
                {
                    sameRanksList.Add(c.rank);
                }
            }
            if (sameRanksList.Count < 5)
            {
                Console.WriteLine("Error flush needs >= 5 cards of same suit");
                return 0;
            }
            bool duplicatesFound = false;
            int i = 0;
            for (i = 0; i < 5; i++)
            {
                if (i > 0 && (sameRanksList[i] == sameRanksList[i - 1]))
                {
                    duplicatesFound = true;
                    break;
                }
                retValue |= (1 << sameRanksList[i].ordinal());
            }
            if (duplicatesFound)
            {
                int iRank = sameRanksList[i].ordinal();
                while (iRank >= 0)
                {
                    retValue |= (1 << iRank);
                    iRank--;
                }
            }
            return HandEval.flushWithRanksEval(retValue);
        }


        /// <summary>
        /// Given a card return a card with same rank and a suit different from the existing ones
        /// </summary>
        /// <param name="c">The given card </param>
        /// <param name="board">The board</param>
        /// <param name="deadCard">The dead card</param>
        /// <param name="deadSuit">The suits that we do not want to have</param>
        /// <returns> The returned card </returns>
        private static Card findCardSameRankNotOnBoard(Card c, CardSet board, Card deadCard, Suit deadSuit)
        {
            foreach (Suit s in Suit.values())
            {
                if ((c.suit == s) || (s == deadSuit))
                {
                    continue;
                }
                Card ret = Card.get(c.rank, s);
                if (!(board.contains(ret) || ret == deadCard))
                {
                    return ret;
                }
            }
            return null;
        }


        /// <summary>
        /// One bit per card at its ordinal. The suit masks above rely on that bit layout.
        /// </summary>
        private static long Encode(Card card)
        {
            return 1L << card.ordinal();
        }

        private static long Encode(Card[] cs)
        {
            long retValue = 0;
            for (int i = 0; i < cs.Length; i++)
            {
                retValue |= Encode(cs[i]);
            }
            return (retValue);
        }

        private static long Encode(Hole h)
        {
            return (Encode(h.Cards));
        }
    }
}
