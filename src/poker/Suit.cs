/*
 * Models the four suits as singleton objects in enum style, each with a full name, a one-letter
 * symbol and an ordinal taken from construction order: Clubs 0, Diamonds 1, Hearts 2, Spades 3.
 * parse and isSuit match on the symbol, and valueOf matches on the full name.
 */
using branonor.poker;
using System;
using System.Collections.Generic;

namespace branonor.poker
{
    public sealed class Suit
    {
        //----------------------- variable declaration -----------------------

        //list of suits
        public static readonly Suit Clubs = new Suit("Clubs", InnerEnum.Clubs, "c");

        public static readonly Suit Diamonds = new Suit("Diamonds", InnerEnum.Diamonds, "d");

        public static readonly Suit Hearts = new Suit("Hearts", InnerEnum.Hearts, "h");

        public static readonly Suit Spades = new Suit("Spades", InnerEnum.Spades, "s");

        //----------------------- enum code -----------------------

        private static readonly IList<Suit> valueList = new List<Suit>();

        static Suit()
        {
            valueList.Add(Clubs);
            valueList.Add(Diamonds);
            valueList.Add(Hearts);
            valueList.Add(Spades);
        }

        public enum InnerEnum
        {
            Clubs,
            Diamonds,
            Hearts,
            Spades
        }

        private readonly InnerEnum innerEnumValue;
        private readonly string nameValue;
        private readonly int ordinalValue;
        /// <summary>
        /// Declared after the four suit fields, so their constructors read its default of 0, and
        /// this initializer then sets it back to 0.
        /// </summary>
        private static int nextOrdinal = 0;

        private readonly string _toString;

        private Suit(string name, InnerEnum innerEnum, string toString1)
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
        /// Returns the suit's own name, such as "Hearts", which valueOf reads back.
        /// </summary>
        internal string name()
        {
            return nameValue;
        }

        /// <summary>
        /// The comparison starts from the symbol side, so a null s matches nothing and ends in the
        /// "Unrecognized suit" exception rather than a null error; "H" gives Hearts.
        /// </summary>
        public static Suit parse(string s)
        {
            foreach (Suit suit in values())
            {
                if (suit._toString.Equals(s, StringComparison.CurrentCultureIgnoreCase))
                {
                    return suit;
                }
            }
            throw new System.Exception("Unrecognized suit: " + s);
        }

        /// <summary>
        /// Uses the same match as parse, so null or unknown input returns false.
        /// </summary>
        public static bool isSuit(string s)
        {
            foreach (Suit suit in values())
            {
                if (suit._toString.Equals(s, StringComparison.CurrentCultureIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }


        public static IList<Suit> values()
        {
            return valueList;
        }

        public InnerEnum InnerEnumValue()
        {
            return innerEnumValue;
        }

        public int ordinal()
        {
            return ordinalValue;
        }

        public override string ToString()
        {
            return _toString;
        }

        /// <summary>
        /// Matches the full name exactly and case-sensitively, such as "Spades"; the symbol "s"
        /// throws an ArgumentException.
        /// </summary>
        public static Suit valueOf(string name)
        {
            foreach (Suit enumInstance in Suit.values())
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
