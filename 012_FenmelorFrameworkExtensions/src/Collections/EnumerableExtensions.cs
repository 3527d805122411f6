using System;
using System.Collections.Generic;
using System.Linq;

namespace Fenmelor.FrameworkExtensions.Collections.Generic
{
	public static class EnumerableExtensions
	{
		public static void ForEach<T>(this IEnumerable<T> source, Action<T> action)
		{
			foreach (T item in source)
				action(item);
		}

		/// <summary>Calls the action with each item and its position, counted from 0.</summary>
		public static void ForEach<T>(this IEnumerable<T> source, Action<T, int> action)
		{
			int index = 0;
			foreach (T item in source)
				action(item, index++);
		}

		/// <summary>The item as a sequence of one.</summary>
		public static IEnumerable<T> Yield<T>(this T item)
		{
			yield return item;
		}

		/// <summary>Pairs the items of both sequences by position, up to the shorter one.</summary>
		public static IEnumerable<Tuple<TFirst, TSecond>> Zip<TFirst, TSecond>(this IEnumerable<TFirst> first, IEnumerable<TSecond> second)
		{
			return first.Zip(second, Tuple.Create);
		}
	}
}
