/*
 * Implements ITTExamDao with Update and Delete methods that return at once, so neither call
 * changes native exam data.
 */
using Serilog;
using Fenmelor.Lingua;
using Fenmelor.MFC.Services;
using Fenmelor.Model.Timetabling;
using Fenmelor.Util;

namespace Fenmelor.MFC.DataModel
{
	public class TTExamWrapperDao : ITTExamDao
	{
		public virtual void Update(ITTExam exam)
		{
		}

		public virtual void Delete(ITTExam exam)
		{
		}
	}
}
