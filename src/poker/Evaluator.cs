/*
 * Scores a seven-card poker hand by packing the hole cards and five board cards into one 64-bit
 * mask, with one bit per card ordinal, and passing that mask to HandEval.hand7Eval; getRankName
 * maps the resulting score back to its category name through HandEval.getClass.
 */
using System;
using branonor.poker;
using branonor.poker.brecher;


namespace branonor.poker
{
	public class Evaluator
	{
		private Evaluator ()
		{
		}

		public static int eval (Hole h, Card[] board)
		{
			// Any board size other than five is rejected before encoding.
			if (board.Length != 5)
				throw new Exception ("Board does not have 5 cards");

			long hl = encode (h) | encode (board);

			return HandEval.hand7Eval (hl);
		}

		private static long encode (Card card)
		{
			return 1L << card.ordinal (); 
		}

		private static long encode (Card[] cs)
		{
			long r = 0L;
			for (int i = 0; i < cs.Length; i++)
				r |= encode (cs [i]);
			return r;
		}

		private static long encode (Hole h)
		{
			return encode (h.Cards);
		}

		private static long encode (int[] cs)
		{
			long r = 0L;
			for (int i = 0; i < cs.Length; i++)
				r |= 1L << (cs [i] & 0x3F);
			return r;
		}

		private static long encode7 (int[] cs)
		{
			long r = 0;

			r |= 1L << (cs [0] & 0x3F);
			r |= 1L << (cs [1] & 0x3F);
			r |= 1L << (cs [2] & 0x3F);
			r |= 1L << (cs [3] & 0x3F);
			r |= 1L << (cs [4] & 0x3F);
			r |= 1L << (cs [5] & 0x3F);
			r |= 1L << (cs [6] & 0x3F);

			return r;
		}

		private static HandEval.HandCategory getClass (int h)
		{
			return HandEval.getClass (h);
		}

		public static string getRankName (int h)
		{
			return getClass (h).ToString ();
		}
	}
}
