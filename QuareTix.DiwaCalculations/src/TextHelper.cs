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

	/// <summary>
	/// The TextHelper functions in extension form ("text".DP()); Projektbericht calls the plain ones
	/// through using static, which does not import extension methods.
	/// </summary>
	internal static class TextHelperExtensions
	{
		internal static string DP(this string text) => TextHelper.DP(text);
		internal static string DPL(this string text) => TextHelper.DPL(text);
		internal static string KK(this string text) => TextHelper.KK(text);
		internal static string LKK(this string text) => TextHelper.LKK(text);
	}
}
