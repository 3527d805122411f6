using System.Windows.Forms;
using System.Collections.Generic;
using Fenmelor.DataModel;
using Fenmelor.Lingua;

namespace Fenmelor.Forms
{
	/// <summary>
	/// Formular zur Auswahl von Klassen
	/// - wird Konstruiert mit Liste von DataModel.IClass -
	/// - liefert gewählte Klassen
	/// </summary>
	public partial class ClassFilterForm : UntisDialog
	{
		public IEnumerable<IClass> SelectedClasses { get { return classFilterControl1.SelectedClasses; } }
		public ClassFilterForm (IEnumerable<IClass> classes, IElement AllElements)
		{
			InitializeComponent ();

			PlaceOkCancelButtons();
			// AllElements must come before Classes, because the Classes setter builds the combo
			// items and adds the all-elements entry only when AllElements is already set.
			classFilterControl1.AllElements = AllElements;
			classFilterControl1.Classes = classes;

			this.Text = LingNet.Instance.Txt (1051, 2);	// Klasse
		}
	}

}
