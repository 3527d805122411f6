/*
 * Supplies a placeholder IElement whose properties return fixed defaults: empty names, white
 * background, black foreground, sort key zero, printable, and null for AllElements and NoElement.
 * Setters discard their values, so subclasses override only what they need.
 */
using System.Drawing;
using System.Runtime.InteropServices;
using Fenmelor.DataModel;

namespace Fenmelor.MFC.DataModel
{
    public class ElementDummyBase : EntityDummyBase, IElement
    {
        public virtual string Name { get { return ""; } set { } }
        public virtual string LongName { get { return ""; } set { } }
        public virtual Color BackColor { get { return Color.White; } set { } }
        public virtual Color ForeColor { get { return Color.Black; } set { } }
        public virtual int SortKey { get { return 0; } }
        public virtual bool Printable { [return: MarshalAs(UnmanagedType.U1)] get { return true; } }
        public virtual IElement AllElements { get { return null; } }
        public virtual IElement NoElement { get { return null; } }
    }
}
