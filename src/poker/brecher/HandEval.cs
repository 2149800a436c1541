/*
 * Scores poker hands packed in a long as one 13-bit rank mask per suit, at bit offsets 0, 13, 26
 * and 39, through lookup tables built once in the static constructor. A high-hand score holds the
 * category from VALUE_SHIFT up, a top rank in bits 20 to 23, a bottom rank in bits 16 to 19 and
 * kicker rank bits below, so two scores compare as integers. The 5, 6 and 7 card evaluators branch
 * on the count of distinct ranks, then use XOR of the suits to find ranks held an odd number of
 * times and AND to find ranks held in several suits. The low evaluators first rotate each suit so
 * the ace sits at bit 0.
 */
namespace branonor.poker.brecher
{
	public class HandEval
	{
		public enum HandCategory
		{
			/// <summary>
			/// TWO_PAIR shares PAIR's value; two-pair scores differ through the top-rank field,
			/// which pair scores leave at zero, so any two pair outranks any pair.
			/// </summary>
			NO_PAIR = 0, PAIR = 1, TWO_PAIR = PAIR, THREE_OF_A_KIND = 2, STRAIGHT = 3, FLUSH = 4, FULL_HOUSE = 5, FOUR_OF_A_KIND = 6, STRAIGHT_FLUSH = 7
		}

		/// <summary>
		/// BOT_SHIFT is 16, TOP_SHIFT 20 and VALUE_SHIFT 24, four bits per rank field, enough for
		/// rank values 2 to 14.
		/// </summary>
		private static int BOT_SHIFT = (1 << 4);
		private static int TOP_SHIFT = (BOT_SHIFT + (1 << 2));
		private static int VALUE_SHIFT = (TOP_SHIFT + (1 << 2));
		private static int PAIR;


		private static int TWO_PAIR;



		private static int THREE_OF_A_KIND;



		private static int STRAIGHT;



		private static int FLUSH;



		private static int FULL_HOUSE;



		private static int FOUR_OF_A_KIND;



		private static int STRAIGHT_FLUSH;


		public static int ARRAY_SIZE;

		/// <summary>
		/// Maps a rank mask to STRAIGHT plus the top rank of the highest straight inside it, or 0
		/// when there is none.
		/// </summary>
		private static int[] straightValue;

		private static int[] nbrOfRanks;

		/// <summary>
		/// Keyed on the highest set bit: TWO_PAIR with its rank value in the top field, that rank
		/// value in the bottom field (hiBotRank), and that bit alone (hiRankMask).
		/// </summary>
		private static int[] hiTopRankTWO_PAIR;

		private static int[] hiBotRank;

		private static int[] hiRankMask;

		/// <summary>
		/// The two, three and five highest set bits of the index, and the lo tables the lowest five
		/// or three; each stays 0 when the index has fewer bits.
		/// </summary>
		private static int[] hi2RanksMask;

		private static int[] hi3RanksMask;

		private static int[] hi5RanksMask;

		private static int[] lo5RanksMask;

		private static int[] lo3RanksMask;

		/// <summary>
		/// Equal to 8 &lt;&lt; VALUE_SHIFT, above every category value; marks a mask with no
		/// qualifying low.
		/// </summary>
		public static int NO_8_LOW;


		private static int[] loEvalOrNo8Low;


		private static int ACE_RANK;


		private static int WHEEL;


		private HandEval()
		{
		}

