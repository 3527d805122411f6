using System.Collections.Generic;
using System.Linq;
using Fenmelor.FrameworkExtensions;
using Fenmelor.FrameworkExtensions.Collections.Generic;

namespace Fenmelor.Model.Administration
{
	public sealed class LessonContentComparer : IComparer<Lesson>, IEqualityComparer<Lesson>
	{
		/// <summary>
		/// Orders by start, end, subject name, student group name, class count, class names and
		/// text. A null lesson or member sorts first.
		/// </summary>
		public int Compare(Lesson x, Lesson y)
		{
			if (x == null && y == null)
			{
				return 0;
			}
			if (y == null)
			{
				return 1;
			}
			if (x == null)
			{
				return -1;
			}

			//Compare time
			int diff = x.DateRange.Start.CompareTo(y.DateRange.Start);
			if (diff != 0)
			{
				return diff;
			}

			diff = x.DateRange.End.CompareTo(y.DateRange.End);
			if (diff != 0)
			{
				return diff;
			}

			//Compare subject
			if (!EqualityComparer<ISubject>.Default.Equals(x.Subject, y.Subject))
			{
				if (y.Subject == null)
				{
					return 1;
				}
				if (x.Subject == null)
				{
					return -1;
				}
				// Different subjects with the same name compare as 0 here and fall through to the
				// later fields.
				diff = x.Subject.Name.CompareTo(y.Subject.Name);
				if (diff != 0)
				{
					return diff;
				}
			}

			//Compare student group
			if (!EqualityComparer<IStudentGroup>.Default.Equals(x.StudentGroup, y.StudentGroup))
			{
				if (y.StudentGroup == null)
				{
					return 1;
				}
				if (x.StudentGroup == null)
				{
					return -1;
				}
				diff = x.StudentGroup.Name.CompareTo(y.StudentGroup.Name);
				if (diff != 0)
				{
					return diff;
				}
			}

			//Compare classes
			diff = x.Classes.Count - y.Classes.Count;
			if (diff != 0)
			{
				return diff;
			}
			// Both sets are sorted by name and compared pairwise; the first unequal pair decides,
			// and a pair with the same name falls through to the text.
			var differingClassSet = x.Classes.OrderBy(c => c.Name)
									.Zip(y.Classes.OrderBy(c => c.Name))
									.Where(pair => !pair.Item1.Equals(pair.Item2))
									.FirstOrDefault();
			if (differingClassSet != null)
			{
				diff = differingClassSet.Item1.Name.CompareTo(differingClassSet.Item2.Name);
				if (diff != 0)
				{
					return diff;
				}
			}

			//Compare text
			diff = (string.Compare(x.Text, y.Text));
			if (diff != 0)
			{
				return diff;
			}

			return 0;
		}

		public bool Equals(Lesson x, Lesson y)
		{
			if (Compare(x, y) != 0)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Combines the hashes of the scalar fields and of the class set with XOR. Lessons equal by
		/// Compare are meant to hash alike.
		/// </summary>
		public int GetHashCode(Lesson obj)
		{
			return StrongHash.Create(obj.DateRange, obj.Subject, obj.StudentGroup, obj.Text)
				 ^ StrongHash.CollectionCreate(obj.Classes);
		}
	}
}
