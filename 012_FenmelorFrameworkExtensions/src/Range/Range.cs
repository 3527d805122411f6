using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Fenmelor.FrameworkExtensions.Range
{
	/// <summary>A range of points, both ends included; After and Before are its outer neighbours.</summary>
	public interface IRange<T>
	{
		T Start { get; }
		T End { get; }
		T After { get; }
		T Before { get; }
		bool Contains(T point);
		bool Contains(IRange<T> other);
		bool IntersectsWith(IRange<T> other);
		bool Touches(IRange<T> other);
	}

	/// <summary>
	/// Decides what a RangeCollection holds when a range is added or removed: given the range and
	/// the ranges of the collection it touches, it returns the ranges that replace those.
	/// </summary>
	public interface IRangeResolver<TRange, T> where TRange : IRange<T>
	{
		IEnumerable<TRange> OnAdd(TRange range, IEnumerable<TRange> touchingRanges);
		IEnumerable<TRange> OnRemove(TRange range, IEnumerable<TRange> touchingRanges);
	}

	/// <summary>A set of ranges kept resolved by its resolver as ranges are added.</summary>
	public class RangeCollection<TRange, T> : IEnumerable<TRange> where TRange : IRange<T>
	{
		private readonly IRangeResolver<TRange, T> _resolver;
		private readonly List<TRange> _ranges = new List<TRange>();

		public RangeCollection(IRangeResolver<TRange, T> resolver)
		{
			_resolver = resolver;
		}

		public void Add(TRange range)
		{
			var touching = _ranges.Where(r => r.Touches(range)).ToList();
			var replacement = _resolver.OnAdd(range, touching).ToList();
			_ranges.RemoveAll(touching.Contains);
			_ranges.AddRange(replacement);
		}

		public IEnumerator<TRange> GetEnumerator() => _ranges.GetEnumerator();

		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
	}

	/// <summary>A range of whole numbers, both ends included.</summary>
	public class IntegerRange
	{
		public IntegerRange(int start, int end)
		{
			Start = start;
			End = end;
		}

		public int Start { get; }
		public int End { get; }

		public override bool Equals(object obj) => obj is IntegerRange other && Start == other.Start && End == other.End;

		public override int GetHashCode() => Start * 397 ^ End;

		public override string ToString() => $"{Start}-{End}";
	}
}
