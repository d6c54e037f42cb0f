using System.Text.RegularExpressions;

namespace TaxiTabletUniversal.Core.ClientProtocol
{
	public static class Utility
	{
		/// <summary>
		/// A plain address check: something@something.something, with no spaces.
		/// </summary>
		public static bool ValidateEmailAddress(string emailAddress)
		{
			return emailAddress != null && Regex.IsMatch(emailAddress, @"^[^@\s]+@[^@\s]+\.[^@\s]+$");
		}

		/// <summary>
		/// Flag-word helpers for the packets' bit fields.
		/// </summary>
		public static class Bit
		{
			public static uint ClearField(uint field)
			{
				return 0;
			}

			public static uint SetOn(uint field, BitFlag flag)
			{
				return field | (uint)flag;
			}

			public static uint SetOff(uint field, BitFlag flag)
			{
				return field & ~(uint)flag;
			}

			/// <summary>
			/// True when at least one of the flag's bits is set in the field.
			/// </summary>
			public static bool AnyOn(uint field, BitFlag flag)
			{
				return (field & (uint)flag) != 0;
			}

			/// <summary>
			/// True when every bit of mask is set in the field.
			/// </summary>
			public static bool IsOn32(int field, int mask)
			{
				return (field & mask) == mask;
			}
		}
	}
}
