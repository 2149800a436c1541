/*
 * Models the thirteen card ranks as a fixed set of singleton objects, from Deuce lowest to Ace
 * highest, in the manner of an enum that carries extra data. Each instance holds its full name, a
 * one-character symbol and an ordinal that comes from construction order. The static constructor
 * lists them in that same order, so the positions in values() and the ordinals line up. parse and
 * isRank match on the symbol, valueOf matches on the full name, and the hand evaluator uses
 * ordinal() as a bit position in a rank mask.
 */
using System;
using System.Collections.Generic;

namespace branonor.poker
{
    public sealed class Rank
    {
        //----------------------- variable declaration -----------------------

        //base poker cards
        public static readonly Rank Deuce = new Rank("Deuce", InnerEnum.Deuce, "2");

        public static readonly Rank Three = new Rank("Three", InnerEnum.Three, "3");

        public static readonly Rank Four = new Rank("Four", InnerEnum.Four, "4");

        public static readonly Rank Five = new Rank("Five", InnerEnum.Five, "5");

        public static readonly Rank Six = new Rank("Six", InnerEnum.Six, "6");

        public static readonly Rank Seven = new Rank("Seven", InnerEnum.Seven, "7");

        public static readonly Rank Eight = new Rank("Eight", InnerEnum.Eight, "8");

        public static readonly Rank Nine = new Rank("Nine", InnerEnum.Nine, "9");

        public static readonly Rank Ten = new Rank("Ten", InnerEnum.Ten, "T");

        public static readonly Rank Jack = new Rank("Jack", InnerEnum.Jack, "J");

        public static readonly Rank Queen = new Rank("Queen", InnerEnum.Queen, "Q");

        public static readonly Rank King = new Rank("King", InnerEnum.King, "K");

        public static readonly Rank Ace = new Rank("Ace", InnerEnum.Ace, "A");

        //----------------------- enum code -----------------------

        private static readonly IList<Rank> valueList = new List<Rank>();

        /// <summary>
        /// Runs after every static field initializer, so all thirteen ranks already exist here;
        /// adding them in ordinal order makes values()[n].ordinal() equal n.
        /// </summary>
        static Rank()
        {
            valueList.Add(Deuce);
            valueList.Add(Three);
            valueList.Add(Four);
            valueList.Add(Five);
            valueList.Add(Six);
            valueList.Add(Seven);
            valueList.Add(Eight);
            valueList.Add(Nine);
            valueList.Add(Ten);
            valueList.Add(Jack);
            valueList.Add(Queen);
            valueList.Add(King);
            valueList.Add(Ace);
        }

        public enum InnerEnum
        {
            Deuce,
            Three,
            Four,
            Five,
            Six,
            Seven,
            Eight,
            Nine,
            Ten,
            Jack,
            Queen,
            King,
            Ace
        }

        private readonly InnerEnum innerEnumValue;
        private readonly string nameValue;
        private readonly int ordinalValue;
        /// <summary>
        /// Static field initializers run in text order, so each constructor call above reads this
        /// field before its own initializer runs. Its default of 0 is what makes the first ordinal
        /// 0.
        /// </summary>
        private static int nextOrdinal = 0;

        private readonly string _toString;

        /// <summary>
        /// The ordinal comes from the order of the constructor calls: Deuce gets 0, Three gets 1,
        /// and so on up to Ace with 12.
        /// </summary>
        private Rank(string name, InnerEnum innerEnum, string toString1)
        {
            _toString = toString1;

            nameValue = name;
            ordinalValue = nextOrdinal++;
            innerEnumValue = innerEnum;
        }


        public string toString()
        {
            return _toString;
        }

        /// <summary>
        /// Returns the rank's own name, such as "Ace", which valueOf reads back.
        /// </summary>
        public string name()
        {
            return nameValue;
        }


        /// <summary>
        /// Compares s with each one-character symbol, ignoring case under the current culture, so
        /// "t" and "T" both give Ten; no match throws, and a null s throws from the call made on
        /// it.
        /// </summary>
        public static Rank parse(string s)
        {
            foreach (Rank r in values())
            {
                if (s.Equals(r._toString, StringComparison.CurrentCultureIgnoreCase))
                {
                    return r;
                }
            }
            throw new System.Exception("Unrecognized rank: " + s);
        }

        /// <summary>
        /// Uses the same symbol match as parse but answers false instead of throwing; a null s
        /// still throws.
        /// </summary>
        public static bool isRank(string s)
        {
            foreach (Rank r in values())
            {
                if (s.Equals(r._toString, StringComparison.CurrentCultureIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// Returns the same shared list on every call, in Deuce-to-Ace order.
        /// </summary>
        public static IList<Rank> values()
        {
            return valueList;
        }

        public InnerEnum InnerEnumValue()
        {
            return innerEnumValue;
        }

        /// <summary>
        /// Ranges from 0 for Deuce to 12 for Ace, so 1 &lt;&lt; ordinal() fits in a 13-bit rank
        /// mask.
        /// </summary>
        public int ordinal()
        {
            return ordinalValue;
        }

        public override string ToString()
        {
            return _toString;
        }

        /// <summary>
        /// Matches the full name, such as "Queen", exactly and case-sensitively; "queen" or "Q"
        /// throws an ArgumentException that carries the given name.
        /// </summary>
        public static Rank valueOf(string name)
        {
            foreach (Rank enumInstance in Rank.values())
            {
                if (enumInstance.nameValue == name)
                {
                    return enumInstance;
                }
            }
            throw new System.ArgumentException(name);
        }
    }
}