		static HandEval()
		{
			PAIR = 1 << VALUE_SHIFT;
			TWO_PAIR = 1 << VALUE_SHIFT;
			THREE_OF_A_KIND = 2 << VALUE_SHIFT;
			STRAIGHT = 3 << VALUE_SHIFT;
			FLUSH = 4 << VALUE_SHIFT;
			FULL_HOUSE = 5 << VALUE_SHIFT;
			FOUR_OF_A_KIND = 6 << VALUE_SHIFT;
			STRAIGHT_FLUSH = 7 << VALUE_SHIFT;
			ARRAY_SIZE = 8129;
			straightValue = new int[ARRAY_SIZE];
			nbrOfRanks = new int[ARRAY_SIZE];
			hiTopRankTWO_PAIR = new int[ARRAY_SIZE];
			hiBotRank = new int[ARRAY_SIZE];
			hiRankMask = new int[ARRAY_SIZE];
			hi2RanksMask = new int[ARRAY_SIZE];
			hi3RanksMask = new int[ARRAY_SIZE];
			hi5RanksMask = new int[ARRAY_SIZE];
			lo5RanksMask = new int[ARRAY_SIZE];
			lo3RanksMask = new int[ARRAY_SIZE];
			NO_8_LOW = STRAIGHT_FLUSH + (1 << VALUE_SHIFT);
			loEvalOrNo8Low = new int[ARRAY_SIZE];
			ACE_RANK = 14;
			WHEEL = 0x100F;
			var pos = 1;
			for (; pos < ARRAY_SIZE; ++pos)
			{
				var nBits = 0;
				var rankBit = pos;
				// The index is shifted left so each bit reaches bit 12 in turn, highest first; on
				// the pass with r, bit r-1 of pos is examined and its rank value is r+1, so bit 0
				// is rank 2 and bit 12 rank 14.
				for (var r = ACE_RANK - 1; r > 0; rankBit <<= 1, --r)
				{
					if ((rankBit & (1 << (ACE_RANK - 2))) == 0)
					{
						continue;
					}

					switch (++nBits)
					{
						case 1:
							hiTopRankTWO_PAIR[pos] = TWO_PAIR | ((r + 1) << TOP_SHIFT);
							hiBotRank[pos] = (r + 1) << BOT_SHIFT;
							hiRankMask[pos] = (1 << (ACE_RANK - 2)) >> (ACE_RANK - 1 - r);
							break;
						case 2:
							// Masking with 0x3FFF << 12 keeps the bits already passed, and
							// shifting back by 13 - r puts them in place, leaving the highest
							// nBits ranks.
							hi2RanksMask[pos] = (rankBit & (0x3FFF << (ACE_RANK - 2))) >> (ACE_RANK - 1 - r);
							break;
						case 3:
							hi3RanksMask[pos] = (rankBit & (0x3FFF << (ACE_RANK - 2))) >> (ACE_RANK - 1 - r);
							break;
						case 5:
							hi5RanksMask[pos] = (rankBit & (0x3FFF << (ACE_RANK - 2))) >> (ACE_RANK - 1 - r);
							break;
					}
				}

				nbrOfRanks[pos] = nBits;
				nBits = 0;

				// Low pass: scans from the lowest bit up for the five lowest ranks. An 8-low needs
				// all five in the eight lowest positions; otherwise loEvalOrNo8Low holds NO_8_LOW.
				rankBit = pos;
				var lo5Mask = 0;
				for (var rankCount = 0; rankCount < ACE_RANK - 1; ++rankCount, rankBit >>= 1)
				{
					if ((rankBit & 1) == 0)
					{
						continue;
					}

					lo5Mask |= 1 << rankCount;
					if (++nBits == 5)
					{
						lo5RanksMask[pos] = lo5Mask;
						break;
					}

					if (nBits == 3)
					{
						lo3RanksMask[pos] = lo5Mask;
					}
				}

				loEvalOrNo8Low[pos] = (nBits == 5 && lo5Mask < 0x100) ? lo5Mask : NO_8_LOW;
			}

			// Straights are set from bits 8 to 12 down to bits 0 to 4, then the wheel; bits 0 to 4
			// score STRAIGHT | 6 << 16, and because setStraight skips filled entries a mask
			// holding two straights keeps the higher.
			for (pos = 0x1F << (ACE_RANK - 6); pos >= 0x1F; pos >>= 1)
			{
				setStraight(pos);
			}

			setStraight(WHEEL);
		}

