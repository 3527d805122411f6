using System.Collections;

namespace Fenmelor.FrameworkExtensions
{
	/// <summary>Hash codes combined from several values, null-safe.</summary>
	public static class StrongHash
	{
		public static int Create(params object[] values)
		{
			return Combine(values);
		}

		/// <summary>Ignores the order of the items, so equal sets give equal hashes.</summary>
		public static int CollectionCreate(IEnumerable values)
		{
			unchecked
			{
				int hash = 0;
				if (values != null)
					foreach (object value in values)
						hash += value?.GetHashCode() ?? 0;
				return hash;
			}
		}

		private static int Combine(IEnumerable values)
		{
			unchecked
			{
				int hash = 17;
				foreach (object value in values)
					hash = hash * 31 + (value?.GetHashCode() ?? 0);
				return hash;
			}
		}
	}

	/// <summary>The progress a long-running task reports.</summary>
	public class TaskProgress
	{
	}
}
