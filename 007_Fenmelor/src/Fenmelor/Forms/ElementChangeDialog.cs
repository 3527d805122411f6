namespace Fenmelor.Forms
{
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Drawing;
  using System.Windows.Forms;
  using System.Linq;
  using Fenmelor.DataModel;
  using Fenmelor.Lingua;
  using Controls;
  using Controls.ComboBox;


  /// <summary>
  /// A dialog offering simple manual conflict solving by taking an element a conflict is tied to and switching this
  /// element to another element of the same type.
  /// </summary>
  public class ElementChangeDialog : UntisDialog
  {
    /// <summary>
    /// The elements of the conflict which can be changed.
    /// </summary>
    protected IEnumerable<IElement> ElementsToChange { get; set; }
    /// <summary>
    /// All available elements.
    /// </summary>
    protected IEnumerable<IElement> AllElements { get; set; }

    /// <summary>
    /// The element which will be changed to another element.
    /// </summary>
    public IElement ElementToChange { get; protected set; }
    /// <summary>
    /// The element the old one will be replaced with.
    /// </summary>
    public IElement SelectedElement { get; protected set; }

    /// <summary>
    /// Passed as the only entry of the used-slot list when the list of replacement elements is
    /// built.
    /// </summary>
    public ScheduleSlot Slot { get; set; }

      
    /// <summary>
    /// Initializes the form with the appropriate data.
    /// </summary>
    public ElementChangeDialog(IEnumerable<IElement> elementsToChange, IEnumerable<IElement> allElements, ScheduleSlot slot)
    {
      this.AllElements = allElements;
      this.ElementsToChange = elementsToChange;
      this.Slot = slot;
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();
      base.PlaceOkCancelButtons();

      // Fill the comboboxes
      if (ElementsToChange.Count() > 0)
      {
        // The first changeable element is preselected. With an empty sequence both selections stay
        // null and neither combobox gets a preselection.
        ElementToChange = ElementsToChange.FirstOrDefault();
        // The replacement starts equal to the old element, so confirming without a choice swaps an
        // element for itself.
        SelectedElement = ElementToChange;
      }

      // Both fills need the comboboxes made by InitializeComponent and ElementToChange set above,
      // which is why they come after both.
      FillElementsToChangeComboBox();
      FillAllElementsComboBox();

      oldElement_comboBox1.FinishedEdit += this.oldElement_comboBox1_FinishedEdit;
      newElement_comboBox1.FinishedEdit += this.newElement_comboBox1_FinishedEdit;

      InitText();
    }

    /// <summary>
    /// Makes the "elems to change" combobox showing only the elements which can be switched.
    /// </summary>
    protected void FillElementsToChangeComboBox()
    {
      oldElement_comboBox1.Clear();
      oldElement_comboBox1.AddElements(ComboBoxItemProviderFactory.CreateProvider(ElementsToChange));

      if (ElementToChange != null)
      {
        // The preselection is matched by the element's name, not by reference.
        this.oldElement_comboBox1.SetSelectedElements(ElementToChange.Name, false);
      }
    }

    /// <summary>
    /// Makes the "all elems" combobox showing all elements of the same type as the first & only element to change.
    /// </summary>
    protected virtual void FillAllElementsComboBox()
    {
      // Virtual so a derived dialog can build a different candidate list; this version passes
      // AllElements as given.
      newElement_comboBox1.Clear();
      List<ScheduleSlot> usedSlots = new List<ScheduleSlot>();
      usedSlots.Add(Slot);
      newElement_comboBox1.AddElements(ComboBoxItemProviderFactory.CreateProvider(AllElements, usedSlots));

      if (ElementToChange != null)
      {
        // The candidate list opens on the element being replaced.
        newElement_comboBox1.SetSelectedElements(ElementToChange.Name, false);
      }
    }
    
    /// <summary>
    /// Initializes all user interface texts.
    /// </summary>
    protected void InitText()
    {
      IElement teacher = ElementsToChange.FirstOrDefault();
      // Only a teacher sets the window title; other kinds keep the designer title, while both
      // labels always use the teacher texts.
      if (teacher != null && teacher is ITeacher)
      {
        this.Text = LingNet.Instance.Txt(LinguaTxt.changeTeacher);
      }

      oldElement_Static.Text = LingNet.Instance.Txt(LinguaTxt.changeTeacher, 2);
      newElement_Static.Text = LingNet.Instance.Txt(LinguaTxt.changeTeacher, 3);
    }

    #region event handlers
    private void oldElement_comboBox1_FinishedEdit(object sender, CooleComboBoxFinishedEditEventArgs e)
    {
      if (e.SelectedElements != null)
      {
        if (e.SelectedElements.Count() > 0)
        {
          // A null or empty selection keeps the previous element; an origin that is not an
          // IElement sets it to null.
          ElementToChange = e.SelectedElements.First().GetOrigin() as IElement;
        }
      }
    }
    private void newElement_comboBox1_FinishedEdit(object sender, CooleComboBoxFinishedEditEventArgs e)
    {
      if (e.SelectedElements != null)
      {
        if (e.SelectedElements.Count() > 0)
        {
          // Same rules as for the element to change.
          SelectedElement = e.SelectedElements.First().GetOrigin() as IElement;
        }
      }
    }
    #endregion



  
    /// <summary>
    /// Initializes the form's user interface elements.
    /// </summary>
    private void InitializeComponent()
    {
      this.oldElement_comboBox1 = new Controls.JalleRia();
      this.oldElement_Static = new Controls.GpStatic();
      this.newElement_comboBox1 = new Controls.JalleRia();
      this.newElement_Static = new Controls.GpStatic();
      this.SuspendLayout();
      // 
      // oldElement_comboBox1
      // 
      this.oldElement_comboBox1.OnlyOneElementPerType = false;
      this.oldElement_comboBox1.PictureBoxEnabled = true;        
      this.oldElement_comboBox1.SelectionMode = Fenmelor.SelectionMode.SINGLESELECT;
      this.oldElement_comboBox1.Location = new Point(199, 22);
      this.oldElement_comboBox1.Name = "oldElement_comboBox1";
      this.oldElement_comboBox1.Size = new Size(189, 21);
      this.oldElement_comboBox1.TabIndex = 8;
      // 
      // oldElement_Static
      // 
      this.oldElement_Static.bIsDragable = false;
      this.oldElement_Static.iMouseDownPosX = 0;
      this.oldElement_Static.iMouseDownPosY = 0;
      this.oldElement_Static.Location = new Point(12, 22);
      this.oldElement_Static.Name = "oldElement_Static";
      this.oldElement_Static.Size = new Size(181, 18);
      this.oldElement_Static.TabIndex = 7;
      this.oldElement_Static.Text = "$OldElement";
      // 
      // newElement_comboBox1
      // 
      this.newElement_comboBox1.OnlyOneElementPerType = false;
      this.newElement_comboBox1.PictureBoxEnabled = true;
      this.newElement_comboBox1.SelectionMode = Fenmelor.SelectionMode.SINGLESELECT;
      this.newElement_comboBox1.Location = new Point(199, 52);
      this.newElement_comboBox1.Name = "newElement_comboBox1";
      this.newElement_comboBox1.Size = new Size(189, 21);
      this.newElement_comboBox1.TabIndex = 10;
      // 
      // newElement_Static
      // 
      this.newElement_Static.bIsDragable = false;
      this.newElement_Static.iMouseDownPosX = 0;
      this.newElement_Static.iMouseDownPosY = 0;
      this.newElement_Static.Location = new Point(12, 52);
      this.newElement_Static.Name = "newElement_Static";
      this.newElement_Static.Size = new Size(181, 18);
      this.newElement_Static.TabIndex = 9;
      this.newElement_Static.Text = "$NewElement";
      // 
      // ElementChangeDialog
      // 
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.ClientSize = new Size(400, 158);
      this.Controls.Add(this.newElement_comboBox1);
      this.Controls.Add(this.newElement_Static);
      this.Controls.Add(this.oldElement_comboBox1);
      this.Controls.Add(this.oldElement_Static);
      this.FormBorderStyle = FormBorderStyle.FixedSingle;      
      this.Name = "ElementChangeDialog";
      this.Text = "ElementChangeDialog";
      this.Controls.SetChildIndex(this.oldElement_Static, 0);
      this.Controls.SetChildIndex(this.oldElement_comboBox1, 0);
      this.Controls.SetChildIndex(this.newElement_Static, 0);
      this.Controls.SetChildIndex(this.newElement_comboBox1, 0);
            
      this.ResumeLayout(false);
      this.PerformLayout();
    }    
        

    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// The combobox for selecting the element to change. This form supports changing more elements of the
    /// same type at once, which is why it's displayed as combobox instead of a static string.
    /// </summary>
    protected Controls.JalleRia oldElement_comboBox1;
    /// <summary>
    /// GUI element showing a descriptive string for the combobox containing the elements to change.
    /// </summary>
    protected Controls.GpStatic oldElement_Static;
    /// <summary>
    /// The combobox to select the new element with (the element the selected one is to be changed to).
    /// </summary>
    protected Controls.JalleRia newElement_comboBox1;
    /// <summary>
    /// GUI element showing a descriptive string for the combobox containing all new possible elements.
    /// </summary>
    protected Controls.GpStatic newElement_Static;
      
    /// <summary>
    /// Cleans up resources which are no longer needed. Called by the system.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }     
  }
}
