
namespace Fenmelor.Forms.Controls
{
    public class JalleRiaToolbar : JalleRia
    {
        /// <summary>
        /// Shows the clear icon when at least MinSelectCountDisplayCross items are chosen, or when
        /// the single chosen item is a timetable filter; never while PictureBoxCrossEnabled is
        /// false.
        /// </summary>
        protected override bool IsDeleteCrossIconToShow()
        {
            if (this.PictureBoxCrossEnabled)
            {
                if (this.SelectionCount >= this.MinSelectCountDisplayCross)
                {
                    return true;
                }
                else if (this.SelectionCount == 1)
                {
                    // A komboböngészőben (ahogy az eddig volt)
                    // jelenik meg az X ikon akkor is,
                    //  ha
                    //  1. csak 1 elem van
                    //  2. az már picked
                    IComboBoxItem item = ChosenElements[0];
                    // A null first element falls through to false.
                    if (item != null && item.TypeKey == CooleComboBoxItemTypeEnum.TypeTimetableElementFilter)
                    {
                        return true;
                    }
                }
            }

            return false;

        }

    }
}
