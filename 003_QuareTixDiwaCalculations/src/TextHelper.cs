using QuareTix.DiwaCalculations.Properties;

namespace QuareTix.DiwaCalculations
{
	class TextHelper
	{
		/// <summary>
		/// Appends the resource separator; DPL also adds a trailing space.
		/// </summary>
		internal static string DP(string text)
		{
			return text + Resources.rs_DP;
		}

		internal static string DPL(string text)
		{
			return text + Resources.rs_DP + " ";
		}

		internal static string KK(string text)
		{
			return "(" + text + ")";
		}


		/// <summary>
		/// Like KK, but with a leading space.
		/// </summary>
		internal static string LKK(string text)
		{
            return " (" + text + ")";
		}
	}
}
