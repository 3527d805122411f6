using Fenmelor.Model.Administration;
using Fenmelor.Model.Timetabling;

using System;
using System.Drawing;

using System.Xml.Serialization;

namespace Fenmelor.Model.Xml
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "https://untis.at/untis/UntisXmlDocument")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "https://untis.at/untis/UntisXmlDocument", IsNullable = true)]
    public class XmlDepartment : XmlBaseElement, ITTDepartment
    {
        private string longnameField;

        private string forecolorField;

        private string backcolorField;

        private string foreignkeyField;

        #region interface props

        [XmlIgnore]
        public Color? BackColor => backcolor.ToColor();

        [XmlIgnore]
        public Color? ForeColor => forecolor.ToColor();

        [XmlIgnore]
        public string LongName => longname;

        [XmlIgnore]
        public int Id { get; set; }

        [XmlIgnore]
        public bool Marked { get; set; }

        [XmlIgnore]
        public string Name => XmlUtils.StripIdPrefix(id);

        [XmlIgnore()]
        public bool Printable
        {
            get
            {
                return true;
            }
        }

        [XmlIgnore()]
        public int SortKey
        {
            get
            {
                throw new NotImplementedException();
            }
        }

        [XmlIgnore()]
        public bool Valid
        {
            get
            {
                return true;
            }
        }

        public override bool Equals(object obj)
        {
            if ((obj as ITTDepartment)?.Name.Equals(Name) == true)
            {
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            return Name.GetHashCode();
        }

        public override string ToString()
        {
            return Name;
        }

        #endregion

        /// <remarks/>
        public string longname
        {
            get
            {
                return this.longnameField;
            }
            set
            {
                this.longnameField = value;
            }
        }

        /// <remarks/>
        public string forecolor
        {
            get
            {
                return this.forecolorField;
            }
            set
            {
                this.forecolorField = value;
            }
        }

        /// <remarks/>
        public string backcolor
        {
            get
            {
                return this.backcolorField;
            }
            set
            {
                this.backcolorField = value;
            }
        }

        /// <remarks/>
        public string foreignkey
        {
            get
            {
                return this.foreignkeyField;
            }
            set
            {
                this.foreignkeyField = value;
            }
        }
    }
}
