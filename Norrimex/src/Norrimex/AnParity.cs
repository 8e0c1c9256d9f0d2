/*
 * Three parity options with fixed integer values 0 to 2.
 */
namespace Norrimex
{
	public enum AnParity
	{
		Nessuna = 0,
		Dispari = 1,
		Pari = 2
	}
}
