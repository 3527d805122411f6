using System.Linq;
using System;
using System.Collections.Generic;
using Fenmelor.Model.Administration;
using Fenmelor.Model.Timetabling;
using Fenmelor.Util;

namespace Fenmelor.MFC.DataModel
{
    /// <summary>
    /// Description whose equality goes by Name rather than by native address.
    /// </summary>
    public unsafe class TTDescriptionWrapper : DescriptionElement, ITTDescription
    {
        public static Dictionary<char, DescriptionTarget> s_mapArt2Target = null;

        public TTDescriptionWrapper(CBeschreibung* pKla, int DatenArt)
            : base(pKla, DatenArt)
        { }

        /// <summary>
        /// Maps a description kind character to the element it describes; the blank kind means
        /// neutral.
        /// </summary>
        static TTDescriptionWrapper()
        {
            s_mapArt2Target = new Dictionary<char, DescriptionTarget>();
            s_mapArt2Target['U'] = DescriptionTarget.SchedulingUnit;
            s_mapArt2Target['L'] = DescriptionTarget.Teacher;
            s_mapArt2Target['R'] = DescriptionTarget.Room;
            s_mapArt2Target['F'] = DescriptionTarget.Subject;
            s_mapArt2Target['K'] = DescriptionTarget.Class;
            s_mapArt2Target['C'] = DescriptionTarget.Cover;
            s_mapArt2Target[' '] = DescriptionTarget.Unspecified;
        }

        /// <summary>
        /// Unknown kinds fall back to Unspecified instead of throwing.
        /// </summary>
        public static DescriptionTarget TargetFromArt(char art)
        {
            if (s_mapArt2Target.ContainsKey(art))
            {
                return s_mapArt2Target[art];
            }
            return DescriptionTarget.Unspecified;
        }

        /// <summary>The elements the description applies to, one kind letter each in its kinds text.</summary>
        public virtual IEnumerable<DescriptionTarget> Targets => NetUtils.ConvertCStringToManaged(&NativeObject->m_strArt).Select(TargetFromArt).Distinct().ToList();

        public virtual bool Valid
        {
            get { return IsValid(); }
        }

        /// <summary>
        /// Equal to any ITTDescription with the same case sensitive Name. GetHashCode is derived
        /// from Name, so equal names hash alike.
        /// </summary>
        public override bool Equals(object obj)
        {
            ITTDescription d = obj as ITTDescription;
            if (d != null)
            {
                if (d.Name.Equals(this.Name))
                {
                    return true;
                }
            }
            return false;
        }

        public override int GetHashCode()
        {
            return Name != null ? Name.GetHashCode() : 0;
        }
    }
}
