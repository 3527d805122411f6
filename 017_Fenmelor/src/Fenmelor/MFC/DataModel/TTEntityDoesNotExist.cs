/*
 * Provides one shared sentinel ITTEntity for an entity that does not exist, created lazily on
 * first access to Instance. Reading Id, Horizon or Deleted, or calling GetVersion, raises a failed
 * NetUtils.Assert and then returns 0, null, true or null respectively.
 */
using Fenmelor.DataModel;
using System.Runtime.InteropServices;
using Fenmelor.Util;

namespace Fenmelor.MFC.DataModel
{
    public class TTEntityDoesNotExist : ObjectWrapperBase, ITTEntity
    {
        protected static TTEntityDoesNotExist s_instance = null;

        /// <summary>
        /// Protected, so the sentinel is obtained through Instance; the wrapped base object is
        /// null.
        /// </summary>
        unsafe protected TTEntityDoesNotExist() : base( null ) { }

        public override int Id { get { NetUtils.Assert(false, "This is the DoesNotExist instance."); return 0; } }

        public static ITTEntity Instance {
            get {
                if (s_instance == null) {
                    s_instance = new TTEntityDoesNotExist();
                }
                return s_instance;
            }
        }


        public virtual ITTHorizon Horizon { get { NetUtils.Assert(false, "This is the DoesNotExist instance."); return null; } }
        public virtual bool Deleted { [return: MarshalAs(UnmanagedType.U1)] get { NetUtils.Assert(false, "This is the DoesNotExist instance."); return true; } }
        /// <summary>
        /// Valid without an assert: returns the same shared instance.
        /// </summary>
        public virtual ITTEntity DoesNotExist { get { return TTEntityDoesNotExist.Instance; } }

        public virtual ITTEntity GetVersion( ITTHorizon horizon ) { NetUtils.Assert( false, "This is the DoesNotExist instance." ); return null; }
    }
}
