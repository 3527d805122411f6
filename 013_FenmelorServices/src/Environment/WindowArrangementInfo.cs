/*
 * Named set of window layouts that WindowService saves and restores; two arrangements are equal
 * when name and windows match.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Fenmelor.Services.Environment
{
    sealed public class WindowArrangementInfo
    {
        /// <summary>
        /// Konstruktor der Klasse
        /// </summary>
        public WindowArrangementInfo()
        {
            // Starting from an empty name and set, Equals and GetHashCode work on a new instance
            // without null checks.
            Name = "";
            WindowInfos = new HashSet<WindowInfo>();
        }

        /// <summary>
        /// Der Name der Arrangements.
        /// </summary>
        public string Name
        {
            get;
            set;
        }

        /// <summary>
        /// Alle relevanten Fenster.
        /// </summary>
        public HashSet<WindowInfo> WindowInfos
        {
            get;
            set;
        }

        public override bool Equals(object obj)
        {

            var other = obj as WindowArrangementInfo;
            // Windows are compared in the sets' enumeration order with WindowInfo.Equals; the hash
            // uses only Name, so equal arrangements share it.
            if (other != null && other.Name.Equals(Name) && other.WindowInfos.SequenceEqual(WindowInfos))
            {
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            return Name.GetHashCode();
        }
    }
}
