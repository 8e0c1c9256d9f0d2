/*
 * Internal choice among three coordinate systems, numbered implicitly from zero in declared order.
 */
namespace Norrimex
{
    internal enum AnTypeCoord
    {
	    GaussBoaga,
	    UTM,
	    Cartesiane
    }
}
