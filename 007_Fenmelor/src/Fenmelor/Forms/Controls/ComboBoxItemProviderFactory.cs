/*
 * Maps an arbitrary object to the combo box item provider that wraps it, so a control can be
 * filled from either one data-model entity or a sequence of them without knowing the type in
 * advance. Both overloads test the object against a fixed list of interfaces in turn, each
 * single-entity test directly before the matching sequence test, and build the provider for the
 * first match. The second overload also hands schedule slots to those providers that take them.
 * Each call builds a new provider and nothing is shared between calls; an unrecognised object
 * yields null rather than an exception.
 */
using System.Collections.Generic;
using Fenmelor.DataModel;
namespace Fenmelor.Forms.Controls
{
    public static class ComboBoxItemProviderFactory
    {
        /// <summary>
        /// Builds a provider without schedule slots. Each `is` test is false for null, so a null
        /// argument falls through every branch and returns null. Because IEnumerable&lt;T&gt; is
        /// covariant, a list of a concrete entity class also passes the sequence test for an
        /// interface it implements. An object or sequence that fits several of these interfaces is
        /// taken by whichever test comes first in this order.
        /// </summary>
        public static IComboBoxItemProvider CreateProvider(object o)
        {
            if (o is ITeacher)
            {
                return new ComboBoxTeacherItemProvider((ITeacher)o);
            }

            if (o is IEnumerable<ITeacher>)
            {
                return new ComboBoxTeacherItemProvider((IEnumerable<ITeacher>)o);
            }

            if (o is IClass)
            {
                return new ComboBoxClassItemProvider((IClass)o);
            }

            if (o is IEnumerable<IClass>)
            {
                return new ComboBoxClassItemProvider((IEnumerable<IClass>)o);
            }

            if (o is IRoom)
            {
                return new ComboBoxRoomItemProvider((IRoom)o);
            }

            if (o is IEnumerable<IRoom>)
            {
                return new ComboBoxRoomItemProvider((IEnumerable<IRoom>)o);
            }

            if (o is ISubject)
            {
                return new ComboBoxSubjectItemProvider((ISubject)o);
            }

            if (o is IEnumerable<ISubject>)
            {
                return new ComboBoxSubjectItemProvider((IEnumerable<ISubject>)o);
            }

            if (o is IRoomGroup)
            {
                return new ComboBoxRoomGroupItemProvider((IRoomGroup)o);
            }

            if (o is IEnumerable<IRoomGroup>)
            {
                return new ComboBoxRoomGroupItemProvider((IEnumerable<IRoomGroup>)o);
            }

            if (o is IStudent)
            {
                return new ComboBoxStudentItemProvider((IStudent)o);
            }

            if (o is IEnumerable<IStudent>)
            {
                return new ComboBoxStudentItemProvider((IEnumerable<IStudent>)o);
            }

            if (o is IStudentGroup)
            {
                return new ComboBoxStudentGroupItemProvider((IStudentGroup)o);
            }

            if (o is IEnumerable<IStudentGroup>)
            {
                return new ComboBoxStudentGroupItemProvider((IEnumerable<IStudentGroup>)o);
            }

            if (o is ICorridor)
            {
                return new ComboBoxCorridorItemProvider((ICorridor)o);
            }

            if (o is IEnumerable<ICorridor>)
            {
                return new ComboBoxCorridorItemProvider((IEnumerable<ICorridor>)o);
            }

            if (o is IDepartment)
            {
                return new ComboBoxDepartmentItemProvider((IDepartment)o);
            }

            if (o is IEnumerable<IDepartment>)
            {
                return new ComboBoxDepartmentItemProvider((IEnumerable<IDepartment>)o);
            }

            if (o is ILessonTimeScheme)
            {
                return new ComboBoxLessonTimeSchemeItemProvider((ILessonTimeScheme)o);
            }

            if (o is IEnumerable<ILessonTimeScheme>)
            {
                return new ComboBoxLessonTimeSchemeItemProvider((IEnumerable<ILessonTimeScheme>)o);
            }

            if (o is ILessonSequence)
            {
                return new ComboBoxLessonSequenceItemProvider((ILessonSequence)o);
            }

            if (o is IEnumerable<ILessonSequence>)
            {
                return new ComboBoxLessonSequenceItemProvider((IEnumerable<ILessonSequence>)o);
            }

            if (o is IAbsenceReason)
            {
                return new ComboBoxAbsenceReasonItemProvider((IAbsenceReason)o);
            }

            if (o is IEnumerable<IAbsenceReason>)
            {
                return new ComboBoxAbsenceReasonItemProvider((IEnumerable<IAbsenceReason>)o);
            }

            if (o is IDescription)
            {
                return new ComboBoxDescriptionItemProvider((IDescription)o);
            }

            if (o is IEnumerable<IDescription>)
            {
                return new ComboBoxDescriptionItemProvider((IEnumerable<IDescription>)o);
            }

            if (o is IReductionReason)
            {
                return new ComboBoxReductionReasonItemProvider((IReductionReason)o);
            }

            if (o is IEnumerable<IReductionReason>)
            {
                return new ComboBoxReductionReasonItemProvider((IEnumerable<IReductionReason>)o);
            }

            // A scheduling unit, single or in a sequence, is wrapped by the lesson item provider.
            if (o is ISchedulingUnit)
            {
                return new ComboBoxLessonItemProvider((ISchedulingUnit)o);
            }

            if (o is IEnumerable<ISchedulingUnit>)
            {
                return new ComboBoxLessonItemProvider((IEnumerable<ISchedulingUnit>)o);
            }

            // Only a single filter is recognised; a sequence of filters has no branch of its own
            // and can only be caught by the later IEnumerable<IElement> or string tests, or yield
            // null.
            if (o is ITTElementFilter)
            {
                return new ComboBoxTTElementFilterItemProvider((ITTElementFilter)o);
            }

            if (o is ITeacherGroup)
            {
                return new ComboBoxTeacherGroupItemProvider((ITeacherGroup)o);
            }

            if (o is IEnumerable<ITeacherGroup>)
            {
                return new ComboBoxTeacherGroupItemProvider((IEnumerable<ITeacherGroup>)o);
            }

            // The generic IElement tests come after all the specific ones so that they only catch
            // what no earlier test claimed; moving them up would send to the default provider any
            // entity that implements both IElement and one of the interfaces above.
            if (o is IElement)
            {
                return new ComboBoxDefaultItemProvider((IElement)o);
            }

            if (o is IEnumerable<IElement>)
            {
                return new ComboBoxDefaultItemProvider((IEnumerable<IElement>)o);
            }

            // A string is tested before IEnumerable<string>; a string is itself a sequence of
            // chars, not of strings, so it never passes the second test and needs this branch to
            // get the single-value constructor.
            if (o is string)
            {
                return new ComboBoxStringItemProvider((string)o);
            }

            if (o is IEnumerable<string>)
            {
                return new ComboBoxStringItemProvider((IEnumerable<string>)o);
            }

            // Reached for null and for any object none of the tests recognise, so a caller that
            // reads the result's items without checking for null fails on such input.
            return null;
        }

