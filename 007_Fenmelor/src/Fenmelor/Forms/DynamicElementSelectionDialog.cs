/*
 * Builds a dialog whose rows of labelled CooleComboBox selectors are added at runtime. Each
 * AddElementSelection overload reduces its arguments to the six-parameter form: a single slot
 * becomes a one-element list, and a missing pool becomes the ordered elements of type T. That form
 * creates the combo, fills it through ComboBoxItemProviderFactory, creates its label and lays out
 * both through AddControl. Combos maps each identifier to its combo and backs every lookup.
 * CombosWithoutSlots marks the combos whose slot list was empty of real slots. The
 * ModifyElementSelection methods swap items or slots but put the earlier selection back.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Fenmelor.DataModel;
using Fenmelor.Forms.Controls;

namespace Fenmelor.Forms
{
    public class DynamicElementSelectionDialog : UntisDialog
    {
        /// <summary>
        /// Keyed by the combo identifier, which is also the combo's Name. AddControl uses
        /// Dictionary.Add, so adding the same identifier twice throws.
        /// </summary>
        protected Dictionary<string, Fenmelor.Forms.Controls.CooleComboBox> Combos;
        /// <summary>
        /// Holds the combos from Combos that were last given a null slot list or a list with one
        /// null entry. UpdateCombosWithoutSlot keeps it current, and IsComboWithoutSlot reads it.
        /// </summary>
        protected Dictionary<string, Fenmelor.Forms.Controls.CooleComboBox> CombosWithoutSlots;
        
        // ctor
        public DynamicElementSelectionDialog()
        {
            InitializeComponent();
            InitControlCollection();
        }

        /// <summary>
        /// Replaces both maps with empty ones and so forgets every combo registered before.
        /// LessonElementChangeDialog calls it again after its own designer setup.
        /// </summary>
        protected void InitControlCollection()
        {
            Combos = new Dictionary<string, Fenmelor.Forms.Controls.CooleComboBox>();
            CombosWithoutSlots = new Dictionary<string, Controls.CooleComboBox>();
        }
        
        public void AddElementSelection<T>(string ComboIdentifier, string Label, bool bMultiSelect)
        {
            // The cast selects the List<ScheduleSlot> overload. A bare null would be ambiguous
            // between the slot, slot-list and pool overloads.
            AddElementSelection<T>(ComboIdentifier, Label, (List<ScheduleSlot>)null, bMultiSelect);
        }

        /// <summary>
        /// A non-null slot is wrapped in a one-element list. A null slot stays a null list, so the
        /// combo is recorded as slotless.
        /// </summary>
        public void AddElementSelection<T>(string ComboIdentifier, string Label, ScheduleSlot slot, bool bMultiSelect)
        {
            List<ScheduleSlot> slots = null;
            if (slot != null)
            {
                slots = new List<ScheduleSlot>();
                slots.Add(slot);
            }
            AddElementSelection<T>(ComboIdentifier, Label, slots, bMultiSelect);
        }

        /// <summary>
        /// With no pool given, the choices are the ordered elements of type T from
        /// ObjectContext.NativeWrappers.
        /// </summary>
        public void AddElementSelection<T>(string ComboIdentifier, string Label, List<ScheduleSlot> slots, bool bMultiSelect)
        {
            var elems = ObjectContext.NativeWrappers.GetOrderedElements<T>();
            AddElementSelection<T>(ComboIdentifier, Label, elems, slots, bMultiSelect);
        }

        public void AddElementSelection<T>(string ComboIdentifier, string Label, IEnumerable<T> selectionPool, bool bMultiSelect)
        {
            // The cast selects the single-slot overload, for the same ambiguity as in the first
            // overload.
            AddElementSelection<T>(ComboIdentifier, Label, selectionPool, (ScheduleSlot)null, bMultiSelect);
        }

        public void AddElementSelection<T>(string ComboIdentifier, string Label, IEnumerable<T> selectionPool, ScheduleSlot slot, bool bMultiSelect)
        {
            List<ScheduleSlot> slots = null;
            if (slot != null)
            {
                slots = new List<ScheduleSlot>();
                slots.Add(slot);
            }
            AddElementSelection<T>(ComboIdentifier, Label, selectionPool, slots, bMultiSelect);
        }

        /// <summary>
        /// The steps must run in this order. AddNewCombobox sets the Name that AddControl uses as
        /// the key in Combos. UpdateCombosWithoutSlot runs last because it finds the combo through
        /// Combos.
        /// </summary>
        public void AddElementSelection<T>(string ComboIdentifier, string Label, IEnumerable<T> selectionPool, List<ScheduleSlot> slots, bool bMultiSelect)
        {
            Controls.CooleComboBox Box = null;
            AddNewCombobox(bMultiSelect, ComboIdentifier, ref Box);
            Box.AddItems(ComboBoxItemProviderFactory.CreateProvider(selectionPool, slots));             
            
            Fenmelor.Forms.Controls.GpStatic Lbl = null;
            AddNewLabel(Label, ref Lbl);

            AddControl(ref Box, ref Lbl);
            
            UpdateCombosWithoutSlot(ComboIdentifier, slots);
        }

        /// <summary>
        /// A combo counts as slotless when the slot sequence is null or holds exactly one element
        /// that is null. For example, a list holding one null marks the combo, and a later list
        /// with one real slot removes the mark. An empty, non-null sequence counts as having slots.
        /// An identifier missing from Combos is never added.
        /// </summary>
        protected void UpdateCombosWithoutSlot(string ComboIdentifier, IEnumerable<ScheduleSlot> slots)
        {
            bool bNeedsAdding = false;
            if (slots == null)
            {
                bNeedsAdding = true;
            } 
            else if (slots.Count() == 1 && slots.First() == null)
            {
                bNeedsAdding = true;
            }            

            Controls.CooleComboBox box = null;
            bool bFoundInDict = CombosWithoutSlots.TryGetValue(ComboIdentifier, out box);

            if (!bNeedsAdding)
            {
                if (bFoundInDict)
                    CombosWithoutSlots.Remove(ComboIdentifier);
            } else
            {
                if (!bFoundInDict)
                {
                    var cb = GetCombo(ComboIdentifier);
                    if (cb == null)
                        return;

                    CombosWithoutSlots.Add(ComboIdentifier, cb);
                }
            }

        }

        /// <summary>
        /// The selection is read before Clear and applied again after the new items are in, so
        /// rebuilding the list keeps what was picked. An unknown identifier does nothing.
        /// </summary>
        public void ModifyElementSelection<T>(string ComboIdentifier, IEnumerable<T> selectionPool, IEnumerable<ScheduleSlot> slots)
        {
            var cb = GetCombo(ComboIdentifier);
            if (cb == null)
                return;

            IEnumerable<IElement> elemBefore = GetSelectedElements(ComboIdentifier);

            cb.Clear();
            cb.AddItems(ComboBoxItemProviderFactory.CreateProvider(selectionPool, slots));

            UpdateCombosWithoutSlot(ComboIdentifier, slots);

            SetSelectedElements(ComboIdentifier, elemBefore);
        }

        /// <summary>
        /// The existing items stay and only their schedule slots change. The selection is kept
        /// across the change the same way as in the overload above.
        /// </summary>
        public void ModifyElementSelection(string ComboIdentifier, IEnumerable<ScheduleSlot> slots)
        {
            var cb = GetCombo(ComboIdentifier);
            if (cb == null)
                return;

            IEnumerable<IElement> elemBefore = GetSelectedElements(ComboIdentifier);
            
            cb.SetScheduleSlots(slots);

            UpdateCombosWithoutSlot(ComboIdentifier, slots);

            SetSelectedElements(ComboIdentifier, elemBefore);
        }

        /// <summary>
        /// LessonElementChangeDialog uses this to skip slotless combos when it switches between the
        /// current slot and all slots.
        /// </summary>
        public bool IsComboWithoutSlot(string ComboIdentifier)
        {
            Controls.CooleComboBox box = null;
            return CombosWithoutSlots.TryGetValue(ComboIdentifier, out box);
        }

        /// <summary>
        /// The label text also becomes the label's control Name.
        /// </summary>
        protected void AddNewLabel(string Label, ref Fenmelor.Forms.Controls.GpStatic Lbl)
        {
            Lbl = new Fenmelor.Forms.Controls.GpStatic();
            Lbl.Name = Label;
            Lbl.Text = Label;
        }

        /// <summary>
        /// The identifier becomes the combo's Name, and AddControl later uses that Name as its key
        /// in Combos.
        /// </summary>
        protected void AddNewCombobox(bool bMultiSelect, string ComboIdentifier, ref Controls.CooleComboBox Box)
        {
            Box = new Fenmelor.Forms.Controls.CooleComboBox();
            Box.Name = ComboIdentifier;

            if (bMultiSelect)
                Box.SelectionMode = Fenmelor.Forms.Controls.CooleComboBoxSelectionModeEnum.Multiple;
            else
                Box.SelectionMode = Fenmelor.Forms.Controls.CooleComboBoxSelectionModeEnum.Single;
        }
        
        /// <summary>
        /// An unknown identifier is ignored. The sequence is passed to SetSelectedItems as given,
        /// with false as the second argument.
        /// </summary>
        public void SetSelectedElements(string ComboIdentifier, IEnumerable<IElement> selectedElems)
        {
            Controls.CooleComboBox box = GetCombo(ComboIdentifier);
            if (box == null)
                return;

            box.SetSelectedItems((IEnumerable)selectedElems, false);
        }

        /// <summary>
        /// Always builds a one-element list, even when selectedElem is null.
        /// </summary>
        public void SetSelectedElement(string ComboIdentifier, IElement selectedElem)
        {
            List<IElement> selectedElements = new List<IElement>();
            selectedElements.Add(selectedElem);
            SetSelectedElements(ComboIdentifier, selectedElements);
        }

        /// <summary>
        /// Returns null for an unknown identifier, but an empty list when nothing is selected. Each
        /// selected item is mapped back through IComboBoxItem.GetOrigin, and an origin that is not
        /// an IElement becomes a null entry.
        /// </summary>
        public IEnumerable<IElement> GetSelectedElements(string ComboIdentifier)
        {
            Controls.CooleComboBox box = GetCombo(ComboIdentifier);
            if (box == null)
                return null;

            var items = box.GetSelectedItems(null);
            List<IElement> selectedElems = new List<IElement>();
            foreach (var item in items)
            {
                IElement elem = (item as Controls.IComboBoxItem).GetOrigin() as IElement;
                selectedElems.Add(elem);
            }

            return selectedElems;
        }

        /// <summary>
        /// Returns null for an unknown identifier or an empty selection. In multi-select mode it
        /// returns only the first selected element.
        /// </summary>
        public Fenmelor.DataModel.IElement GetSelectedElement(string ComboIdentifier)
        {
            IEnumerable<IElement> elements = GetSelectedElements(ComboIdentifier);
            if (elements == null || elements.Count() <= 0)
                return null;

            return elements.First();
        }

        /// <summary>
        /// Returns null when the identifier is not registered, and every public accessor returns
        /// early on that.
        /// </summary>
        protected Controls.CooleComboBox GetCombo(string ComboIdentifier)
        {
            Controls.CooleComboBox Box = null;
            Combos.TryGetValue(ComboIdentifier, out Box);
            return Box;
        }

        /// <summary>
        /// Registers the combo, then places its row below the earlier ones at a pitch of one and a
        /// half combo heights. For example, if Box.Height is 21 the pitch is 31, so the third combo
        /// sits at y = 5 + 2 * 31 = 67. Box.Height is read before the Size below is applied.
        /// </summary>
        protected void AddControl(ref Controls.CooleComboBox Box, ref Fenmelor.Forms.Controls.GpStatic Lbl)
        {
            Combos.Add(Box.Name, Box);

            this.SuspendLayout();

            // The count is taken after the combo is added, so the first combo gets factor 0 and
            // sits at y = 5.
            int iComboCount = Combos.Count;

            int iHeight = (3 * Box.Height) / 2;
            int add1 = 5;
            int iPos = add1 + (iComboCount - 1) * iHeight;

            Box.ArrowKeyOpensForm = true;
            Box.ComboBoxText = "";
            Box.DefaultLabelVisible = true;
            Box.DisplayNameOption = CooleComboBoxDisplayNameEnum.ShortName;
            Box.DisposeFormOnFinishEdit = false;
            Box.InternalText = "";
            Box.Location = new System.Drawing.Point(197, iPos);
            Box.MinSelectCountDisplayCross = 1;
            Box.PictureBoxCrossEnabled = true;
            Box.PictureBoxEnabled = true;
            Box.PictureBoxSpyglassEnabled = true;
            Box.ReturnDisplayNameForGrid = false;
            Box.Size = new System.Drawing.Size(189, 21);
            Box.TabIndex = 12;

            Lbl.bIsDragable = false;
            Lbl.iMouseDownPosX = 0;
            Lbl.iMouseDownPosY = 0;
            Lbl.Location = new System.Drawing.Point(10, iPos);
            Lbl.Size = new System.Drawing.Size(181, 18);
            Lbl.TabIndex = 11;

            Controls.Add(Box);
            Controls.Add(Lbl);
            this.ResumeLayout(false);

            // The form grows by one row pitch so the new row fits. PlaceOkCancelButtons is then
            // called after the resize.
            Size NewSize = this.Size;
            NewSize.Height += iHeight;
            this.Size = NewSize;

            PlaceOkCancelButtons();
        }

        #region COMPONENT DESIGNER
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // DynamicElementSelectionDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(400, 57);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "DynamicElementSelectionDialog";
            this.Text = "ElementSelectionDialog";
            this.ResumeLayout(false);
        }
    }
}
