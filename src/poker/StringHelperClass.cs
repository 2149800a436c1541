using System;

namespace branonor.poker
{
	public static class StringHelperClass
	{
		/// <summary>
		/// Splits on the delimiter as plain text, dropping trailing empty strings when asked.
		/// </summary>
		public static string[] Split(string text, string delimiter, bool trimTrailingEmptyStrings)
		{
			var parts = text.Split(new[] { delimiter }, StringSplitOptions.None);
			var length = parts.Length;
			while (trimTrailingEmptyStrings && length > 0 && parts[length - 1].Length == 0)
			{
				length--;
			}
			Array.Resize(ref parts, length);
			return parts;
		}
	}
}