        /// <summary>
        /// Same dispatch as the first overload, but the slots reach only the teacher, class, room
        /// and student providers; every other provider is built exactly as without slots and the
        /// slots are dropped. This overload has no branches for IStudentGroup, ILessonSequence or
        /// ITTElementFilter, so such an object is handled by a later test it also passes, such as
        /// IElement, or yields null.
        /// </summary>
        public static IComboBoxItemProvider CreateProvider(object o, IEnumerable<ScheduleSlot> slots)
        {
            if (o is ITeacher)
            {
                return new ComboBoxTeacherItemProvider((ITeacher)o, slots);
            }

            if (o is IEnumerable<ITeacher>)
            {
                return new ComboBoxTeacherItemProvider((IEnumerable<ITeacher>)o, slots);
            }

            if (o is IClass)
            {
                return new ComboBoxClassItemProvider((IClass)o, slots);
            }

            if (o is IEnumerable<IClass>)
            {
                return new ComboBoxClassItemProvider((IEnumerable<IClass>)o, slots);
            }

            if (o is IRoom)
            {
                return new ComboBoxRoomItemProvider((IRoom)o, slots);
            }

            if (o is IEnumerable<IRoom>)
            {
                return new ComboBoxRoomItemProvider((IEnumerable<IRoom>)o, slots);
            }

            // From here on the slots argument is not passed on; these providers are constructed as
            // in the first overload.
            if (o is ISubject)
            {
                return new ComboBoxSubjectItemProvider((ISubject)o);
            }

            if (o is IEnumerable<ISubject>)
            {
                return new ComboBoxSubjectItemProvider((IEnumerable<ISubject>)o);
            }

            if (o is IRoomGroup)
            {
                return new ComboBoxRoomGroupItemProvider((IRoomGroup)o);
            }

            if (o is IEnumerable<IRoomGroup>)
            {
                return new ComboBoxRoomGroupItemProvider((IEnumerable<IRoomGroup>)o);
            }

            if (o is IStudent)
            {
                return new ComboBoxStudentItemProvider((IStudent)o, slots);
            }

            if (o is IEnumerable<IStudent>)
            {
                return new ComboBoxStudentItemProvider((IEnumerable<IStudent>)o, slots);
            }

            if (o is ICorridor)
            {
                return new ComboBoxCorridorItemProvider((ICorridor)o);
            }

            if (o is IEnumerable<ICorridor>)
            {
                return new ComboBoxCorridorItemProvider((IEnumerable<ICorridor>)o);
            }

            if (o is IDepartment)
            {
                return new ComboBoxDepartmentItemProvider((IDepartment)o);
            }

            if (o is IEnumerable<IDepartment>)
            {
                return new ComboBoxDepartmentItemProvider((IEnumerable<IDepartment>)o);
            }

            if (o is ILessonTimeScheme)
            {
                return new ComboBoxLessonTimeSchemeItemProvider((ILessonTimeScheme)o);
            }

            if (o is IEnumerable<ILessonTimeScheme>)
            {
                return new ComboBoxLessonTimeSchemeItemProvider((IEnumerable<ILessonTimeScheme>)o);
            }

            if (o is IAbsenceReason)
            {
                return new ComboBoxAbsenceReasonItemProvider((IAbsenceReason)o);
            }

            if (o is IEnumerable<IAbsenceReason>)
            {
                return new ComboBoxAbsenceReasonItemProvider((IEnumerable<IAbsenceReason>)o);
            }

            if (o is IDescription)
            {
                return new ComboBoxDescriptionItemProvider((IDescription)o);
            }

            if (o is IEnumerable<IDescription>)
            {
                return new ComboBoxDescriptionItemProvider((IEnumerable<IDescription>)o);
            }

            if (o is IReductionReason)
            {
                return new ComboBoxReductionReasonItemProvider((IReductionReason)o);
            }

            if (o is IEnumerable<IReductionReason>)
            {
                return new ComboBoxReductionReasonItemProvider((IEnumerable<IReductionReason>)o);
            }

            if (o is ISchedulingUnit)
            {
                return new ComboBoxLessonItemProvider((ISchedulingUnit)o);
            }

            if (o is IEnumerable<ISchedulingUnit>)
            {
                return new ComboBoxLessonItemProvider((IEnumerable<ISchedulingUnit>)o);
            }

            if (o is ITeacherGroup)
            {
                return new ComboBoxTeacherGroupItemProvider((ITeacherGroup)o);
            }

            if (o is IEnumerable<ITeacherGroup>)
            {
                return new ComboBoxTeacherGroupItemProvider((IEnumerable<ITeacherGroup>)o);
            }

            // As in the first overload, the generic element tests act as the fallback after all
            // specific interfaces.
            if (o is IElement)
            {
                return new ComboBoxDefaultItemProvider((IElement)o);
            }

            if (o is IEnumerable<IElement>)
            {
                return new ComboBoxDefaultItemProvider((IEnumerable<IElement>)o);
            }

            if (o is string)
            {
                return new ComboBoxStringItemProvider((string)o);
            }

            if (o is IEnumerable<string>)
            {
                return new ComboBoxStringItemProvider((IEnumerable<string>)o);
            }

            // Null for a null argument or any unrecognised object, as in the first overload.
            return null;
        }
    }
}
