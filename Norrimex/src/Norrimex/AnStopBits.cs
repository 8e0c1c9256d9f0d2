/*
 * Three stop-bit options with fixed integer values 0 to 2.
 */
namespace Norrimex
{
	public enum AnStopBits
	{
		Nessuno = 0,
		Uno = 1,
		Due = 2
	}
}
