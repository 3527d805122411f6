/*
 * Adds timetable identity to LessonsTableElement by name: two tables are equal when their names
 * match exactly, and the hash code is the name's hash, so Equals and GetHashCode agree. This
 * replaces the holder's address-based equality. Valid forwards to the holder's IsValid.
 */
using System;
using Fenmelor.MFC.Services;
using Fenmelor.Model.Administration;
using Fenmelor.Model.Timetabling;
using Fenmelor.Util;

namespace Fenmelor.MFC.DataModel
{
    /// <summary>
    /// Represents managed wrapper for the class CStTafel.
    /// </summary>
    public class TTLessonsTableWrapper :
        LessonsTableElement,
        ITTLessonsTable
    {
        //
        // CONSTRUCTOR
        //

        public unsafe TTLessonsTableWrapper(
            CStTafel* pLessonTable,
            int DatenArt)
            : base(pLessonTable, DatenArt)
        {
        }

        //
        // Properties
        //

        public virtual bool Valid
        {
            get
            {
                return IsValid();
            }
        }

        //
        // Methods
        //

        public override bool Equals(object obj)
        {
            ITTLessonsTable table = obj as ITTLessonsTable;

            // Case-sensitive comparison of the converted names; the native pointers are not
            // compared at all.
            if (table != null && table.Name.Equals(Name))
                return true;

            return false;
        }

        public override int GetHashCode()
        {
            // Hashes the freshly converted name on each call, matching the name-based Equals.
            return Name.GetHashCode();
        }
    }
}
