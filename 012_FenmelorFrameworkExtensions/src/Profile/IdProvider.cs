using System;

namespace Fenmelor.FrameworkExtensions.Profile
{
	/// <summary>Hands out ids and sort keys not yet in use.</summary>
	public interface IIdProvider
	{
		int GetNewId();
		int GetNewSortKey();
		void AddUsedId(int id);
		void AddUsedSortKey(int sortKey);
		void Clear();
	}

	/// <summary>Gives ids and sort keys above the highest one used so far, starting at 1.</summary>
	public class StandardIdProvider : IIdProvider
	{
		private int _maxId;
		private int _maxSortKey;

		public int GetNewId() => ++_maxId;

		public int GetNewSortKey() => ++_maxSortKey;

		public void AddUsedId(int id) => _maxId = Math.Max(_maxId, id);

		public void AddUsedSortKey(int sortKey) => _maxSortKey = Math.Max(_maxSortKey, sortKey);

		public void Clear()
		{
			_maxId = 0;
			_maxSortKey = 0;
		}
	}
}
