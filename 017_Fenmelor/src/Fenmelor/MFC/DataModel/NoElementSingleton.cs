/*
 * Supplies one shared element object that stands for no element: Instance builds it lazily on
 * first access and returns that same object afterwards, its Name is empty, and it reports itself
 * as its own NoElement.
 */
using Fenmelor.DataModel;


namespace Fenmelor.MFC.DataModel
{
    // --------------------------------------------------------------------------------------
    //                    NoElementSingleton
    // --------------------------------------------------------------------------------------

    public class NoElementSingleton : ElementDummyBase, Fenmelor.DataModel.IElement
    {
        /// <summary>
        /// Null until Instance is first read; after that it holds the one object.
        /// </summary>
        static Fenmelor.DataModel.IElement s_singletonInstance = null;

        public new static Fenmelor.DataModel.IElement Instance
        {
            get
            {
                if (s_singletonInstance == null)
                {
                    s_singletonInstance = new NoElementSingleton();
                }
                return s_singletonInstance;
            }
        }

        // ------------------------------------------------------------------------------------

        public override string Name
        {
            // Returns an empty string rather than a looked-up text.
            get { return ""; }
        }

        // ------------------------------------------------------------------------------------

        public override Fenmelor.DataModel.IElement NoElement
        {
            get { return this; }
        }
    }
}
