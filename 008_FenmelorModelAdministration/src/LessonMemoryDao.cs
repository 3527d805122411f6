/*
 * Keeps lessons in memory, indexed both by Id and by IdentityHash(), with one instance per int key
 * handed out by GetDao. Create, Update and the getters copy lessons through Clone so callers never
 * hold the stored instances, while Insert stores the given object as is. Ids and sort keys come
 * from an IIdProvider, which Insert and Clear keep in step with the stored lessons. Every instance
 * method locks on the DAO itself.
 */
using System.Collections.Generic;
using System.Linq;
using Fenmelor.FrameworkExtensions.Collections.Generic;
using Fenmelor.FrameworkExtensions.Profile;

namespace Fenmelor.Model.Administration
{
	public sealed class LessonMemoryDao : ILessonDao
	{
		#region Data

		private Dictionary<int, Lesson> _lessons = new Dictionary<int, Lesson>();
		/// <summary>
		/// Second index over the same stored objects as _lessons, keyed by IdentityHash() instead
		/// of Id.
		/// </summary>
		private Dictionary<int, Lesson> _identityHashLessons = new Dictionary<int, Lesson>();
		private IIdProvider _idProvider = new StandardIdProvider();
		private static Dictionary<int, LessonMemoryDao> _daoRegister = new Dictionary<int, LessonMemoryDao>();

		/// <summary>
		/// Replaces the provider; set it before inserting or creating, since used ids are only
		/// reported to the current provider.
		/// </summary>
		public IIdProvider CustomIdProvider
		{
			set { _idProvider = value; }
		}

		#endregion

		#region ILessonDao members

		public void Insert(Lesson lesson)
		{
			lock (this)
			{
				// Stores the caller's object without cloning and keeps its Id and SortKey;
				// reporting both to the provider keeps later Create calls from reusing them.
				_lessons[lesson.Id] = lesson;
				_identityHashLessons[lesson.IdentityHash()] = lesson;
				_idProvider.AddUsedId(lesson.Id);
				_idProvider.AddUsedSortKey(lesson.SortKey);
			}
		}

		public void Clear()
		{
			lock (this)
			{
				_lessons.Clear();
				_identityHashLessons.Clear();
				_idProvider.Clear();
			}
		}

		public Lesson Create(Lesson lesson)
		{
			lock (this)
			{
				// An Id of zero or below, or one already stored, is replaced by a fresh one; a
				// positive unused Id such as 42 is kept.
				if(lesson.Id <= 0 || _lessons.ContainsKey(lesson.Id))
				{
					lesson.Id = _idProvider.GetNewId();
				}
				// A new sort key is assigned on every Create, overwriting whatever the caller set.
				lesson.SortKey = _idProvider.GetNewSortKey();

				_lessons[lesson.Id] = Clone(lesson);
				// The hash index points at the stored clone, not the caller's object, which
				// Update's reference check relies on.
				_identityHashLessons[lesson.IdentityHash()] = _lessons[lesson.Id];

				// Returns the caller's own object, now carrying the assigned Id and SortKey.
				return lesson;
			}
		}

		public void Delete(Lesson lesson)
		{
			lock (this)
			{
				if (!_lessons.Remove(lesson.Id))
				{
					throw new LessonNotFoundException();
				}
				// Uses the hash of the lesson passed in, so it must match the stored one's for the
				// index entry to go.
				_identityHashLessons.Remove(lesson.IdentityHash());
			}
		}

		public IEnumerable<Lesson> GetAll()
		{
			lock (this)
			{
				// Returns a snapshot list of copies; later changes to the DAO do not show in it.
				return _lessons.Select(pair => Clone(pair.Value)).ToList();
			}
		}

		public Lesson GetById(int id)
		{
			lock (this)
			{
				if (_lessons.ContainsKey(id))
				{
					return Clone(_lessons[id]);
				}
				return null;
			}
		}

		public Lesson GetByIdentityHash(int identityHash)
		{
			lock (this)
			{
				if (_identityHashLessons.ContainsKey(identityHash))
				{
					return Clone(_identityHashLessons[identityHash]);
				}
				return null;
			}
		}

		public void Update(Lesson lesson)
		{
			lock (this)
			{
				if (!_lessons.ContainsKey(lesson.Id))
				{
					throw new LessonNotFoundException();
				}
				// The old identity hash entry is removed before replacing by Id, in case the hash
				// has changed.
				var oldHash = _lessons[lesson.Id].IdentityHash();
				// The old entry is removed only if it still points at this lesson's stored object,
				// so another lesson that now owns the same hash stays indexed.
				if (_identityHashLessons.ContainsKey(oldHash) && ReferenceEquals(_identityHashLessons[oldHash], _lessons[lesson.Id]))
				{
					_identityHashLessons.Remove(oldHash);
				}
				_lessons[lesson.Id] = Clone(lesson);
				_identityHashLessons[lesson.IdentityHash()] = _lessons[lesson.Id];
			}
		}

		#endregion

		#region Static/Singleton

		/// <summary>
		/// Not locked, unlike the instance methods; the same key always returns the same DAO.
		/// </summary>
		public static LessonMemoryDao GetDao(int DatenArt)
		{
			if (_daoRegister.ContainsKey(DatenArt))
			{
				return _daoRegister[DatenArt];
			}
			var instance = new LessonMemoryDao();
			_daoRegister[DatenArt] = instance;
			return instance;
		}

		#endregion

		#region Helper methods

		/// <summary>
		/// Copies the class set and the date range, but shares the subject, student group and class
		/// objects.
		/// </summary>
		private Lesson Clone(Lesson lesson)
		{
			if (lesson == null)
			{
				return null;
			}

			return new Lesson
				   {
					   Id = lesson.Id,
					   Classes = new HashSet<IClass>(lesson.Classes),
					   DateRange = new Fenmelor.FrameworkExtensions.Time.DateRange(lesson.DateRange),
					   SortKey = lesson.SortKey,
					   StudentGroup = lesson.StudentGroup,
					   Subject = lesson.Subject,
					   Text = lesson.Text,
				   };
		}

		#endregion
	}
}
