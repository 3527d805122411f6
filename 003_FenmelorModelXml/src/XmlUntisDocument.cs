using NodaTime;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Fenmelor.FrameworkExtensions.Time;
using Fenmelor.FrameworkExtensions.Collections.Generic;

namespace Fenmelor.Model.Xml
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [global::System.SerializableAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace = "https://untis.at/untis/UntisXmlDocument")]
    [XmlRoot("document", Namespace = "https://untis.at/untis/UntisXmlDocument", IsNullable = false)]
    public class XmlUntisDocument
    {

        private XmlGeneralSettings generalField;

        private List<XmlTimegridSlot> timeperiodsField;

        private List<XmlDescription> descriptionsField;

        private List<XmlDepartment> departmentsField;

        private List<XmlRoom> roomsField;

        private List<XmlSubject> subjectsField;

        private List<XmlTeacher> teachersField;

        private List<XmlClass> classesField;

        private List<XmlStudent> studentsField;

        private List<XmlStudentGroup> studentgroupsField;

        private List<XmlLessonDateScheme> lesson_date_schemesField;

        private List<XmlLesson> lessonsField;

        private List<XmlReduction> reductionsField;

        private List<XmlReductionReason> reduction_reasonsField;

        private List<XmlLessonsTable> lesson_tablesField;

        private string versionField;

        private int dateField;

        private int timeField;

        [XmlIgnore]
        public XmlHorizon Horizon { get; set; }

        public void SetRelations()
        {
            CreateHorizon();
            SetTeacherRelations();
            SetClassRelations();
            SetStudentGroupRelations();
            SetLessonRelations();
        }
        private void CreateHorizon()
        {
            LocalDate begin = XmlUtils.ParseDate(general.termbegindate);
            LocalDate end = XmlUtils.ParseDate(general.termenddate);
            Horizon = new XmlHorizon
            {
                DateRange = new DateRange(begin, end),
                Id = GetHashCode(),
                Name = general.termname
            };
        }
        private void SetStudentGroupRelations()
        {
            studentgroups
                .Where(sg => sg.classes.Count() > 0)
                .ForEach(sg =>
                {
                    List<string> classIds = sg.classes.Select(cl => cl.id).ToList();
                    sg.XmlClasses = classes.Where(c => classIds.Contains(c.id)).ToList();
                });
        }
        private void SetClassRelations()
        {
            classes
                .Where(c => c.class_department != null && c.class_department.id != null)
                .ForEach(c =>
                {
                    c.XmlDepartment = departments
                        .Where(dep => dep.id.Equals(c.class_department.id))
                        .First();
                });
        }
        private void SetTeacherRelations()
        {
            teachers
                .Where(t => t.teacher_department != null && t.teacher_department.id != null)
                .ForEach(t =>
                {
                    string[] depIds = t.teacher_department.id.Split(' ');
                    t.XmlDepartments = departments
                        .Where(dep => depIds.Contains(dep.id))
                        .ToList();
                });
        }

        private void SetLessonRelations()
        {
            lessons.ForEach(ls =>
            {
                ls.XmlHorizon = Horizon;
                string[] classIds = ls.lesson_classes?.id?.Split(' ');
                ls.XmlClasses = classIds?.Select(id => classes.Where(cl => cl.id.Equals(id)).First()) ?? Enumerable.Empty<XmlClass>();
                if (ls.lesson_subject.id != null)
                {
                    ls.XmlSubject = subjects.Where(s => s.id.Equals(ls.lesson_subject.id)).First();
                }
                if (ls.lesson_teacher.id != null)
                {
                    ls.XmlTeacher = teachers.Where(t => t.id.Equals(ls.lesson_teacher.id)).First();
                }
                if (ls.lesson_studentgroups.id != null)
                {
                    ls.XmlStudentGroup = studentgroups.Where(sg => sg.id.Equals(ls.lesson_studentgroups.id)).First();
                }
            });
        }

        public XmlUntisDocument()
        {
            this.lesson_tablesField = new List<XmlLessonsTable>();
            this.reduction_reasonsField = new List<XmlReductionReason>();
            this.reductionsField = new List<XmlReduction>();
            this.lessonsField = new List<XmlLesson>();
            this.lesson_date_schemesField = new List<XmlLessonDateScheme>();
            this.studentgroupsField = new List<XmlStudentGroup>();
            this.studentsField = new List<XmlStudent>();
            this.classesField = new List<XmlClass>();
            this.teachersField = new List<XmlTeacher>();
            this.subjectsField = new List<XmlSubject>();
            this.roomsField = new List<XmlRoom>();
            this.departmentsField = new List<XmlDepartment>();
            this.descriptionsField = new List<XmlDescription>();
            this.timeperiodsField = new List<XmlTimegridSlot>();
            this.generalField = new XmlGeneralSettings();
        }

        public XmlGeneralSettings general
        {
            get
            {
                return this.generalField;
            }
            set
            {
                this.generalField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("timeperiod", IsNullable = false)]
        public List<XmlTimegridSlot> timeperiods
        {
            get
            {
                return this.timeperiodsField;
            }
            set
            {
                this.timeperiodsField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("description", IsNullable = false)]
        public List<XmlDescription> descriptions
        {
            get
            {
                return this.descriptionsField;
            }
            set
            {
                this.descriptionsField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("department", IsNullable = false)]
        public List<XmlDepartment> departments
        {
            get
            {
                return this.departmentsField;
            }
            set
            {
                this.departmentsField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("room", IsNullable = false)]
        public List<XmlRoom> rooms
        {
            get
            {
                return this.roomsField;
            }
            set
            {
                this.roomsField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("subject", IsNullable = false)]
        public List<XmlSubject> subjects
        {
            get
            {
                return this.subjectsField;
            }
            set
            {
                this.subjectsField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("teacher", IsNullable = false)]
        public List<XmlTeacher> teachers
        {
            get
            {
                return this.teachersField;
            }
            set
            {
                this.teachersField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("class", IsNullable = false)]
        public List<XmlClass> classes
        {
            get
            {
                return this.classesField;
            }
            set
            {
                this.classesField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("student", IsNullable = false)]
        public List<XmlStudent> students
        {
            get
            {
                return this.studentsField;
            }
            set
            {
                this.studentsField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("studentgroup", IsNullable = false)]
        public List<XmlStudentGroup> studentgroups
        {
            get
            {
                return this.studentgroupsField;
            }
            set
            {
                this.studentgroupsField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("lesson_date_scheme", IsNullable = false)]
        public List<XmlLessonDateScheme> lesson_date_schemes
        {
            get
            {
                return this.lesson_date_schemesField;
            }
            set
            {
                this.lesson_date_schemesField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("lesson", IsNullable = false)]
        public List<XmlLesson> lessons
        {
            get
            {
                return this.lessonsField;
            }
            set
            {
                this.lessonsField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("reduction", IsNullable = false)]
        public List<XmlReduction> reductions
        {
            get
            {
                return this.reductionsField;
            }
            set
            {
                this.reductionsField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("reduction_reason", IsNullable = false)]
        public List<XmlReductionReason> reduction_reasons
        {
            get
            {
                return this.reduction_reasonsField;
            }
            set
            {
                this.reduction_reasonsField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("lesson_table", IsNullable = false)]
        public List<XmlLessonsTable> lesson_tables
        {
            get
            {
                return this.lesson_tablesField;
            }
            set
            {
                this.lesson_tablesField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string version
        {
            get
            {
                return this.versionField;
            }
            set
            {
                this.versionField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int date
        {
            get
            {
                return this.dateField;
            }
            set
            {
                this.dateField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int time
        {
            get
            {
                return this.timeField;
            }
            set
            {
                this.timeField = value;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [global::System.SerializableAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace = "https://untis.at/untis/UntisXmlDocument")]
    [global::System.Xml.Serialization.XmlRootAttribute(Namespace = "https://untis.at/untis/UntisXmlDocument", IsNullable = true)]
    public class XmlGeneralSettings
    {

        private string schoolnameField;

        private string schoolnumberField;

        private string schooltypeField;

        private int schoolyearbegindateField;

        private int schoolyearenddateField;

        private string header1Field;

        private string header2Field;

        private string footerField;

        private int termbegindateField;

        private int termenddateField;

        private string termnameField;

        private int week_periodicityField;

        private bool week_periodicityFieldSpecified;

        public string schoolname
        {
            get
            {
                return this.schoolnameField;
            }
            set
            {
                this.schoolnameField = value;
            }
        }

        public string schoolnumber
        {
            get
            {
                return this.schoolnumberField;
            }
            set
            {
                this.schoolnumberField = value;
            }
        }

        public string schooltype
        {
            get
            {
                return this.schooltypeField;
            }
            set
            {
                this.schooltypeField = value;
            }
        }

        public int schoolyearbegindate
        {
            get
            {
                return this.schoolyearbegindateField;
            }
            set
            {
                this.schoolyearbegindateField = value;
            }
        }

        public int schoolyearenddate
        {
            get
            {
                return this.schoolyearenddateField;
            }
            set
            {
                this.schoolyearenddateField = value;
            }
        }

        public string header1
        {
            get
            {
                return this.header1Field;
            }
            set
            {
                this.header1Field = value;
            }
        }

        public string header2
        {
            get
            {
                return this.header2Field;
            }
            set
            {
                this.header2Field = value;
            }
        }

        public string footer
        {
            get
            {
                return this.footerField;
            }
            set
            {
                this.footerField = value;
            }
        }

        public int termbegindate
        {
            get
            {
                return this.termbegindateField;
            }
            set
            {
                this.termbegindateField = value;
            }
        }

        public int termenddate
        {
            get
            {
                return this.termenddateField;
            }
            set
            {
                this.termenddateField = value;
            }
        }

        public string termname
        {
            get
            {
                return this.termnameField;
            }
            set
            {
                this.termnameField = value;
            }
        }

        public int week_periodicity
        {
            get
            {
                return this.week_periodicityField;
            }
            set
            {
                this.week_periodicityField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool week_periodicitySpecified
        {
            get
            {
                return this.week_periodicityFieldSpecified;
            }
            set
            {
                this.week_periodicityFieldSpecified = value;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [global::System.SerializableAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace = "https://untis.at/untis/UntisXmlDocument")]
    [global::System.Xml.Serialization.XmlRootAttribute(Namespace = "https://untis.at/untis/UntisXmlDocument", IsNullable = true)]
    public class XmlReduction
    {

        private string reduction_teacherField;

        private float valueField;

        private string reduction_reasonField;

        private string textField;

        private int begindateField;

        private bool begindateFieldSpecified;

        private int enddateField;

        private bool enddateFieldSpecified;

        private string idField;

        public string reduction_teacher
        {
            get
            {
                return this.reduction_teacherField;
            }
            set
            {
                this.reduction_teacherField = value;
            }
        }

        public float value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }

        public string reduction_reason
        {
            get
            {
                return this.reduction_reasonField;
            }
            set
            {
                this.reduction_reasonField = value;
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

        [System.Xml.Serialization.XmlIgnoreAttribute()]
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

        [System.Xml.Serialization.XmlIgnoreAttribute()]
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

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string id
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [global::System.SerializableAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace = "https://untis.at/untis/UntisXmlDocument")]
    [global::System.Xml.Serialization.XmlRootAttribute(Namespace = "https://untis.at/untis/UntisXmlDocument", IsNullable = true)]
    public class XmlLessonTime
    {

        private int assigned_dayField;

        private int assigned_periodField;

        private bool assigned_periodFieldSpecified;

        private int assigned_dateField;

        private bool assigned_dateFieldSpecified;

        private int assigned_starttimeField;

        private int assigned_endtimeField;

        private XmlBaseElementReference assigned_roomField;

        public XmlLessonTime()
        {
            this.assigned_roomField = new XmlBaseElementReference();
        }

        public int assigned_day
        {
            get
            {
                return this.assigned_dayField;
            }
            set
            {
                this.assigned_dayField = value;
            }
        }

        public int assigned_period
        {
            get
            {
                return this.assigned_periodField;
            }
            set
            {
                this.assigned_periodField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool assigned_periodSpecified
        {
            get
            {
                return this.assigned_periodFieldSpecified;
            }
            set
            {
                this.assigned_periodFieldSpecified = value;
            }
        }

        public int assigned_date
        {
            get
            {
                return this.assigned_dateField;
            }
            set
            {
                this.assigned_dateField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool assigned_dateSpecified
        {
            get
            {
                return this.assigned_dateFieldSpecified;
            }
            set
            {
                this.assigned_dateFieldSpecified = value;
            }
        }

        public int assigned_starttime
        {
            get
            {
                return this.assigned_starttimeField;
            }
            set
            {
                this.assigned_starttimeField = value;
            }
        }

        public int assigned_endtime
        {
            get
            {
                return this.assigned_endtimeField;
            }
            set
            {
                this.assigned_endtimeField = value;
            }
        }

        public XmlBaseElementReference assigned_room
        {
            get
            {
                return this.assigned_roomField;
            }
            set
            {
                this.assigned_roomField = value;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [global::System.SerializableAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace = "https://untis.at/untis/UntisXmlDocument")]
    [global::System.Xml.Serialization.XmlRootAttribute(Namespace = "https://untis.at/untis/UntisXmlDocument", IsNullable = true)]
    public class XmlBaseElementReference
    {

        private string idField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string id
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "https://untis.at/untis/UntisXmlDocument")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "https://untis.at/untis/UntisXmlDocument", IsNullable = true)]
    public class XmlLessonsTableEntry
    {

        private string idField;

        private int min_periodsField;

        private bool min_periodsFieldSpecified;

        private int max_periodsField;

        private bool max_periodsFieldSpecified;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string id
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int min_periods
        {
            get
            {
                return this.min_periodsField;
            }
            set
            {
                this.min_periodsField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool min_periodsSpecified
        {
            get
            {
                return this.min_periodsFieldSpecified;
            }
            set
            {
                this.min_periodsFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int max_periods
        {
            get
            {
                return this.max_periodsField;
            }
            set
            {
                this.max_periodsField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool max_periodsSpecified
        {
            get
            {
                return this.max_periodsFieldSpecified;
            }
            set
            {
                this.max_periodsFieldSpecified = value;
            }
        }
    }
}
