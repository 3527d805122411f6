using Fenmelor.FrameworkExtensions.Accounting;
using Fenmelor.Model.Timetabling;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Xml.Serialization;
using Administration = Fenmelor.Model.Administration;

namespace Fenmelor.Model.Xml
{
    [Serializable]
    [GeneratedCode("System.Xml", "4.6.1586.0")]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://untis.at/untis/UntisXmlDocument")]
    [XmlRoot(Namespace = "https://untis.at/untis/UntisXmlDocument", IsNullable = true)]
    public partial class XmlTeacher : XmlBaseElement, Administration.ITeacher, ITTTeacher
    {
        private string longnameField;

        private string aliasField;

        private string forenameField;

        private string surnameField;

        private string titleField;

        private string genderField;

        private int birthdateField;

        private bool birthdateFieldSpecified;

        private string statusField;

        private string emailField;

        private string phoneField;

        private string forecolorField;

        private string backcolorField;

        private string textField;

        private string text2Field;

        private string flagsField;

        private string payrollnumberField;

        private XmlBaseElementReference teacher_descriptionField;

        private XmlBaseElementReference teacher_departmentField;

        private XmlBaseElementReference teacher_roomField;

        private List<XmlTeacherQualification> teacher_qualificationsField;

        private string foreignkeyField;

        private string external_nameField;

        [XmlIgnore]
        public IEnumerable<XmlDepartment> XmlDepartments { get; set; }

        [XmlIgnore]
        public Color? BackColor => backcolor.ToColor();

        [XmlIgnore]
        public IEnumerable<ITTDepartment> Departments => XmlDepartments;

        [XmlIgnore]
        public Color? ForeColor => forecolor.ToColor();

        [XmlIgnore]
        public bool IsQuestionMarkTeacher => false;

        [XmlIgnore]
        public string LongName => longname;

        [XmlIgnore]
        public int Id { get; set; }

        [XmlIgnore]
        public int SortKey { get; set; }

        [XmlIgnore]
        public bool Marked { get; set; }

        [XmlIgnore]
        public bool WebUntisExclude { get; set; }

        /// <summary>The document's rooms are not timetable rooms, so a teacher has no home room here.</summary>
        [XmlIgnore]
        public ITTRoom HomeRoom => null;

        [XmlIgnore]
        public ITTRoomGroup HomeRoomGroup => null;

        [XmlIgnore]
        public string Name => XmlUtils.StripIdPrefix(id);

        [XmlIgnore]
        public bool Printable { get; set; } = true;

        [XmlIgnore]
        public bool Valid { get; set; } = true;

        [XmlIgnore]
        public IValue WeeklyTarget { get; set; } = Value.Zero(ValueUnit.UnitsPerWeek);

        public override bool Equals(object obj)
        {
            if ((obj as Administration.ITeacher)?.Name.Equals(Name) == true)
            {
                return true;
            }

            if ((obj as ITTTeacher)?.Name.Equals(Name) == true)
            {
                return true;
            }

            return false;
        }
        public override int GetHashCode() => Name.GetHashCode();

        public override string ToString() => Name;

        public XmlTeacher()
        {
            this.teacher_qualificationsField = new List<XmlTeacherQualification>();
            this.teacher_roomField = new XmlBaseElementReference();
            this.teacher_departmentField = new XmlBaseElementReference();
            this.teacher_descriptionField = new XmlBaseElementReference();
        }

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

        public string forename
        {
            get
            {
                return this.forenameField;
            }
            set
            {
                this.forenameField = value;
            }
        }

        public string surname
        {
            get
            {
                return this.surnameField;
            }
            set
            {
                this.surnameField = value;
            }
        }

        public string title
        {
            get
            {
                return this.titleField;
            }
            set
            {
                this.titleField = value;
            }
        }

        public string gender
        {
            get
            {
                return this.genderField;
            }
            set
            {
                this.genderField = value;
            }
        }

        public int birthdate
        {
            get
            {
                return this.birthdateField;
            }
            set
            {
                this.birthdateField = value;
            }
        }

        [XmlIgnore]
        public bool birthdateSpecified
        {
            get
            {
                return this.birthdateFieldSpecified;
            }
            set
            {
                this.birthdateFieldSpecified = value;
            }
        }

        public string status
        {
            get
            {
                return this.statusField;
            }
            set
            {
                this.statusField = value;
            }
        }

        public string email
        {
            get
            {
                return this.emailField;
            }
            set
            {
                this.emailField = value;
            }
        }

        public string phone
        {
            get
            {
                return this.phoneField;
            }
            set
            {
                this.phoneField = value;
            }
        }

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

        public string text2
        {
            get
            {
                return this.text2Field;
            }
            set
            {
                this.text2Field = value;
            }
        }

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

        public string payrollnumber
        {
            get
            {
                return this.payrollnumberField;
            }
            set
            {
                this.payrollnumberField = value;
            }
        }

        public XmlBaseElementReference teacher_description
        {
            get
            {
                return this.teacher_descriptionField;
            }
            set
            {
                this.teacher_descriptionField = value;
            }
        }

        public XmlBaseElementReference teacher_department
        {
            get
            {
                return this.teacher_departmentField;
            }
            set
            {
                this.teacher_departmentField = value;
            }
        }

        public XmlBaseElementReference teacher_room
        {
            get
            {
                return this.teacher_roomField;
            }
            set
            {
                this.teacher_roomField = value;
            }
        }

        [XmlArrayItem("teacher_qualification", IsNullable = false)]
        public List<XmlTeacherQualification> teacher_qualifications
        {
            get
            {
                return this.teacher_qualificationsField;
            }
            set
            {
                this.teacher_qualificationsField = value;
            }
        }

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
    }
}