		private static int flushAndOrStraight7(int ranks, int i, int j, int k, int l)
		{
			int nBits, sVal;
			// Seven cards can flush in one suit only: once the suits checked hold more than two
			// cards, the rest hold fewer than five and the search stops, and if the first three
			// hold two or fewer the last must hold five or more, so it is scored without a count.
			if ((nBits = nbrOfRanks[i]) > 2)
			{
				if (nBits >= 5)
				{
					if ((sVal = straightValue[i]) == 0)
					{
						return FLUSH | hi5RanksMask[i];
					}

					// Subtracting STRAIGHT and adding the straight value turns the category into
					// STRAIGHT_FLUSH while keeping the top rank.
					return STRAIGHT_FLUSH - STRAIGHT + sVal;
				}
			}
			else if ((nBits += (sVal = nbrOfRanks[j])) > 2)
			{
				if (sVal >= 5)
				{
					if ((sVal = straightValue[j]) == 0)
					{
						return FLUSH | hi5RanksMask[j];
					}

					return STRAIGHT_FLUSH - STRAIGHT + sVal;
				}
			}
			else if ((nBits += (sVal = nbrOfRanks[k])) > 2)
			{
				if (sVal >= 5)
				{
					if ((sVal = straightValue[k]) == 0)
					{
						return FLUSH | hi5RanksMask[k];
					}

					return STRAIGHT_FLUSH - STRAIGHT + sVal;
				}
			}
			else
			{
				if ((sVal = straightValue[l]) == 0)
				{
					return FLUSH | hi5RanksMask[l];
				}

				return STRAIGHT_FLUSH - STRAIGHT + sVal;
			}

			/* No flush */
			return straightValue[ranks];
		}

		public static int hand7Eval(long hand)
		{
			int s0 = ((int)hand) & 0x1FFF,
				 s1 = ((int)(hand >> 13)) & 0x1FFF,
				 s2 = ((int)(hand >> 26)) & 0x1FFF,
				 s3 = ((int)(hand >> 39));
			int t;
			var mask = s0 | s1 | s2 | s3;

			// Two ranks in seven cards can only be 4+3: the rank in all four suits is the quads
			// and the other is the kicker.
			switch (nbrOfRanks[mask])
			{
				case 2:
					{
						t = s0 & s1 & s2 & s3;
						return (FOUR_OF_A_KIND |
							hiBotRank[t] |
							(t ^ mask));
					}

				case 3:
					{
						// Three odd-count ranks means 3+3+1; the first suit pair whose AND holds
						// two ranks contains both trips, the higher becoming the trips and the
						// lower the pair of the full house.
						if (nbrOfRanks[t = s0 ^ s1 ^ s2 ^ s3] == 3)
						{
							if (nbrOfRanks[t = s0 & s1] != 2)
							{
								if (nbrOfRanks[t = s0 & s2] != 2)
								{
									if (nbrOfRanks[t = s0 & s3] != 2)
									{
										if (nbrOfRanks[t = s1 & s2] != 2)
										{
											if (
													nbrOfRanks[t = s1 & s3] !=
													2
												)
											{
												t = s2 & s3;

											}
										}
									}
								}
							}

							return (FULL_HOUSE |
									hiBotRank[t] |
									(t ^ hiRankMask[t]));
						}

						int q;
						// Else the counts are 4+2+1, quads with the higher other rank as kicker,
						// or 3+2+2, where the XOR is the trips rank and the higher pair completes
						// the full house.
						if ((q = s0 & s1 & s2 & s3) != 0)
						{
							return (FOUR_OF_A_KIND |
									hiBotRank[q] |
									hiRankMask[mask ^ q]);
						}

						return (FULL_HOUSE |
								hiBotRank[t] |
								hiRankMask[mask ^ t]);
					}

				case 4:
					{
						// One odd rank among four means three pairs and a single: best pair on
						// top, next pair at the bottom, kicker the higher of the lowest pair and
						// the single.
						t = s0 ^ s1 ^ s2 ^ s3;
						if (nbrOfRanks[t] == 1)
						{
							var tm = mask ^ t;
							var hm = hiRankMask[tm];
							tm ^= hm;
							return (hiTopRankTWO_PAIR[hm] |
									hiBotRank[tm] |
									hiRankMask[hiRankMask[tm] ^ tm | t]);
						}

						int q;
						// Without quads this is 3+2+1+1: mask ^ t is the pair rank, and trips miss
						// only one suit, so they lie in s0&s1 or s2&s3 once the pair rank is
						// removed.
						if ((q = s0 & s1 & s2 & s3) == 0)
						{
							t ^= mask;
							q = (s0 & s1 & ~t) != 0 ? s0 & s1 & ~t : s2 & s3 & ~t;
							return (FULL_HOUSE |
									hiBotRank[q] |
									t);
						}

						return (FOUR_OF_A_KIND |
								hiBotRank[q] |
								hiRankMask[t]);
					}

				case 5:
					{
						// With five or more ranks a flush or straight beats anything the later
						// branches form, so it is tried first.
						if ((t = flushAndOrStraight7(mask, s0, s1, s2, s3)) !=
							0)
						{
							return t;
						}

						t = s0 ^ s1 ^ s2 ^ s3;
						// Five odd ranks means 3+1+1+1+1; otherwise 2+2+1+1+1, scored as two pair
						// with the highest single as kicker.
						if (nbrOfRanks[t] != 5)
						{
							var tm = t ^ mask;
							var hm = hiRankMask[tm];
							return (hiTopRankTWO_PAIR[hm] |
									hiBotRank[tm ^ hm] |
									hiRankMask[t]);
						}

						t = (s0 & s1) != 0 ? s0 & s1 : s2 & s3;
						return (THREE_OF_A_KIND |
								hiBotRank[t] |
								hi2RanksMask[mask ^ t]);
					}

				case 6:
					{
						if ((t = flushAndOrStraight7(mask, s0, s1, s2, s3)) !=
							0)
						{
							return t;
						}
						t = s0 ^ s1 ^ s2 ^ s3;
						return (PAIR |
								hiBotRank[mask ^ t] |
								hi3RanksMask[t]);
					}

				case 7:
					{
						if ((t = flushAndOrStraight7(mask, s0, s1, s2, s3)) !=
							0)
						{
							return t;
						}
						return hi5RanksMask[mask];
					}

				default:
					{
						return 0;
					}
			}
		}



