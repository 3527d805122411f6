/*
 * Exposes one lazily created ITTHorizon that reports itself as its own GlobalHorizon and reads its
 * start and end times from native memory behind Module1.pDatum.
 */
using System;
using Fenmelor.DataModel;
using Fenmelor.FrameworkExtensions.Collections;
using Fenmelor.Util;

namespace Fenmelor.MFC.DataModel
{
    public class GlobalHorizonWrapper : EntityDummyBase, ITTHorizon
    {
        private static ITTHorizon s_singletonInstance = null;

        protected readonly BindingListEx<ITTEntity> m_pEntities = null;

        public static ITTHorizon Instance {
            get {
                if (s_singletonInstance == null) {
                    s_singletonInstance = new GlobalHorizonWrapper();
                }
                // Context is reassigned to ObjectContext.NativeWrappers on every access, not only
                // on creation, so any value a caller set earlier is replaced.
                s_singletonInstance.Context = ObjectContext.NativeWrappers;
                return s_singletonInstance;
            }
        }

        public virtual string Name { get { return "GlobalHorizon"; } }
        /// <summary>
        /// Reads a CBinDatum located four bytes past pDatum; EndTime reads another at sixteen
        /// bytes.
        /// </summary>
        public virtual DateTime StartTime { get { unsafe { return NetUtils.ConvertBinDatToDateTime((CBinDatum*)((byte*)Module1.pDatum + 4)); } } }
        public virtual DateTime EndTime { get { unsafe { return NetUtils.ConvertBinDatToDateTime((CBinDatum*)((byte*)Module1.pDatum + 16)); }  } }
        public virtual ITTHorizon GlobalHorizon { get { return this; } }
        public virtual System.Collections.Generic.IEnumerable<ITTEntity> Entities { get { return m_pEntities; } }
    }
}
