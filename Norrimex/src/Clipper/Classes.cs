/*
 * Enums for polygon clipping: the boolean operation, subject or clip role, fill rule, edge
 * direction and side, and a three-valued flag.
 */
namespace Clipper
{
	internal enum TDirection
	{
		dRightToLeft,
		dLeftToRight
	}

	public enum TClipType
	  {
		ctIntersection,
		ctUnion,
		ctDifference,
		ctXor
	  };

	public enum TPolyType
	  {
		ptSubject,
		ptClip
	  };

	public enum TPolyFillType
	  {
		  pftEvenOdd,
		  pftNonZero
	  };

	internal enum TEdgeSide
	{
		esLeft,
		esRight
	};

	internal enum TTriState
	{
		sFalse,
		sTrue,
		sUndefined
	};
}
