/*
 * Command-line entry point: eval scores two holdings on one board and prints how they compare,
 * simul runs until a key is read, and anything else waits for a key and exits.
 */
using branonor.poker;
using System;
using System.Linq;


namespace branonor.pokerpick
{
	public partial class MainClass
	{
		public MainClass()
		{
		}

		private static bool threadRunning = true;

		public static void Main(string[] args)
		{
			try
			{
				if (args.Length > 0 && args[0].Equals("eval"))
				{
					if (args.Length < 4)
					{
						Console.WriteLine("Wrong number of arguments");
						return;
					}
					// args[1] is one card or a hole, args[2] the hole it is measured against and
					// args[3] the board; any other args[1] length leaves myHand at 0.
					var hole = Hole.parse(args[2]);
					var board = CardSet.parse(args[3]);

					var value = PokerPickHandEval.eval(hole, board);
					var myHand = 0;

					if (args[1].Length == 2)
					{
						var card = Card.parse(args[1]);
						myHand = PokerPickHandEval.eval(card, board);
					}
					else if (args[1].Length == 4)
					{
						var myHole = Hole.parse(args[1]);
						myHand = PokerPickHandEval.eval(myHole, board);
					}

					var equal = "=";
					if (myHand > value)
					{
						equal = ">";
					}
					else if (myHand < value)
					{
						equal = "<";
					}
					// Prints the sign between the two scores and each score in binary.
					Console.WriteLine(string.Format("{0} {1} {2}  {3} ({4} {5} {6}))", args[1], equal, args[2], args[3], RectangularArrays.GetBinaryString(myHand), equal, RectangularArrays.GetBinaryString(value)));
				}
				else if (args.Length > 0 && args[0].Equals("simul"))
				{
					var mc = new MainClass();
					mc.Start();
					Console.WriteLine("Press a key to stop...");
					Console.Read();
					mc.shutdown();
					mc.Join();
				}
				else
				{
					Console.WriteLine(string.Empty);
					Console.WriteLine("Press a key to exit.");
					Console.Read();
				}
			}
			catch (Exception t)
			{
				Console.WriteLine(t.ToString());
			}
		}

		public virtual void shutdown()
		{
			// Only clears the static flag, which every instance shares.
			threadRunning = false;
		}
	}
}
