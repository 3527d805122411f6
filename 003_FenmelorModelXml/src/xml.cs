using Fenmelor.Model.Timetabling;
using Fenmelor.Model.Administration;
using Fenmelor.FrameworkExtensions.Accounting;
using Fenmelor.FrameworkExtensions.Time;
using NodaTime;
using System;
using System.Drawing;
using System.Collections.Generic;

// Dieser Quellcode wurde automatisch generiert von xsd, Version=4.6.1586.0.

namespace Fenmelor.Model.Xml
{

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="https://untis.at/untis/UntisXmlDocument")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="https://untis.at/untis/UntisXmlDocument", IsNullable=true)]
public class XmlLesson : ITTLesson, IEntity {
    
    private int periodsField;
    
    private bool periodsFieldSpecified;
    
    private int yearly_periodsField;
    
    private bool yearly_periodsFieldSpecified;
    
    private string durationField;
    
    private XmlBaseElementReference lesson_teacherField;
    
    private XmlBaseElementReference lesson_subjectField;
    
    private XmlBaseElementReference lesson_classesField;
    
    private XmlBaseElementReference lesson_studentgroupsField;
    
    private XmlBaseElementReference lesson_date_schemeField;
    
    private int teacher_valueField;
    
    private bool teacher_valueFieldSpecified;
    
    private int begindateField;
    
    private bool begindateFieldSpecified;
    
    private int enddateField;
    
    private bool enddateFieldSpecified;
    
    private int effectivebegindateField;
    
    private int effectiveenddateField;
    
    private string blockField;
    
    private string weekField;
    
    private string occurenceField;
    
    private string lesson_descriptionField;
    
    private XmlBaseElementReference lesson_studentsField;
    
    private string statcodesField;
    
    private string teacher_statcodeField;
    
    private string forecolorField;
    
    private string backcolorField;
    
    private string textField;
    
    private string text1Field;
    
    private string text2Field;
    
    private string flagsField;
    
    private string foreignkeyField;
    
    private string timegridField;
    
    private System.Collections.Generic.List<XmlLessonTime> timesField;
    
    private string idField;

	[System.Xml.Serialization.XmlIgnoreAttribute()]
	public IEnumerable<XmlClass> XmlClasses { get; set; }

	[System.Xml.Serialization.XmlIgnoreAttribute()]
	public XmlSubject XmlSubject { get; set; }

	[System.Xml.Serialization.XmlIgnoreAttribute()]
	public XmlTeacher XmlTeacher { get; set; }

	[System.Xml.Serialization.XmlIgnoreAttribute()]
	public XmlStudentGroup XmlStudentGroup { get; set; }

	[System.Xml.Serialization.XmlIgnoreAttribute()]
	public XmlHorizon XmlHorizon { get; set; }

	[System.Xml.Serialization.XmlIgnoreAttribute()]
	public XmlLessonDateScheme XmlLessonDateScheme { get; set; }

	[System.Xml.Serialization.XmlIgnoreAttribute()]
	public IEnumerable<ITTClass> Classes => XmlClasses;

	[System.Xml.Serialization.XmlIgnoreAttribute()]
	public ITTHorizon Horizon => XmlHorizon;

	[System.Xml.Serialization.XmlIgnoreAttribute()]
	public DateRange ValidDateRange 
	{
		get 
		{
			LocalDate b = XmlUtils.ParseDate(effectivebegindate);
			LocalDate e = XmlUtils.ParseDate(effectiveenddate);
			DateRange range = new DateRange(b, e);

			range.Restrict(XmlHorizon.DateRange);

			return range;
		}
	}

	[System.Xml.Serialization.XmlIgnoreAttribute()]
	public int Id 
	{
		get 
		{
			int strippedId;

			if (int.TryParse(XmlUtils.StripIdPrefix(id), out strippedId))
			{
				return strippedId;
			}

			return -1;
		}
		set => id = "LS_" + value;
	}

