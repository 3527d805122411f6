/*
 * Event argument types for the edit control: one carries the control, the entered text and its
 * data field, the other a clicked link value.
 */
using System;
using Fenmelor.PseudoDataModel;

namespace Fenmelor.Forms.Controls
{
    public class WertEingetragenEventArgs: EventArgs
    {
        public WertEingetragenEventArgs(GpEdit ctrl, string value, IDataField dataField)
        {
            this.ctrl = ctrl;
            this.val = value;
            this.dataField = dataField;
            // Constructing the args already stores the text in the field, so a null dataField
            // throws here.
            this.dataField.Value = value;
        }

        public GpEdit ctrl { get; set; }
        public string val { get; set; }
        public IDataField dataField { get; set; }
    }

    public class LinkAngeklicktEventArgs : EventArgs
    {
        public LinkAngeklicktEventArgs(LinkEnumeration link)
        {
            this.link = link;
        }

        public LinkEnumeration link { get; set; }
    }
}
