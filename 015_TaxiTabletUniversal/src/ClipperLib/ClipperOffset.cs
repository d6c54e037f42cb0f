/*
 * Offsets polygons by a distance. Paths are collected with AddPath, and Execute fixes their
 * winding and works out the arc step for round joins from delta and ArcTolerance. It then walks
 * each closed polygon's vertices. For each vertex, OffsetPoint compares the unit normals of the
 * edges before and after it, then writes one shifted point, an inner-corner triple, or a miter,
 * square or round join into the path being built. The per-run state (_src, _dest, _normals, _delta
 * and the trig values) lives in fields, so one instance cannot run two Executes at once.
 */
using System;
using System.Collections.Generic;

namespace ClipperLib
{
	using Path = List<IntPoint>;
	using Paths = List<List<IntPoint>>;

	/// <summary>
	/// Grows (delta &gt; 0) or shrinks (delta &lt; 0) closed polygons and lines by delta units,
	/// joining each corner as the path's JoinType says.
	/// </summary>
	public class ClipperOffset
	{
		private const double TwoPi = Math.PI * 2;
		private const double DefArcTolerance = 0.25;

		/// <summary>
		/// Holds the paths as AddPath cleaned them; FixOrientations reverses them in place, so the
		/// stored lists can change across Execute calls.
		/// </summary>
		private readonly List<(Path Path, JoinType Join, EndType End)> _paths = new();
		private Path _src, _dest;
		private readonly List<(double X, double Y)> _normals = new();
		private double _delta, _sinA, _sin, _cos, _miterLim, _stepsPerRad;

		public double MiterLimit { get; set; }
		public double ArcTolerance { get; set; }

		public ClipperOffset(double miterLimit = 2.0, double arcTolerance = DefArcTolerance)
		{
			MiterLimit = miterLimit;
			ArcTolerance = arcTolerance;
		}

		/// <summary>
		/// Repeated points are dropped, and for a closed polygon a last point equal to the first.
		/// </summary>
		public void AddPath(Path path, JoinType joinType, EndType endType)
		{
			// Consecutive duplicates are removed, so no edge has zero length.
			var newPath = new Path();
			foreach (var pt in path)
				if (newPath.Count == 0 || newPath[newPath.Count - 1] != pt)
					newPath.Add(pt);
			if (endType == EndType.etClosedPolygon)
				while (newPath.Count > 1 && newPath[newPath.Count - 1] == newPath[0])
					newPath.RemoveAt(newPath.Count - 1);
			// Fewer than three distinct points enclose no area, so such a polygon is dropped.
			if (endType == EndType.etClosedPolygon && newPath.Count < 3)
				return;
			_paths.Add((newPath, joinType, endType));
		}

		public void Clear() => _paths.Clear();

		/// <summary>
		/// Closed polygons are offset on their outer side; when the lowest polygon winds clockwise
		/// all closed polygons are reversed first so the outer side is the same for each.
		/// </summary>
		public void Execute(ref Paths solution, double delta)
		{
			solution = new Paths();
			FixOrientations();
			_delta = delta;
			// Below half a unit the rounded result would not move, so the closed polygons are
			// returned as copies.
			if (Math.Abs(delta) < 0.5)
			{
				foreach (var p in _paths)
					if (p.End == EndType.etClosedPolygon)
						solution.Add(new Path(p.Path));
				return;
			}
			// A miter is drawn while its tip stays within MiterLimit × delta of the vertex, and r
			// = 2/MiterLimit² is where it reaches that distance. Limits of 2 or less all use 0.5,
			// which is twice delta.
			_miterLim = MiterLimit > 2 ? 2 / (MiterLimit * MiterLimit) : 0.5;
			// The tolerance is capped at a quarter of |delta|; zero or negative falls back to
			// 0.25.
			double y = ArcTolerance <= 0 ? DefArcTolerance
				: ArcTolerance > Math.Abs(delta) * DefArcTolerance ? Math.Abs(delta) * DefArcTolerance : ArcTolerance;
			// Segments per full circle that keep each chord within the tolerance of the arc: delta
			// 10 with tolerance 0.25 gives π / acos(0.975) ≈ 14.
			double steps = Math.PI / Math.Acos(1 - y / Math.Abs(delta));
			_sin = Math.Sin(TwoPi / steps);
			_cos = Math.Cos(TwoPi / steps);
			_stepsPerRad = steps / TwoPi;
			// A negative delta turns the round-join steps the other way.
			if (delta < 0) _sin = -_sin;

			foreach (var (path, join, end) in _paths)
			{
				_src = path;
				_dest = new Path();
				int len = _src.Count;
				// Only closed polygons are offset.
				if (end != EndType.etClosedPolygon)
					continue;
				_normals.Clear();
				// _normals[j] belongs to the edge from vertex j to j+1, with the last vertex
				// wrapping to the first.
				for (int j = 0; j < len; j++)
					_normals.Add(GetUnitNormal(_src[j], _src[(j + 1) % len]));

				// k starts at the last edge, which ends at vertex 0.
				int k = len - 1;
				for (int j = 0; j < len; j++)
					OffsetPoint(j, ref k, join);
				solution.Add(_dest);
			}
		}

		/// <summary>
		/// Rounds halves away from zero: 2.5 gives 3 and -2.5 gives -3.
		/// </summary>
		private static long Round(double value) => value < 0 ? (long)(value - 0.5) : (long)(value + 0.5);

