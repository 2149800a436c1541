/*
 * Holds one game's outcome (error text, community cards, per-operator cards and results, win flag
 * and payout); the error-only constructor leaves every other field at its default.
 */
namespace branonor.pokerpick
{
	public class GameResult
	{
		private bool _isWin;
		private string _error = "Not inited!";
		private string _communityCards = string.Empty;
		private string[] _operatorsCards = new string[9];
		private string[] _operatorsRes = new string[9];
		/// <summary>
		/// Stays -1 when only the error-only constructor is used.
		/// </summary>
		private float _payout = -1;

		public GameResult (string error)
		{
			_error = error;
		}

		public GameResult (string error, string community, string[] operatorsCards, string[] operatorsRes, bool win, float payout)
		{
			_error = error;
			_communityCards = community;
			_operatorsCards = operatorsCards;
			_operatorsRes = operatorsRes;
			_isWin = win;
			_payout = payout;
		}

		public string ErrorMessage{ get { return _error; } }

		public string CommunityCards { get { return _communityCards; } }

		public string[] OperetorsCards { get { return _operatorsCards; } }

		public string[] OperetorsResult { get { return _operatorsRes; } }

		public bool IsWin { get { return _isWin; } }

		public float Payout { get { return _payout; } }
	}
}
