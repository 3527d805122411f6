/*
 * Reads qualifications from either direction, by teacher or by subject, as enumerables rather than
 * read-only lists.
 */
using System.Collections.Generic;

namespace Fenmelor.Model.Timetabling
{
	public interface ITTTeacherQualificationDao
	{
		IEnumerable<ITTTeacherQualification> GetQualificationsForTeacher(ITTTeacher teacher);
		IEnumerable<ITTTeacherQualification> GetQualificationsForSubject(ITTSubject subject);
	}
}
