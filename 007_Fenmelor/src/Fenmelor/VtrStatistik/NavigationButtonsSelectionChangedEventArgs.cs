/*
 * Event data for a change in the navigation buttons' selection, which carries a tab page index.
 */
namespace Fenmelor.VtrStatistik
{
    public class NavigationButtonsSelectionChangedEventArgs : System.EventArgs
    {

        #region public
        /// <summary>
        /// The field is static, so all instances share one index: setting it on one instance
        /// changes what every instance returns.
        /// </summary>
        protected static int m_tabPageIndex = 0;
        public int tabPageIndex
        {
            get
            { return m_tabPageIndex; }
            set
            { m_tabPageIndex = value; }
        }
        #endregion

        #region constr

        public NavigationButtonsSelectionChangedEventArgs()
        {



        }
        #endregion

    }




}
