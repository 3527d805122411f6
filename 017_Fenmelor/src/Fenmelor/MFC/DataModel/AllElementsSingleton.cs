/*
 * Supplies one shared element object that stands for all elements: Instance builds it lazily on
 * first access, its Name comes from LingNet, and it reports itself as its own AllElements.
 */
using Fenmelor.DataModel;
using Fenmelor.Lingua;


namespace Fenmelor.MFC.DataModel
{
    // --------------------------------------------------------------------------------------
    //                    AllElementsSingleton
    // --------------------------------------------------------------------------------------

    public class AllElementsSingleton : ElementDummyBase, Fenmelor.DataModel.IElement
    {
        /// <summary>
        /// Holds the single object; stays null until Instance is first read.
        /// </summary>
        static Fenmelor.DataModel.IElement s_singletonInstance = null;

        public new static Fenmelor.DataModel.IElement Instance
        {
            get
            {
                // Only the first read constructs the object; every later read returns that same
                // object.
                if (s_singletonInstance == null)
                {
                    s_singletonInstance = new AllElementsSingleton();
                }
                return s_singletonInstance;
            }
        }

        // ------------------------------------------------------------------------------------

        public override string Name
        {
            // The text is looked up on every read, not stored.
            get { return LingNet.Instance.Txt(6029, 1); }
        }

        // ------------------------------------------------------------------------------------

        public override Fenmelor.DataModel.IElement AllElements
        {
            get { return this; }
        }
    }
}
