/*
 * Dialog that collects a new date, a new status and a new Soll value. The status comes either from
 * a free text box or from a list picked in a combo box. Callers fill the list through
 * AddToStatusCombo, set StatusComboActive, may limit the date range, and read the three properties
 * after the dialog closes.
 */
using C1.Win.C1Input;
using Fenmelor.Forms.Controls;
using Fenmelor.Lingua;
using System;
using System.Windows.Forms;

namespace Fenmelor.Forms
{
	/// <summary>
	/// wird verwendet für Dialog "Datum ab, Status neu ändern"
	/// </summary>
	public partial class DlgDatumAbStatusNeu : UntisDialog
	{
		private bool bStatusComboActive;

		// vom Benutzer eingegebener Status
		public string StatusNeu
		{
			get
			{
				if (StatusComboActive)
				{
					// Returns the item's text; the items are the strings added by
					// AddToStatusCombo.
					return comboBox_StatusNeu.SelectedItem.ToString();
				}
				else
				{
					return textBox_StatusNeu.Text;
				}
			}

			set
			{
				if (StatusComboActive)
				{
					comboBox_StatusNeu.SelectedItem = value;
				}
				else
				{
					textBox_StatusNeu.Text = value;
				}
			}
		}

		// vom Benutzer eingegebene Soll-Anwesenheits-Std.
		public string SollNeu
		{
			get
			{
				return textBox_SollNeu.Text;
			}

			set
			{
				textBox_SollNeu.Text = value;
			}
		}

		// vom Benutzer gewähltes Datum
		public DateTime DatumNeu
		{
			get
			{
				return dateTimePicker_DatumNeu.Value;
			}

			set
			{
				dateTimePicker_DatumNeu.Value = value;
			}
		}

		// Status ist Textbox oder Combo
		public bool StatusComboActive
		{
			get
			{
				return bStatusComboActive;
			}

			set
			{
				// Both controls sit at the same position, so only the active one is shown and read
				// by StatusNeu.
				comboBox_StatusNeu.Visible = value;
				textBox_StatusNeu.Visible = !value;
				bStatusComboActive = value;
			}
		}

		// Konstruktor
		public DlgDatumAbStatusNeu()
		{
			InitializeComponent();
			InitText();
			PlaceOkCancelButtons();

			// The mode is set through the property, not the field, so that control visibility
			// matches the flag from the start.
			StatusComboActive = false;

			okButton.DialogResult = DialogResult.OK;
			cancelButton.DialogResult = DialogResult.Cancel;

			okButton.Visible = false;
			cancelButton.Visible = false;
		}

		// Initialisiert alle Texte in der aktuellen Dialog-Version
		public void InitText()
		{
			cancelButton.Text = LingNet.Instance.Txt(9001);
			okButton.Text = LingNet.Instance.Txt(9002);

			label_DatumNeu.Text = LingNet.Instance.Txt(19921, 2);
			label_StatusNeu.Text = LingNet.Instance.Txt(19920, 2);
			label_SollNeu.Text = LingNet.Instance.Txt(19927, 2);
		}

		public void SetDateTimeRange(DateTime MinDate, DateTime MaxDate)
		{
			// DateTimePicker rejects a MinDate above its current MaxDate, so a range lying wholly
			// after an earlier, narrower maximum fails on this first line.
			dateTimePicker_DatumNeu.MinDate = MinDate;
			dateTimePicker_DatumNeu.MaxDate = MaxDate;
		}

		public void AddToStatusCombo(string str)
		{
			comboBox_StatusNeu.Items.Add(str);
		}
	}
}
