using System;
using C1.Win.C1FlexGrid;

namespace Pelratro
{
    /// <summary>
    /// Ein PelratroGridColumnComparer übernimmt das Sortieren einer Column im zugehörigen HDFlexGrid.
    /// </summary>
    public partial class PelratroGridColumnComparer : PelratroGridComparer, IDisposable
    {
        #region Variables / Properties
        /// <summary>
        /// Arraypointer zum zugehörigen HDFlexGrid.
        /// </summary>
        protected unsafe ARRAY_GridColumnArr* m_arColumns;
        /// <summary>
        /// Arraypointer zum zugehörigen HDFlexGrid.
        /// </summary>
        public unsafe ARRAY_GridColumnArr* Columns
        {
            // Only the pointer is stored; the array itself is not copied, so it must stay valid
            // for as long as this comparer reads it.
            set { m_arColumns = value; }
            get { return m_arColumns; }
        }

        /// <summary>
        /// Speichert die Sorteinstellung der Grid-Column.
        /// </summary>
        protected PelratroGridColumnSortSettings m_sortSetting;
        /// <summary>
        /// Ermittelt oder legt die Sorteinstellung der Grid-Column fest.
        /// </summary>
        public PelratroGridColumnSortSettings Sort
        {
            get { return m_sortSetting; }
            set { m_sortSetting = value; }
        } 
        #endregion

        #region Methoden
        /// <summary>
        /// Gibt nicht verwaltete Ressourcen frei.
        /// </summary>
        /// <param name="disposing">true, um sowohl verwaltete als auch nicht verwaltete Ressourcen freizugeben. false, um nur nicht verwaltete Ressourcen freizugeben.</param>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose(bool disposing)
        {
            // Dispose() passes true; by the dispose pattern, false means the call comes from the
            // finalizer, where other managed objects may already be gone.
            if (disposing)
            {
                // Dispose() suppresses finalization right after this call, so on this path
                // DisposeManaged is the only cleanup that runs.
                DisposeManaged();
            }
            else
            {
                FinalizeUnmanaged();
            }
        }

        /// <summary>
        /// Freigeben der von PelratroGridComparer verwendeten Ressourcen.
        /// </summary>
        public void Dispose()
        {
            // Verwaltete und nicht verwaltete Ressourcen bereinigen
            Dispose(true);
            // Ziel eines möglicherweise ausgeführten Finalisierungsvorgangs verhindern,
            // da alle erforderlichen Schritte zum Bereinigen eines Objekts bereits abgeschlossen wurden
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
