/*
 * Orders matrix elements, all expected to be classes, by a key that Settings.Gruppierung picks.
 * ABTEILUNGEN uses the sort key of the class's first department, STUNDENTAFELN uses its lessons
 * table's sort key, and any other setting uses the class's own SortKey. A class with no department
 * or no lessons table sorts after those that have one. Settings is read on every call, so changing
 * it changes later comparisons.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using Fenmelor.Forms.Support;
using Fenmelor.DataModel;

namespace Fenmelor.Forms.Controls
{
    internal class LessonMatrixClassComparer : IComparer<IElement>
    {
        public LessonMatrixSettings Settings
        {
            get;
            set;
        }

        public LessonMatrixClassComparer(LessonMatrixSettings einstellungen)
        {
            Settings = einstellungen;
        }

        public int Compare(IElement el1, IElement el2)
        {
            // The as casts give null for an element that is not an IClass, and the member access
            // below then throws.
            IClass cls1 = el1 as IClass;
            IClass cls2 = el2 as IClass;

            if (Settings.Gruppierung == LessonMatrixSettings.GruppierungEnum.ABTEILUNGEN)
            {
                if (cls1.Departments.Count() == 0 && cls2.Departments.Count() == 0)
                {
                    return 0;
                }
                else if (cls1.Departments.Count() == 0)
                {
                    // A class without departments goes after one with departments: cls1 empty and
                    // cls2 non-empty gives 1, and the reverse gives -1.
                    return 1;
                }
                else if (cls2.Departments.Count() == 0)
                {
                    return -1;
                }
                else
                {
                    // Only the first department's SortKey counts, so departments after the first
                    // never affect the order.
                    if (cls1.Departments.FirstOrDefault().SortKey < cls2.Departments.FirstOrDefault().SortKey)
                    {
                        return -1;
                    }
                    else if (cls1.Departments.FirstOrDefault().SortKey > cls2.Departments.FirstOrDefault().SortKey)
                    {
                        return 1;
                    }
                    else
                    {
                        return 0;
                    }
                } 
            }

            else if (Settings.Gruppierung == LessonMatrixSettings.GruppierungEnum.STUNDENTAFELN)
            {
                if (cls1.LessonsTable == null && cls2.LessonsTable == null)
                {
                    return 0;
                }
                else if (cls1.LessonsTable == null)
                {
                    // A missing lessons table works like an empty department list: that class goes
                    // to the end.
                    return 1;
                }
                else if (cls2.LessonsTable == null)
                {
                    return -1;
                }
                else
                {
                    if (cls1.LessonsTable.SortKey < cls2.LessonsTable.SortKey)
                    {
                        return -1;
                    }
                    else if (cls1.LessonsTable.SortKey > cls2.LessonsTable.SortKey)
                    {
                        return 1;
                    }
                    else
                    {
                        return 0;
                    }
                }
            }
            else
            {

                // This is the fallback for any grouping other than the two above.
                if (cls1.SortKey < cls2.SortKey)
                {
                    return -1;
                }
                else if (cls1.SortKey > cls2.SortKey)
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
            }
        }
    }
}