	[System.Xml.Serialization.XmlIgnoreAttribute()]
	public ITTLessonDateScheme LessonDateScheme => XmlLessonDateScheme;

	[System.Xml.Serialization.XmlIgnoreAttribute()]
	public Lesson Lesson { get; set; }

	[System.Xml.Serialization.XmlIgnoreAttribute()]
	public int PupilsFemale { 
		get => throw new NotImplementedException();
		set => throw new NotImplementedException();
	}

	[System.Xml.Serialization.XmlIgnoreAttribute()]
	public int PupilsMale { 
		get => throw new NotImplementedException();
		set => throw new NotImplementedException();
	}

	[System.Xml.Serialization.XmlIgnoreAttribute()]
	public IEnumerable<ITTRoomRequirement> RoomRequirements => throw new NotImplementedException();

	[System.Xml.Serialization.XmlIgnoreAttribute()]
	public ITTSchedulingUnit SchedulingUnit
	{
		get => _schedulingUnit ?? (_schedulingUnit = new XmlSchedulingUnit() { WeeklyPeriods = periods, YearlyPeriods = yearly_periods });
		set => _schedulingUnit = value;
	}

	private ITTSchedulingUnit _schedulingUnit;

	[System.Xml.Serialization.XmlIgnoreAttribute()]
	public int PupilsIntersex { get; set; }

	[System.Xml.Serialization.XmlIgnoreAttribute()]
	public string GegenstandsArt { get; set; }

	[System.Xml.Serialization.XmlIgnoreAttribute()]
	public LuxembourgAccountingData LuxembourgAccounting { get; set; } = new LuxembourgAccountingData();

	[System.Xml.Serialization.XmlIgnoreAttribute()]
	public bool WebUntisExclude { get; set; }

	[System.Xml.Serialization.XmlIgnoreAttribute()]
	public bool WebUntisExcludeCentral { get; set; }

	[System.Xml.Serialization.XmlIgnoreAttribute()]
	public bool WebUntisPerformanceGroup { get; set; }

	[System.Xml.Serialization.XmlIgnoreAttribute()]
	public bool WebUntisStudentAbsenceCheck { get; set; } = true;

	[System.Xml.Serialization.XmlIgnoreAttribute()]
	public bool WebUntisTeachingContentEntries { get; set; } = true;

	[System.Xml.Serialization.XmlIgnoreAttribute()]
	public string StatisticalCode { get => statcodes; set => statcodes = value; }

	[System.Xml.Serialization.XmlIgnoreAttribute()]
	public ITTStudentGroup StudentGroup => XmlStudentGroup;

	[System.Xml.Serialization.XmlIgnoreAttribute()]
	public ITTSubject Subject => XmlSubject;

	[System.Xml.Serialization.XmlIgnoreAttribute()]
	public ITTTeacher Teacher => XmlTeacher;

	[System.Xml.Serialization.XmlIgnoreAttribute()]
	public string Text1 { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }

	[System.Xml.Serialization.XmlIgnoreAttribute()]
	public string Text2 { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }

	[System.Xml.Serialization.XmlIgnoreAttribute()]
	public bool Valid => true;
	[System.Xml.Serialization.XmlIgnoreAttribute()]

	public IValue Value => throw new NotImplementedException();

	[System.Xml.Serialization.XmlIgnoreAttribute()]
	public ValueOperator ValueOperator { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }

	public XmlLesson() {
        this.timesField = new System.Collections.Generic.List<XmlLessonTime>();
        this.lesson_studentsField = new XmlBaseElementReference();
        this.lesson_date_schemeField = new XmlBaseElementReference();
        this.lesson_studentgroupsField = new XmlBaseElementReference();
        this.lesson_classesField = new XmlBaseElementReference();
        this.lesson_subjectField = new XmlBaseElementReference();
        this.lesson_teacherField = new XmlBaseElementReference();
    }
    
