/*
 * Lets the user narrow a set of classes, either by picking a level or by ticking classes directly,
 * and exposes the result as SelectedClasses. Assigning Classes rebuilds both combo boxes, so
 * AllElements must be assigned first for its entry to appear. The level handler and the
 * finished-edit handler both overwrite SelectedClasses, so whichever ran last decides what callers
 * read.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Fenmelor.DataModel;
using Fenmelor.Lingua;
using Fenmelor.Forms.Controls;
using Fenmelor.Forms.Controls.ComboBox;

namespace Fenmelor.Forms
{
	public partial class ClassFilterControl : UntisControl
	{
		private IEnumerable<IClass> _Classes;
		public IEnumerable<IClass> Classes
		{
			get
			{
				return _Classes;
			}
			set
			{
				_Classes = value;
				InitClasses();
			}
		}
		public IElement AllElements { get; set; }

		public IEnumerable<IClass> SelectedClasses { get; protected set; }
		IComboBoxItemProvider AllElementsComboBoxItemProvider { get; set; }
		public ClassFilterControl()
		{
			// This runs before InitializeComponent, so the setter's InitClasses call has to stop
			// at its null check, because the combo boxes do not exist yet.
			Classes = null;
			InitializeComponent();
			InitTexte();

			classLevelComboBox1.SelectedIndexChanged += classLevelComboBox1_SelectedIndexChanged;
			classComboBox1.FinishedEdit += classComboBox1_FinishedEdit;
		}
		protected void InitTexte()
		{
			classLevelLabel1.Text = LingNet.Instance.Txt(11207, 3);
			classLabel1.Text = LingNet.Instance.Txt(1051, 2);
		}
		protected void InitClasses()
		{
			if (Classes == null)
			{
				return;
			}

			List<string> anzeigeValues = new List<string>();
			anzeigeValues.Add(LingNet.Instance.Txt(1908, 1));	// alle Klassen
			// Blank levels are dropped and repeats collapsed, so index 0 is always the all-classes
			// entry. For example, levels "1", "1", "2" and "" give the entries [all-classes text,
			// "1", "2"].
			var levelValues = this.Classes.Where (cl => { return (cl.Level != ""); }).Select (cl => { return (cl.Level); }).Distinct ();

			anzeigeValues.AddRange (levelValues);
			classLevelComboBox1.Items.Clear ();
			classLevelComboBox1.Items.AddRange (anzeigeValues.ToArray ());

			classComboBox1.Clear ();
			if (AllElements != null) {
				AllElementsComboBoxItemProvider = ComboBoxItemProviderFactory.CreateProvider (AllElements);
				classComboBox1.AddItems (AllElementsComboBoxItemProvider.Items);
			}
			classComboBox1.AddItems(ComboBoxItemProviderFactory.CreateProvider (Classes));
			// After Items.Clear the index is -1, so this assignment raises SelectedIndexChanged
			// and sets SelectedClasses to all classes.
			classLevelComboBox1.SelectedIndex = 0;
		}

		private void classLevelComboBox1_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (classLevelComboBox1.SelectedIndex == 0) {
				if (AllElementsComboBoxItemProvider != null) {
					classComboBox1.SetSelectedItem (AllElementsComboBoxItemProvider.Items.First(), false);
				}
				SelectedClasses = this.Classes;
			} else {
				string SelectedClassLevel = classLevelComboBox1.SelectedItem as string;
				// This is a lazy query over Classes, so it runs again each time SelectedClasses is
				// enumerated.
				SelectedClasses =  this.Classes.Where (cl => { return (cl.Level == SelectedClassLevel); });
				classComboBox1.SetSelectedItems (SelectedClasses, false);
			}
		}

		private void classComboBox1_FinishedEdit(object sender, CooleComboBoxFinishedEditEventArgs e)
		{
			var result = new List<IClass> ();

			foreach (IComboBoxItem item in e.SelectedElements) {
				// Picking the AllElements entry discards every other pick and yields an empty
				// list.
				if (item.GetOrigin () == AllElements) {
					result = new List<IClass> ();
					break;
				}
				result.Add (item.GetOrigin () as IClass);
			}

			SelectedClasses = result;
		}
	}
}