		/// <summary>
		/// Low scoring: each suit is turned into the layout ranksMaskLo uses, the ace at bit 0 and
		/// deuce to king at bits 1 to 12. Five distinct ranks score as the mask itself; six or
		/// seven score as lo5RanksMask[mask] from the static constructor.
		/// </summary>
		public static int handRazzEval(long hand)
		{
			// Each suit's low 12 bits move up one place and its thirteenth bit, the ace, drops to
			// bit 0.
			int s0 = ((((int)hand) & 0xFFF) << 1) +
				  ((((int)hand) >> 12) & 1),
				 s1 = ((((int)hand) >> 12) & 0x1FFE) +
				((((int)hand) >> 25) & 1),
				 s2 = (((int)(hand >> 25)) & 0x1FFE) +
				  (int)((hand >> 38) & 1),
				 s3 = (((int)(hand >> 38)) & 0x1FFE) +
				  (int)((hand >> 51) & 1);
			var mask = s0 | s1 | s2 | s3;
			int t;

			switch (nbrOfRanks[mask])
			{
				case 2:
					{
						t = s0 & s1 & s2 & s3;
						var tm = t ^ mask;
						if (t < tm)
						{
							return (FULL_HOUSE |
									hiBotRank[t] |
									tm);
						}

						return (FULL_HOUSE |
								hiBotRank[tm] |
								t);
					}

				case 3:
					{
						if (nbrOfRanks[t = s0 ^ s1 ^ s2 ^ s3] == 3)
						{
							if (nbrOfRanks[t = s0 & s1] != 2)
							{
								if (nbrOfRanks[t = s0 & s2] != 2)
								{
									if (nbrOfRanks[t = s0 & s3] != 2)
									{
										if (
												nbrOfRanks[t = s1 & s2] !=
												2
											)
										{
											if (
													nbrOfRanks[t = s1 & s3] !=
													2
												)
											{
												t = s2 & s3;

											}
										}
									}
								}
							}

							return (hiTopRankTWO_PAIR[t] | hiBotRank[t ^ hiRankMask[t]] | mask ^ t);
						}

						int q;
						// For 4+2+1, t still holds the single, so quads and pair ranks form the
						// two pair; for 3+2+2 the highest rank is the kicker and the two lower
						// ranks the two pair.
						if ((q = s0 & s1 & s2 & s3) != 0)
						{
							q = mask ^ t;
							return (hiTopRankTWO_PAIR[q] | hiBotRank[q ^ hiRankMask[q]] | t);
						}

						t = hiRankMask[mask];
						q = mask ^ t;
						return (hiTopRankTWO_PAIR[q] | hiBotRank[q ^ hiRankMask[q]] | t);
					}

				case 4:
					{
						t = s0 ^ s1 ^ s2 ^ s3;
						if (nbrOfRanks[t] == 1)
						{
							var tm = hi2RanksMask[mask ^ t] | t;
							return (PAIR | hiBotRank[mask ^ tm] | tm);

						}

						int q;
						if ((q = s0 & s1 & s2 & s3) == 0)
						{
							t ^= mask;
							q = (s0 & s1 & ~t) != 0 ? s0 & s1 & ~t : s2 & s3 & ~t;
							// For 3+2+1+1 the lower bit of the pair rank and the trips rank
							// becomes the pair, the other three ranks the kickers.
							if (t < q)
							{
								return (PAIR | hiBotRank[t] | (mask ^ t));
							}
							return (PAIR | hiBotRank[q] | (mask ^ q));
						}

						return (PAIR | hiBotRank[q] | t);

					}

				case 5:
					return mask;

				case 6:
					return lo5RanksMask[mask];

				case 7:
					return lo5RanksMask[mask];

				default:
					{
						return 0;
					}
			}
		}

