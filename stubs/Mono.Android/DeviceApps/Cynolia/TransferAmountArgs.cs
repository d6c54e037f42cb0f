// Stand-in for the Cynolia SDK's Java side (eu.nets.cynolia.client.TransferAmountArgs, not served here): only the members this project calls.

using Java.Interop;

namespace DeviceApps.Cynolia
{
	/// <summary>The amounts (each with its type) and the operator of a transfer to the terminal.</summary>
	[JavaClass ("eu/nets/cynolia/client/TransferAmountArgs")]
	sealed class TransferAmountArgs
	{
		internal string? OperID;
		internal int Amount1, Type1, Amount2, Type2, Amount3, Type3;

		public void setOperID (string? operID) => OperID = operID;

		public void setAmount1 (int amount1) => Amount1 = amount1;

		public void setType1 (int type1) => Type1 = type1;

		public void setAmount2 (int amount2) => Amount2 = amount2;

		public void setType2 (int type2) => Type2 = type2;

		public void setAmount3 (int amount3) => Amount3 = amount3;

		public void setType3 (int type3) => Type3 = type3;
	}
}
