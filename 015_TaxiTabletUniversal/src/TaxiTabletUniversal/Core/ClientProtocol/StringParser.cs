using System.Text;

namespace TaxiTabletUniversal.Core.ClientProtocol
{
	public static class StringParser
	{
		/// <summary>
		/// Puts a space before each capital that follows a lower-case letter or digit, and before
		/// a capital that starts a word after a run of capitals: "MeterOff" gives "Meter Off",
		/// "GPSLocation" gives "GPS Location".
		/// </summary>
		public static string AddSpacesToCamelCaseString(string text)
		{
			if (string.IsNullOrEmpty(text))
				return text ?? string.Empty;

			var sb = new StringBuilder(text.Length * 2);
			sb.Append(text[0]);
			for (int i = 1; i < text.Length; i++)
			{
				char c = text[i];
				if (char.IsUpper(c))
				{
					char previous = text[i - 1];
					bool nextIsLower = i + 1 < text.Length && char.IsLower(text[i + 1]);
					if (char.IsLower(previous) || char.IsDigit(previous) || (char.IsUpper(previous) && nextIsLower))
					{
						sb.Append(' ');
					}
				}
				sb.Append(c);
			}

			return sb.ToString();
		}

		/// <summary>
		/// Each word gets a capital first letter and lower-case rest: "HIGH ST" gives "High St".
		/// </summary>
		public static string MakeCamelCase(string text)
		{
			if (string.IsNullOrEmpty(text))
				return text ?? string.Empty;

			var chars = text.ToCharArray();
			bool startOfWord = true;
			for (int i = 0; i < chars.Length; i++)
			{
				if (char.IsLetter(chars[i]))
				{
					chars[i] = startOfWord ? char.ToUpperInvariant(chars[i]) : char.ToLowerInvariant(chars[i]);
					startOfWord = false;
				}
				else
				{
					startOfWord = !char.IsDigit(chars[i]);
				}
			}

			return new string(chars);
		}
	}
}