		private static (double X, double Y) GetUnitNormal(IntPoint pt1, IntPoint pt2)
		{
			double dx = pt2.X - pt1.X;
			double dy = pt2.Y - pt1.Y;
			if (dx == 0 && dy == 0) return (0, 0);
			double f = 1 / Math.Sqrt(dx * dx + dy * dy);
			// Unit normal (dy, -dx), the edge direction turned a quarter turn; a zero-length edge
			// gives (0, 0).
			return (dy * f, -dx * f);
		}

		private void OffsetPoint(int j, ref int k, JoinType jointype)
		{
			var nj = _normals[j];
			var nk = _normals[k];
			var pt = _src[j];
			// Cross product of the two unit normals, the sine of the turn at this vertex; its sign
			// against delta tells an outer corner from an inner one.
			_sinA = nk.X * nj.Y - nj.X * nk.Y;
			if (Math.Abs(_sinA * _delta) < 1.0)
			{
				// Nearly straight: one point is enough.
				double cosA = nk.X * nj.X + nj.Y * nk.Y;
				if (cosA > 0)
				{
					_dest.Add(new IntPoint(Round(pt.X + nk.X * _delta), Round(pt.Y + nk.Y * _delta)));
					// This return skips the k = j at the end, so k keeps naming the earlier edge
					// for the next vertex.
					return;
				}
			}
			else if (_sinA > 1.0) _sinA = 1.0;
			else if (_sinA < -1.0) _sinA = -1.0;

			if (_sinA * _delta < 0)
			{
				// Inner corner: both edge ends and the vertex; the overlap lies inside the result.
				_dest.Add(new IntPoint(Round(pt.X + nk.X * _delta), Round(pt.Y + nk.Y * _delta)));
				_dest.Add(pt);
				_dest.Add(new IntPoint(Round(pt.X + nj.X * _delta), Round(pt.Y + nj.Y * _delta)));
			}
			else
			{
				switch (jointype)
				{
					case JoinType.jtMiter:
						double r = 1 + (nj.X * nk.X + nj.Y * nk.Y);
						if (r >= _miterLim) DoMiter(j, k, r); else DoSquare(j, k);
						break;
					case JoinType.jtSquare: DoSquare(j, k); break;
					case JoinType.jtRound: DoRound(j, k); break;
				}
			}
			// The edge ending at this vertex becomes the previous edge for the next one.
			k = j;
		}

		private void DoSquare(int j, int k)
		{
			var nj = _normals[j];
			var nk = _normals[k];
			var pt = _src[j];
			// Each squared-off point lies delta out along a normal and is pushed sideways by delta
			// times the tangent of a quarter of the turn angle.
			double dx = Math.Tan(Math.Atan2(_sinA, nk.X * nj.X + nk.Y * nj.Y) / 4);
			_dest.Add(new IntPoint(Round(pt.X + _delta * (nk.X - nk.Y * dx)), Round(pt.Y + _delta * (nk.Y + nk.X * dx))));
			_dest.Add(new IntPoint(Round(pt.X + _delta * (nj.X + nj.Y * dx)), Round(pt.Y + _delta * (nj.Y - nj.X * dx))));
		}

		private void DoMiter(int j, int k, double r)
		{
			var nj = _normals[j];
			var nk = _normals[k];
			// The two normals summed and scaled by delta / r land on the point where the two
			// offset edges meet.
			double q = _delta / r;
			_dest.Add(new IntPoint(Round(_src[j].X + (nk.X + nj.X) * q), Round(_src[j].Y + (nk.Y + nj.Y) * q)));
		}

		private void DoRound(int j, int k)
		{
			var nj = _normals[j];
			var nk = _normals[k];
			var pt = _src[j];
			double a = Math.Atan2(_sinA, nk.X * nj.X + nk.Y * nj.Y);
			// The step count is proportional to the turn angle, with at least one step. At about
			// 14 steps per circle a quarter turn gives 3.5, which rounds to 4.
			int steps = Math.Max((int)Round(_stepsPerRad * Math.Abs(a)), 1);
			double x = nk.X, y = nk.Y;
			for (int i = 0; i < steps; ++i)
			{
				_dest.Add(new IntPoint(Round(pt.X + x * _delta), Round(pt.Y + y * _delta)));
				double x2 = x;
				// Rotates (x, y) by one step of 2π/steps; x2 keeps the old x for the y update.
				x = x * _cos - _sin * y;
				y = x2 * _sin + y * _cos;
			}
			// The last point lies exactly on the next edge's normal, which closes the arc.
			_dest.Add(new IntPoint(Round(pt.X + nj.X * _delta), Round(pt.Y + nj.Y * _delta)));
		}

		private void FixOrientations()
		{
			int lowest = -1;
			IntPoint lowestPt = default;
			for (int i = 0; i < _paths.Count; i++)
			{
				if (_paths[i].End != EndType.etClosedPolygon) continue;
				foreach (var pt in _paths[i].Path)
					if (lowest < 0 || pt.Y > lowestPt.Y || (pt.Y == lowestPt.Y && pt.X < lowestPt.X))
					{
						lowest = i;
						lowestPt = pt;
					}
			}
			// The polygon holding that extreme point cannot lie inside another, so its area sign
			// decides the winding for all closed polygons.
			if (lowest >= 0 && Area(_paths[lowest].Path) < 0)
				foreach (var p in _paths)
					if (p.End == EndType.etClosedPolygon)
						p.Path.Reverse();
		}

		private static double Area(Path poly)
		{
			double a = 0;
			// Shoelace sum over each edge (j, i), where j trails i and starts at the last vertex;
			// doubles keep the products from overflowing long.
			for (int i = 0, j = poly.Count - 1; i < poly.Count; j = i++)
				a += ((double)poly[j].X + poly[i].X) * ((double)poly[j].Y - poly[i].Y);
			return -a * 0.5;
		}
	}
}
