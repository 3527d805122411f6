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
    public class XmlClass : XmlBaseElement, IClass, ITTClass
    {
        private string longnameField;

        private string aliasField;

        private string forecolorField;

        private string backcolorField;

        private string textField;

        private XmlBaseElementReference class_roomField;

        private XmlBaseElementReference class_departmentField;

        private XmlBaseElementReference class_descriptionField;

        private XmlBaseElementReference class_teacherField;

        private XmlBaseElementReference lessonstableField;

        private int studentsmaleField;

        private bool studentsmaleFieldSpecified;

        private int studentsfemaleField;

        private bool studentsfemaleFieldSpecified;

        private string flagsField;

        private string classlevelField;

        private int begindateField;

        private bool begindateFieldSpecified;

        private int enddateField;

        private bool enddateFieldSpecified;

        private string foreignkeyField;

        private string external_nameField;

        private string timegridField;

        #region interface props

        [XmlIgnore]
        public Color? BackColor => backcolor.ToColor();

        [XmlIgnore]
        public ITTDepartment Department => XmlDepartment;

        [XmlIgnore]
        public Color? ForeColor => forecolor.ToColor();

        [XmlIgnore]
        public ITTLessonsTable LessonsTable => XmlLessonsTable;

        [XmlIgnore()]
        public int ClassLevel
        {
            get
            {
                int level;
                return int.TryParse(classlevel, out level) ? level : 0;
            }
        }

        [XmlIgnore]
        public string LongName => longname;

        [XmlIgnore]
        public int Id { get; set; }

        [XmlIgnore]
        public bool Marked { get; set; }

        [XmlIgnore]
        public bool WebUntisExclude { get; set; }

        [XmlIgnore]
        public bool WebUntisExcludeCentral { get; set; }

        /// <summary>The document gives a class a home room, never a room group.</summary>
        [XmlIgnore]
        public ITTRoomGroup HomeRoomGroup => null;

        [XmlIgnore]
        public string Name => XmlUtils.StripIdPrefix(id);
        #endregion

        [XmlIgnore]
        public XmlDepartment XmlDepartment { get; set; }

        [XmlIgnore]
        public XmlLessonsTable XmlLessonsTable { get; set; }

        [XmlIgnore()]
        public bool Printable
        {
            get
            {
                throw new NotImplementedException();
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

        [XmlIgnore()]
        public System.Collections.Generic.IEnumerable<ITTTeacher> ClassTeachers
        {
            get
            {
                throw new NotImplementedException();
            }
        }

        [XmlIgnore()]
        public ITTRoom HomeRoom
        {
            get
            {
                throw new NotImplementedException();
            }
        }

        public override bool Equals(object obj)
        {
            if ((obj as IClass)?.Name.Equals(Name) == true)
            {
                return true;
            }
            if ((obj as ITTClass)?.Name.Equals(Name) == true)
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

        /// <remarks/>
        public XmlClass()
        {
            this.lessonstableField = new XmlBaseElementReference();
            this.class_teacherField = new XmlBaseElementReference();
            this.class_descriptionField = new XmlBaseElementReference();
            this.class_departmentField = new XmlBaseElementReference();
            this.class_roomField = new XmlBaseElementReference();
        }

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
        public string @alias
        {
            get
            {
                return this.aliasField;
            }
            set
            {
                this.aliasField = value;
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
        public string text
        {
            get
            {
                return this.textField;
            }
            set
            {
                this.textField = value;
            }
        }

        /// <remarks/>
        public XmlBaseElementReference class_room
        {
            get
            {
                return this.class_roomField;
            }
            set
            {
                this.class_roomField = value;
            }
        }

        /// <remarks/>
        public XmlBaseElementReference class_department
        {
            get
            {
                return this.class_departmentField;
            }
            set
            {
                this.class_departmentField = value;
            }
        }

        /// <remarks/>
        public XmlBaseElementReference class_description
        {
            get
            {
                return this.class_descriptionField;
            }
            set
            {
                this.class_descriptionField = value;
            }
        }

        /// <remarks/>
        public XmlBaseElementReference class_teacher
        {
            get
            {
                return this.class_teacherField;
            }
            set
            {
                this.class_teacherField = value;
            }
        }

        /// <remarks/>
        public XmlBaseElementReference lessonstable
        {
            get
            {
                return this.lessonstableField;
            }
            set
            {
                this.lessonstableField = value;
            }
        }

        /// <remarks/>
        public int studentsmale
        {
            get
            {
                return this.studentsmaleField;
            }
            set
            {
                this.studentsmaleField = value;
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool studentsmaleSpecified
        {
            get
            {
                return this.studentsmaleFieldSpecified;
            }
            set
            {
                this.studentsmaleFieldSpecified = value;
            }
        }

        /// <remarks/>
        public int studentsfemale
        {
            get
            {
                return this.studentsfemaleField;
            }
            set
            {
                this.studentsfemaleField = value;
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool studentsfemaleSpecified
        {
            get
            {
                return this.studentsfemaleFieldSpecified;
            }
            set
            {
                this.studentsfemaleFieldSpecified = value;
            }
        }

        /// <remarks/>
        public string flags
        {
            get
            {
                return this.flagsField;
            }
            set
            {
                this.flagsField = value;
            }
        }

        /// <remarks/>
        public string classlevel
        {
            get
            {
                return this.classlevelField;
            }
            set
            {
                this.classlevelField = value;
            }
        }

        /// <remarks/>
        public int begindate
        {
            get
            {
                return this.begindateField;
            }
            set
            {
                this.begindateField = value;
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool begindateSpecified
        {
            get
            {
                return this.begindateFieldSpecified;
            }
            set
            {
                this.begindateFieldSpecified = value;
            }
        }

        /// <remarks/>
        public int enddate
        {
            get
            {
                return this.enddateField;
            }
            set
            {
                this.enddateField = value;
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool enddateSpecified
        {
            get
            {
                return this.enddateFieldSpecified;
            }
            set
            {
                this.enddateFieldSpecified = value;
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

        /// <remarks/>
        public string external_name
        {
            get
            {
                return this.external_nameField;
            }
            set
            {
                this.external_nameField = value;
            }
        }

        /// <remarks/>
        public string timegrid
        {
            get
            {
                return this.timegridField;
            }
            set
            {
                this.timegridField = value;
            }
        }

    }
}
