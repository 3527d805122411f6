using System.Collections.Generic;
using Fenmelor.Model.Administration;

namespace Fenmelor.Model.Timetabling
{
    public interface ITTExamDao
    {
        IReadOnlyList<ITTExam> GetAll();
        ITTExam GetByName(string name);

        /// <param name="active">LEGACY: Specifies whether the exam is "active" i.e. is displayed and should be considered when running the solver. Don't ask...</param>
        ITTExam Create(TTExamCreateParams param, bool active);
        void Update(ITTExam anExam);
        void Delete(ITTExam anExam);
    }
}
