/*
 * Tracks objects in a clean-up list and, when the context is disposed, disposes each entry that
 * implements IDisposable in list order, skipping the rest.
 */
namespace msclr.interop
{
    internal class context_node_base
    {
        public context_node_base()
        {
        }

        /// <summary>
        /// Static, so one value is shared by every instance; it starts as true.
        /// </summary>
        public static bool _Needs_Context = true;
    }

    internal class marshal_context : System.IDisposable
    {
        /// <summary>
        /// Entries are not removed by clean-up, so the list keeps references to disposed objects.
        /// </summary>
        internal readonly System.Collections.Generic.LinkedList<object> _clean_up_list = new System.Collections.Generic.LinkedList<object>();

        public marshal_context()
        {
        }

        private void CleanUp()
        {
            System.IDisposable obj;

            System.Collections.Generic.LinkedList<object>.Enumerator enumerator = _clean_up_list.GetEnumerator();
            // An empty list skips the loop, so disposing a fresh context does nothing.
            if (enumerator.MoveNext())
            {
                do
                {
                    obj = enumerator.Current as System.IDisposable;
                    if (obj != null)
                    {
                        obj.Dispose();
                    }

                } while (enumerator.MoveNext());
            }
        }

        /// <summary>
        /// With disposing false nothing is released; only the public Dispose passes true here.
        /// </summary>
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                CleanUp();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        public class FirstNode
        {
            public FirstNode()
            {
            }
        }

        public class SecondNode
        {
            public SecondNode()
            {
            }
        }
    }
}