    public int periods {
        get {
            return this.periodsField;
        }
        set {
            this.periodsField = value;
        }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool periodsSpecified {
        get {
            return this.periodsFieldSpecified;
        }
        set {
            this.periodsFieldSpecified = value;
        }
    }
    
    public int yearly_periods {
        get {
            return this.yearly_periodsField;
        }
        set {
            this.yearly_periodsField = value;
        }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool yearly_periodsSpecified {
        get {
            return this.yearly_periodsFieldSpecified;
        }
        set {
            this.yearly_periodsFieldSpecified = value;
        }
    }
    
    public string duration {
        get {
            return this.durationField;
        }
        set {
            this.durationField = value;
        }
    }
    
    public XmlBaseElementReference lesson_teacher {
        get {
            return this.lesson_teacherField;
        }
        set {
            this.lesson_teacherField = value;
        }
    }
    
    public XmlBaseElementReference lesson_subject {
        get {
            return this.lesson_subjectField;
        }
        set {
            this.lesson_subjectField = value;
        }
    }
    
    public XmlBaseElementReference lesson_classes {
        get {
            return this.lesson_classesField;
        }
        set {
            this.lesson_classesField = value;
        }
    }
    
    public XmlBaseElementReference lesson_studentgroups {
        get {
            return this.lesson_studentgroupsField;
        }
        set {
            this.lesson_studentgroupsField = value;
        }
    }
    
    public XmlBaseElementReference lesson_date_scheme {
        get {
            return this.lesson_date_schemeField;
        }
        set {
            this.lesson_date_schemeField = value;
        }
    }
    
    public int teacher_value {
        get {
            return this.teacher_valueField;
        }
        set {
            this.teacher_valueField = value;
        }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool teacher_valueSpecified {
        get {
            return this.teacher_valueFieldSpecified;
        }
        set {
            this.teacher_valueFieldSpecified = value;
        }
    }
    
    public int begindate {
        get {
            return this.begindateField;
        }
        set {
            this.begindateField = value;
        }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool begindateSpecified {
        get {
            return this.begindateFieldSpecified;
        }
        set {
            this.begindateFieldSpecified = value;
        }
    }
    
    public int enddate {
        get {
            return this.enddateField;
        }
        set {
            this.enddateField = value;
        }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool enddateSpecified {
        get {
            return this.enddateFieldSpecified;
        }
        set {
            this.enddateFieldSpecified = value;
        }
    }
    
    public int effectivebegindate {
        get {
            return this.effectivebegindateField;
        }
        set {
            this.effectivebegindateField = value;
        }
    }
    
    public int effectiveenddate {
        get {
            return this.effectiveenddateField;
        }
        set {
            this.effectiveenddateField = value;
        }
    }
    
    public string block {
        get {
            return this.blockField;
        }
        set {
            this.blockField = value;
        }
    }
    
    public string week {
        get {
            return this.weekField;
        }
        set {
            this.weekField = value;
        }
    }
    
    public string occurence {
        get {
            return this.occurenceField;
        }
        set {
            this.occurenceField = value;
        }
    }
    
    public string lesson_description {
        get {
            return this.lesson_descriptionField;
        }
        set {
            this.lesson_descriptionField = value;
        }
    }
    
    public XmlBaseElementReference lesson_students {
        get {
            return this.lesson_studentsField;
        }
        set {
            this.lesson_studentsField = value;
        }
    }
    
    public string statcodes {
        get {
            return this.statcodesField;
        }
        set {
            this.statcodesField = value;
        }
    }
    
    public string teacher_statcode {
        get {
            return this.teacher_statcodeField;
        }
        set {
            this.teacher_statcodeField = value;
        }
    }
    
    public string forecolor {
        get {
            return this.forecolorField;
        }
        set {
            this.forecolorField = value;
        }
    }
    
    public string backcolor {
        get {
            return this.backcolorField;
        }
        set {
            this.backcolorField = value;
        }
    }
    
    public string text {
        get {
            return this.textField;
        }
        set {
            this.textField = value;
        }
    }
    
    public string text1 {
        get {
            return this.text1Field;
        }
        set {
            this.text1Field = value;
        }
    }
    
    public string text2 {
        get {
            return this.text2Field;
        }
        set {
            this.text2Field = value;
        }
    }
    
    public string flags {
        get {
            return this.flagsField;
        }
        set {
            this.flagsField = value;
        }
    }
    
    public string foreignkey {
        get {
            return this.foreignkeyField;
        }
        set {
            this.foreignkeyField = value;
        }
    }
    
    public string timegrid {
        get {
            return this.timegridField;
        }
        set {
            this.timegridField = value;
        }
    }
    
    [System.Xml.Serialization.XmlArrayItemAttribute("time", IsNullable=false)]
    public System.Collections.Generic.List<XmlLessonTime> times {
        get {
            return this.timesField;
        }
        set {
            this.timesField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string id {
        get {
            return this.idField;
        }
        set {
            this.idField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="https://untis.at/untis/UntisXmlDocument")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="https://untis.at/untis/UntisXmlDocument", IsNullable=true)]
public class XmlLessonDateScheme : XmlBaseElement, ITTLessonDateScheme {
    
    private string longnameField;
    
    private string date_schemeField;
    
    private XmlPeriodicWeeks periodic_weeksField;
    
	[System.Xml.Serialization.XmlIgnoreAttribute()]
	public Color? BackColor => throw new NotImplementedException();

	[System.Xml.Serialization.XmlIgnoreAttribute()]
	public DateScheme DateScheme => throw new NotImplementedException();

	[System.Xml.Serialization.XmlIgnoreAttribute()]
	public Color? ForeColor => throw new NotImplementedException();

	[System.Xml.Serialization.XmlIgnoreAttribute()]
	public string LongName => longname;

	[System.Xml.Serialization.XmlIgnoreAttribute()]
	public int Id { get; set; }

	[System.Xml.Serialization.XmlIgnoreAttribute()]
	public bool Marked { get; set; }

	[System.Xml.Serialization.XmlIgnoreAttribute()]
	public bool Ignored { get; set; }

	[System.Xml.Serialization.XmlIgnoreAttribute()]
	public bool Fixed { get; set; }

	[System.Xml.Serialization.XmlIgnoreAttribute()]
	public string Name => XmlUtils.StripIdPrefix(id);

	[System.Xml.Serialization.XmlIgnoreAttribute()]
	public IEnumerable<TTPeriodicWeek> PeriodicWeeks => XmlUtils.ToTTPeriodWeeks(this.periodic_weeks);

	[System.Xml.Serialization.XmlIgnoreAttribute()]
	public bool Printable => throw new NotImplementedException();

	[System.Xml.Serialization.XmlIgnoreAttribute()]
	public int SortKey => throw new NotImplementedException();

	[System.Xml.Serialization.XmlIgnoreAttribute()]
	public bool Valid => true;

	public override bool Equals(object obj) {
		if ((obj as ITTLessonDateScheme)?.Name.Equals(Name) == true)
		{
			return true;
		}

		return false;
	}

	public override int GetHashCode() {
		return Name.GetHashCode();
	}

	public override string ToString() {
		return Name;
	}

	public XmlLessonDateScheme() { 
		this.periodic_weeksField = new XmlPeriodicWeeks();
    }
    
    public string longname {
        get {
            return this.longnameField;
        }
        set {
            this.longnameField = value;
        }
    }
    
    public string date_scheme {
        get {
            return this.date_schemeField;
        }
        set {
            this.date_schemeField = value;
        }
    }
    
    public XmlPeriodicWeeks periodic_weeks {
        get {
            return this.periodic_weeksField;
        }
        set {
            this.periodic_weeksField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="https://untis.at/untis/UntisXmlDocument")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="https://untis.at/untis/UntisXmlDocument", IsNullable=true)]
public class XmlLessonsTable : XmlBaseElement, ITTLessonsTable {
    
    private string longnameField;
    
    private string forecolorField;
    
    private string backcolorField;
    
    private string textField;
    
    private System.Collections.Generic.List<XmlLessonsTableEntry> lesson_table_subjectsField;
    
	[System.Xml.Serialization.XmlIgnoreAttribute()]
	public Color? BackColor => backcolor.ToColor();

	[System.Xml.Serialization.XmlIgnoreAttribute()]
	public Color? ForeColor => forecolor.ToColor();

	[System.Xml.Serialization.XmlIgnoreAttribute()]
	public string LongName => longname;

	[System.Xml.Serialization.XmlIgnoreAttribute()]
	public int Id { get; set; }

	[System.Xml.Serialization.XmlIgnoreAttribute()]
	public bool Marked { get; set; }

	[System.Xml.Serialization.XmlIgnoreAttribute()]
	public string Name => XmlUtils.StripIdPrefix(id);

	[System.Xml.Serialization.XmlIgnoreAttribute()]
	public bool Printable => throw new NotImplementedException();

	[System.Xml.Serialization.XmlIgnoreAttribute()]
	public int SortKey => throw new NotImplementedException();

	[System.Xml.Serialization.XmlIgnoreAttribute()]
	public bool Valid => true;
	public override bool Equals(object obj) {
		if ((obj as ITTLessonsTable)?.Name.Equals(Name) == true)
		{
			return true;
		}

		return false;
	}

	public override int GetHashCode() {
		return Name.GetHashCode();
	}

	public override string ToString() {
		return Name;
	}

	public XmlLessonsTable() {
        this.lesson_table_subjectsField = new System.Collections.Generic.List<XmlLessonsTableEntry>();
    }
    
    public string longname {
        get {
            return this.longnameField;
        }
        set {
            this.longnameField = value;
        }
    }
    
    public string forecolor {
        get {
            return this.forecolorField;
        }
        set {
            this.forecolorField = value;
        }
    }
    
    public string backcolor {
        get {
            return this.backcolorField;
        }
        set {
            this.backcolorField = value;
        }
    }
    
    public string text {
        get {
            return this.textField;
        }
        set {
            this.textField = value;
        }
    }
    
    [System.Xml.Serialization.XmlArrayItemAttribute("lesson_table_subject", IsNullable=false)]
    public System.Collections.Generic.List<XmlLessonsTableEntry> lesson_table_subjects {
        get {
            return this.lesson_table_subjectsField;
        }
        set {
            this.lesson_table_subjectsField = value;
        }
    }
}

public class XmlSchedulingUnit : ITTSchedulingUnit
{
	public XmlSchedulingUnit()
	{
	}

	public Color? BackColor { get; set; }

	public DateRange DateRange { get; set; }

	public ITTDepartment Department { get; set; }

	public Color? ForeColor { get; set; }

	public int Id { get; set; }
	public bool Ignored { get; set; }

	public IEnumerable<ITTLesson> Lessons { get; set; }

	public IEnumerable<ITTMinutPeriod> MinutPeriods { get; set; }

	public PeriodDistributionType PeriodDistribution { get; set; }

	public IEnumerable<ITTPeriod> Periods { get; set; }

	public bool Valid => true;
	public decimal WeeklyPeriods { get; set; }
	public int YearlyPeriods { get; set; }
	public ITTHorizon Horizon { get; set; }
	public ITTTimeGrid TimeGrid { get; set; }
	public string Text { get; set; }
	public bool WebUntisExclude { get; set; }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="https://untis.at/untis/UntisXmlDocument")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="https://untis.at/untis/UntisXmlDocument", IsNullable=true)]
public class XmlStudentGroup : XmlBaseElement, IStudentGroup, ITTStudentGroup {
    
    private string longnameField;
    
    private System.Collections.Generic.List<XmlBaseElementReference> classesField;
    
    private XmlBaseElementReference subjectField;
    
    private string forecolorField;
    
    private string backcolorField;

	[System.Xml.Serialization.XmlIgnoreAttribute()]
	public IEnumerable<XmlClass> XmlClasses { get; set;}

	[System.Xml.Serialization.XmlIgnoreAttribute()]
	public Color? BackColor => backcolor.ToColor();

	[System.Xml.Serialization.XmlIgnoreAttribute()]
	IEnumerable<IClass> IStudentGroup.Classes => XmlClasses;

	[System.Xml.Serialization.XmlIgnoreAttribute()]
	IEnumerable<ITTClass> ITTStudentGroup.Classes => XmlClasses;

	[System.Xml.Serialization.XmlIgnoreAttribute()]
	public Color? ForeColor => forecolor.ToColor();

	[System.Xml.Serialization.XmlIgnoreAttribute()]
	public string LongName => longname;

	[System.Xml.Serialization.XmlIgnoreAttribute()]
	public int Id { get; set; }

	[System.Xml.Serialization.XmlIgnoreAttribute()]
	public bool Marked { get; set; }

	/// <summary>The document lists the classes of a student group, not its students.</summary>
	[System.Xml.Serialization.XmlIgnoreAttribute()]
	IEnumerable<IStudent> IStudentGroup.Students => System.Linq.Enumerable.Empty<IStudent>();

	[System.Xml.Serialization.XmlIgnoreAttribute()]
	IEnumerable<ITTStudent> ITTStudentGroup.Students => System.Linq.Enumerable.Empty<ITTStudent>();

	[System.Xml.Serialization.XmlIgnoreAttribute()]
	public string Name => XmlUtils.StripIdPrefix(id);

	[System.Xml.Serialization.XmlIgnoreAttribute()]
	public bool Printable { get; set; } = true;

	[System.Xml.Serialization.XmlIgnoreAttribute()]
	public int SortKey => throw new NotImplementedException();

	[System.Xml.Serialization.XmlIgnoreAttribute()]
	public bool Valid { get; set; } = true;

	public override bool Equals(object obj) {
		if ((obj as IStudentGroup)?.Name.Equals(Name) == true)
		{
			return true;
		}
		if ((obj as ITTStudentGroup)?.Name.Equals(Name) == true)
		{
			return true;
		}

		return false;
	}

	public override int GetHashCode() {
		return this.Name.GetHashCode();
	}

	public override string ToString() {
		return Name;
	}

	public XmlStudentGroup() {
        this.subjectField = new XmlBaseElementReference();
        this.classesField = new System.Collections.Generic.List<XmlBaseElementReference>();
    }
    
    public string longname {
        get {
            return this.longnameField;
        }
        set {
            this.longnameField = value;
        }
    }
    
    [System.Xml.Serialization.XmlArrayItemAttribute("class", IsNullable=false)]
    public System.Collections.Generic.List<XmlBaseElementReference> classes {
        get {
            return this.classesField;
        }
        set {
            this.classesField = value;
        }
    }
    
    public XmlBaseElementReference subject {
        get {
            return this.subjectField;
        }
        set {
            this.subjectField = value;
        }
    }
    
    public string forecolor {
        get {
            return this.forecolorField;
        }
        set {
            this.forecolorField = value;
        }
    }
    
    public string backcolor {
        get {
            return this.backcolorField;
        }
        set {
            this.backcolorField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="https://untis.at/untis/UntisXmlDocument")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="https://untis.at/untis/UntisXmlDocument", IsNullable=true)]
public class XmlSubject : XmlBaseElement, ISubject, ITTSubject {
    
    private string longnameField;
    
    private string aliasField;
    
    private string forecolorField;
    
    private string backcolorField;
    
    private string subjectgroupField;
    
    private string textField;
    
    private string flagsField;
    
    private XmlBaseElementReference subject_roomField;
    
    private XmlBaseElementReference subject_descriptionField;
    
    private string foreignkeyField;
    
	[System.Xml.Serialization.XmlIgnoreAttribute()]
	public Color? BackColor => backcolor.ToColor();

	[System.Xml.Serialization.XmlIgnoreAttribute()]
	public IEnumerable<ITTDepartment> Departments => null;

	[System.Xml.Serialization.XmlIgnoreAttribute()]
	public Color? ForeColor => forecolor.ToColor();

	[System.Xml.Serialization.XmlIgnoreAttribute()]
	public string LongName => longname;

	[System.Xml.Serialization.XmlIgnoreAttribute()]
	public int Id { get; set; }

	[System.Xml.Serialization.XmlIgnoreAttribute()]
	public bool Marked { get; set; }

	[System.Xml.Serialization.XmlIgnoreAttribute()]
	public bool WebUntisExclude { get; set; }

	[System.Xml.Serialization.XmlIgnoreAttribute()]
	public bool WebUntisExcludeCentral { get; set; }

	/// <summary>The document's rooms are not timetable rooms, so a subject has no home room here.</summary>
	[System.Xml.Serialization.XmlIgnoreAttribute()]
	public ITTRoom HomeRoom => null;

	[System.Xml.Serialization.XmlIgnoreAttribute()]
	public ITTRoomGroup HomeRoomGroup => null;

	[System.Xml.Serialization.XmlIgnoreAttribute()]
	public string Name => XmlUtils.StripIdPrefix(id);

	[System.Xml.Serialization.XmlIgnoreAttribute()]
	public bool Printable => throw new NotImplementedException();

	[System.Xml.Serialization.XmlIgnoreAttribute()]
	public int SortKey => throw new NotImplementedException();

	[System.Xml.Serialization.XmlIgnoreAttribute()]
	public bool Valid => true;
	public override bool Equals(object obj) {
		if ((obj as ISubject)?.Name.Equals(Name) == true)
		{
			return true;
		}
		if ((obj as ITTSubject)?.Name.Equals(Name) == true)
		{
			return true;
		}

		return false;
	}

	public override int GetHashCode() {
		return Name.GetHashCode();
	}

	public override string ToString() {
		return Name;
	}

	public XmlSubject() { 
		this.subject_descriptionField = new XmlBaseElementReference();
        this.subject_roomField = new XmlBaseElementReference();
    }
    
    public string longname {
        get {
            return this.longnameField;
        }
        set {
            this.longnameField = value;
        }
    }
    
    public string alias {
        get {
            return this.aliasField;
        }
        set {
            this.aliasField = value;
        }
    }
    
    public string forecolor {
        get {
            return this.forecolorField;
        }
        set {
            this.forecolorField = value;
        }
    }
    
    public string backcolor {
        get {
            return this.backcolorField;
        }
        set {
            this.backcolorField = value;
        }
    }
    
    public string subjectgroup {
        get {
            return this.subjectgroupField;
        }
        set {
            this.subjectgroupField = value;
        }
    }
    
    public string text {
        get {
            return this.textField;
        }
        set {
            this.textField = value;
        }
    }
    
    public string flags {
        get {
            return this.flagsField;
        }
        set {
            this.flagsField = value;
        }
    }
    
    public XmlBaseElementReference subject_room {
        get {
            return this.subject_roomField;
        }
        set {
            this.subject_roomField = value;
        }
    }
    
    public XmlBaseElementReference subject_description {
        get {
            return this.subject_descriptionField;
        }
        set {
            this.subject_descriptionField = value;
        }
    }
    
    public string foreignkey {
        get {
            return this.foreignkeyField;
        }
        set {
            this.foreignkeyField = value;
        }
    }
}

}