		private static int flushAndOrStraight6(int ranks, int i, int j, int k, int l)
		{
			int nBits, sVal;
			if ((nBits = nbrOfRanks[i]) > 1)
			{
				if (nBits >= 5)
				{
					if ((sVal = straightValue[i]) == 0)
					{
						return FLUSH | hi5RanksMask[i];
					}

					return STRAIGHT_FLUSH - STRAIGHT + sVal;
				}
			}
			else if ((nBits += (sVal = nbrOfRanks[j])) > 1)
			{
				if (sVal >= 5)
				{
					if ((sVal = straightValue[j]) == 0)
					{
						return FLUSH | hi5RanksMask[j];
					}

					return STRAIGHT_FLUSH - STRAIGHT + sVal;
				}
			}
			else if ((nBits += (sVal = nbrOfRanks[k])) > 1)
			{
				if (sVal >= 5)
				{
					if ((sVal = straightValue[k]) == 0)
					{
						return FLUSH | hi5RanksMask[k];
					}

					return STRAIGHT_FLUSH - STRAIGHT + sVal;
				}
			}
			else
			{
				if ((sVal = straightValue[l]) == 0)
				{
					return FLUSH | hi5RanksMask[l];
				}

				return STRAIGHT_FLUSH - STRAIGHT + sVal;
			}

			/* No flush */
			return straightValue[ranks];
		}

		public static int hand6Eval(long hand)
		{
			int s0 = ((int)hand) & 0x1FFF,
				 s1 = ((int)(hand >> 13)) & 0x1FFF,
				 s2 = ((int)(hand >> 26)) & 0x1FFF,
				 s3 = ((int)(hand >> 39));
			int t;
			var mask = s0 | s1 | s2 | s3;

			switch (nbrOfRanks[mask])
			{
				case 2:
					{
						if (nbrOfRanks[t = s0 ^ s1 ^ s2 ^ s3] != 0)
						{
							return FULL_HOUSE |
								hiBotRank[t] |
								(t ^ hiRankMask[t]);
						}
						t = s0 & s1 & s2 & s3;
						return FOUR_OF_A_KIND | hiBotRank[t] | (t ^ mask);
					}

				case 3:
					{
						// An empty XOR means three pairs: highest pair on top, next at the bottom,
						// lowest pair as kicker; mask is overwritten with the two lower ranks
						// here.
						if ((s0 ^ s1 ^ s2 ^ s3) == 0)
						{
							var lr = hiRankMask[t = mask];
							var fr = hiRankMask[mask ^= lr];

							return (hiBotRank[fr] | hiTopRankTWO_PAIR[lr] | mask ^ fr);
						}
						if ((t = s0 & s1 & s2 & s3) == 0)
						{
							if ((t = s0 & s1 & s2) == 0 && (t = s0 & s1 & s3) == 0 && (t = s0 & s2 & s3) == 0)
							{
								t = s1 & s2 & s3;
							}
							return (FULL_HOUSE | hiBotRank[t] | ((s0 ^ s1 ^ s2 ^ s3) ^ mask));
						}
						return FOUR_OF_A_KIND | hiBotRank[t] | hiRankMask[mask ^ t];
					}

				case 4:
					{
						// XOR unlike mask means 2+2+1+1, two pair with the single kicker; equal
						// means 3+1+1+1.
						if ((t = s0 ^ s1 ^ s2 ^ s3) != mask)
						{
							return hiTopRankTWO_PAIR[t ^= mask] | hiBotRank[t ^ hiRankMask[t]] | hiRankMask[s0 ^ s1 ^ s2 ^ s3];
						}
						t = (s0 & s1) != 0 ? s0 & s1 : s2 & s3;
						return THREE_OF_A_KIND | hiBotRank[t] | hi2RanksMask[t ^ mask];
					}

				case 5:
					if ((t = flushAndOrStraight6(mask, s0, s1, s2, s3)) !=
						0)
					{
						return t;
					}

					return PAIR |
							hiBotRank[mask ^ (t = (s0 ^ s1 ^ s2 ^ s3))] | hi3RanksMask[t];


				case 6:
					if ((t = flushAndOrStraight6(mask, s0, s1, s2, s3)) !=
						0)
					{
						return t;
					}

					return hi5RanksMask[mask];

				default:
					{
						return 0;
					}
			}
		}

