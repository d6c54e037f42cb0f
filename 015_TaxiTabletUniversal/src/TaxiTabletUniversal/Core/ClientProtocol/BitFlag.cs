/*
 * Unsigned bit masks: Clear is zero, and fN is 1 shifted left by N−1 places, covering bits 0
 * through 30.
 */
namespace TaxiTabletUniversal.Core.ClientProtocol
{
	public enum BitFlag : uint
	{
		Clear = 0x00000000,
		f1    = 0x00000001,
		f2    = 0x00000002,
		f3    = 0x00000004,
		f4    = 0x00000008,
		f5    = 0x00000010,
		f6    = 0x00000020,
		f7    = 0x00000040,
		f8    = 0x00000080,
		f9    = 0x00000100,
		/// <summary>
		/// For example, f10 is 1 shifted left by 9, which is 0x200 or 512.
		/// </summary>
		f10   = 0x00000200,
		f11   = 0x00000400,
		f12   = 0x00000800,
		f13   = 0x00001000,
		f14   = 0x00002000,
		f15   = 0x00004000,
		f16   = 0x00008000,
		f17   = 0x00010000,
		f18   = 0x00020000,
		f19   = 0x00040000,
		f20   = 0x00080000,
		f21   = 0x00100000,
		f22   = 0x00200000,
		f23   = 0x00400000,
		f24   = 0x00800000,
		f25   = 0x01000000,
		f26   = 0x02000000,
		f27   = 0x04000000,
		f28   = 0x08000000,
		f29   = 0x10000000,
		f30   = 0x20000000,
		f31   = 0x40000000,
	}
}
