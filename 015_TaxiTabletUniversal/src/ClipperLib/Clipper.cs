/*
 * Public options for polygon clipping and offsetting, plus Path and Paths aliases for lists of
 * IntPoint; the two internal enums are visible only within this assembly.
 */
using System.Collections.Generic;

namespace ClipperLib
{
	using Path = List<IntPoint>;
	using Paths = List<List<IntPoint>>;

	public enum ClipType { ctIntersection, ctUnion, ctDifference, ctXor };
	public enum PolyType { ptSubject, ptClip };
	public enum JoinType { jtSquare, jtRound, jtMiter };
	public enum EndType { etClosedPolygon, etClosedLine, etOpenButt, etOpenSquare, etOpenRound };
	public enum PolyFillType { pftEvenOdd, pftNonZero, pftPositive, pftNegative };

	internal enum Direction { dRightToLeft, dLeftToRight };
	internal enum EdgeSide { esLeft, esRight };
}