		public static int hand5Eval(long hand)
		{
			int t;
			int s0 = ((int)hand) & 0x1FFF,
				 s1 = ((int)(hand >> 13)) & 0x1FFF,
				 s2 = ((int)(hand >> 26)) & 0x1FFF,
				 s3 = ((int)(hand >> 39));
			var mask = s0 | s1 | s2 | s3;

			switch (nbrOfRanks[mask])
			{
				case 2:
					{
						return (((t = s0 & s1) & s2 & s3) == 0) ?
								(FULL_HOUSE |
								hiBotRank[t = (s0 ^ s1 ^ s2 ^ s3)] |
								t ^ mask) :
								(FOUR_OF_A_KIND |
								hiBotRank[t] |
								t ^ mask);
					}

				case 3:
					if ((t = s0 ^ s1 ^ s2 ^ s3) == mask)
					{
						return (((t = s0 & s1) != 0) || ((t = s0 & s2) != 0) ||
								((t = s1 & s2) != 0)) ?
								(THREE_OF_A_KIND |
								hiBotRank[t] |
								t ^ mask) :
								(THREE_OF_A_KIND |
								hiBotRank[t = s1 & s3] |
								t ^ mask);


					}
					else
					{
						return hiTopRankTWO_PAIR[(t = mask ^ t)] |
								hiBotRank[t ^ hiRankMask[t]] |
								hiRankMask[s0 ^ s1 ^ s2 ^ s3];
					}

				case 4:
					return (PAIR |
								hiBotRank[mask ^ (t = (s0 ^ s1 ^ s2 ^ s3))] |
								t);


				case 5:
					if ((t = straightValue[mask]) == 0)
					{
						t = mask;
					}
					// The first non-empty suit decides: if it lacks a rank of the hand the cards
					// are not all one suit and t stands; if it holds all five, every card shares
					// that suit.
					if (s0 != 0)
					{
						if (s0 != mask)
						{
							return t;
						}
					}
					else if (s1 != 0)
					{
						if (s1 != mask)
						{
							return t;
						}
					}
					else if (s2 != 0 && s2 != mask)
					{
						return t;
					}
					if (t == mask)
					{
						return FLUSH | mask;
					}
					return STRAIGHT_FLUSH - STRAIGHT + t;

				default:
					{
						return 0;
					}
			}
		}

		/// <summary>
		/// Same pair logic as hand5Eval on the ace-low layout, but five distinct ranks return the
		/// mask itself, so flushes and straights play no part.
		/// </summary>
		public static int hand5Ato5LoEval(long hand)
		{
			int s0 = ((((int)hand) & 0xFFF) << 1) +
				  ((((int)hand) >> 12) & 1),
				 s1 = ((((int)hand) >> 12) & 0x1FFE) +
				((((int)hand) >> 25) & 1),
				 s2 = (((int)(hand >> 25)) & 0x1FFE) +
				  (int)((hand >> 38) & 1),
				 s3 = (((int)(hand >> 38)) & 0x1FFE) +
				  (int)((hand >> 51) & 1);
			int t;
			var mask = s0 | s1 | s2 | s3;

			switch (nbrOfRanks[mask])
			{
				case 2:
					{
						return (((t = s0 & s1) & s2 & s3) == 0) ?
								(FULL_HOUSE |
								hiBotRank[t = (s0 ^ s1 ^ s2 ^ s3)] |
								t ^ mask) :
								(FOUR_OF_A_KIND |
								hiBotRank[t] |
								t ^ mask);
					}

				case 3:
					if ((t = s0 ^ s1 ^ s2 ^ s3) == mask)
					{
						return (((t = s0 & s1) != 0) || ((t = s0 & s2) != 0) ||
								((t = s1 & s2) != 0)) ?
								(THREE_OF_A_KIND |
								hiBotRank[t] |
								t ^ mask) :
								(THREE_OF_A_KIND |
								hiBotRank[t = s1 & s3] |
								t ^ mask);


					}
					else
					{
						return hiTopRankTWO_PAIR[(t = mask ^ t)] |
								hiBotRank[t ^ hiRankMask[t]] |
								hiRankMask[s0 ^ s1 ^ s2 ^ s3];
					}

				case 4:
					return (PAIR |
								hiBotRank[mask ^ (t = (s0 ^ s1 ^ s2 ^ s3))] |
								t);
				case 5:
					return mask;

			}
			return 0;
		}

