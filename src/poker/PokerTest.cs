/*
 * Declares an empty class whose constructor does nothing and which holds no state.
 */
using branonor.poker;
using branonor.poker.brecher;
using branonor.pokerpick.Util;

namespace branonor.poker
{
    public class PokerTest
    {
        public PokerTest()
        {

        }
    }
}
