/*
 * Configures the matching engine for lessons: each exchange record becomes a Lesson, nine column
 * ids are listed, each labelled column has its name and type, and field 18 is the key.
 */
using System;
using System.Collections;

namespace Fenmelor.Sync
{
    public partial class EngineLessons : Engine
    {
        public override unsafe Entity GetSyncEntity(CXchgData* pXchgData)
        {
            return new Lesson(pXchgData);
        }

        public override System.Collections.ArrayList GetColumnIds()
        {
            ArrayList arColumns = new ArrayList();

            arColumns.Add(18);      // LSNUMBER
            arColumns.Add(5);       // DSTUNTKEY
            arColumns.Add(8);       // CLDESC
            arColumns.Add(9);       // FAIDESC
            arColumns.Add(10);      // ROOMDESC
            arColumns.Add(49);      // SUBJDESC
            arColumns.Add(13);      // FACH
            arColumns.Add(14);      // FACHT
            // This id has no label here, so GetColumnName falls through to its default for it.
            arColumns.Add(33);

            return arColumns;
        }

        /// <summary>
        /// The exchange field names of the columns; the unlabelled column has none.
        /// </summary>
        public override string GetColumnName(int Id)
        {
            switch (Id)
            {
                case 18:    return "LSNUMBER";
                case 5:     return "DSTUNTKEY";
                case 8:     return "CLDESC";
                case 9:     return "FAIDESC";
                case 10:    return "ROOMDESC";
                case 49:    return "SUBJDESC";
                case 13:    return "FACH";
                case 14:    return "FACHT";
                default:    return "";
            }
        }

        /// <summary>
        /// Only id 18 is typed as int; every other id, including 5 and unknown ids, maps to string.
        /// </summary>
        public override Type GetColumnDataType(int Id)
        {
            switch (Id)
            {
                case 5:     return typeof(string);
                case 18:    return typeof(int);
                default:    return typeof(string);
            }
        }

        public override int GetKeyId()
        {
            // This is the same field that Lesson.Compare uses to decide whether two lessons match.
            return 18;
        }
    }
}