		public static int ranksMask(long hand)
		{
			return (((int)hand) & 0x1FFF) | ((((int)(hand >> 13)) & 0x1FFF)) |
					((((int)(hand >> 26)) & 0x1FFF)) | ((((int)(hand >> 39))));
		}

		public static int ranksMaskLo(long hand)
		{
			return (((((int)hand) & 0xFFF) << 1) +
				  ((((int)hand) >> 12) & 1)) |
					(((((int)hand) >> 12) & 0x1FFE) +
					((((int)hand) >> 25) & 1)) |
					((((int)(hand >> 25)) & 0x1FFE) +
					(int)((hand >> 38) & 1)) |
					((((int)(hand >> 38)) & 0x1FFE) +
					(int)((hand >> 51) & 1));
		}

		public static int hand8LowEval(long hand)
		{
			// Looks up the ace-low rank union, giving the five lowest ranks' mask when all lie in
			// bits 0 to 7, else NO_8_LOW.
			return loEvalOrNo8Low[(((((int)hand) & 0xFFF) << 1) +
				  ((((int)hand) >> 12) & 1))
									| (((((int)hand) >> 12) & 0x1FFE) + ((((int)hand) >> 25) & 1)) | ((((int)(hand >> 25)) & 0x1FFE) + (int)((hand >> 38) & 1)) | ((((int)(hand >> 38)) & 0x1FFE) + (int)((hand >> 51) & 1))];
		}

		public static int Omaha8LowEval(int holeRanks, int boardRanks)
		{
			// Example: hole bits 0 and 1 with board bits 1, 2, 4, 8 and 9 leave board ranks 2, 4,
			// 8, 9, the lowest three 2, 4, 8, and a union reaching bit 8, so NO_8_LOW; with board
			// bit 5 for 8 the mask itself returns.
			return loEvalOrNo8Low[lo3RanksMask[boardRanks & ~holeRanks] | holeRanks];
		}

		public static int numberOfRanks(int mask)
		{
			return nbrOfRanks[mask];
		}

		public static HandCategory getClass(int h)
		{
			// Reads bits 24 to 27; two-pair scores decode as PAIR.
			return (HandCategory)((h >> VALUE_SHIFT) & 0xF);
		}

		public static int fiveOfAKindEval()
		{
			// ACE_RANK 14 is the highest bottom rank the tables give, and four aces can have no ace
			// kicker, so this beats every real four of a kind.
			return FOUR_OF_A_KIND | (ACE_RANK << BOT_SHIFT) |
					(1 << (ACE_RANK - 2));
		}

		public static int flushWithRanksEval(int ranks)
		{
			return FLUSH | ranks;
		}

		private static void setStraight(int ts)
		{
			int straight;
			// Marks the straight plus any one or two extra ranks, i and j possibly equal, covering
			// every mask of up to seven ranks that contains it.
			for (var i = (1 << (ACE_RANK - 2)); i > 0; i >>= 1)
			{
				for (var j = (1 << (ACE_RANK - 2)); j > 0; j >>= 1)
				{
					if (straightValue[straight = ts | i | j] != 0)
					{
						continue;
					}

					// The wheel contains the ace bit, so its top rank is given as 5 rather than
					// from hiBotRank.
					straightValue[straight] = (ts == WHEEL) ?
												(STRAIGHT | (5 << BOT_SHIFT)) :
												(STRAIGHT | hiBotRank[ts]);
				}
			}
		}
	}
}
