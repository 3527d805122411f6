namespace Fenmelor.Model.Xml
{
	using System.Collections.Generic;

	/// <summary>
	/// Describes a list of Xml teacher qualification objects.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "https://untis.at/untis/UntisXmlDocument")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace = "https://untis.at/untis/UntisXmlDocument", IsNullable = true)]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public class XmlTeacherQualificationList
	{
		private List<XmlTeacherQualification> teacher_qualificationField;

		/// <summary>
		/// Initializes a new instance of the <see cref="XmlTeacherQualificationList"/> class.
		/// </summary>
		public XmlTeacherQualificationList()
		{
			teacher_qualificationField = new List<XmlTeacherQualification>();
		}

		/// <summary>
		/// Gets or sets the teacher qualifications.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("teacher_qualification")]
		public List<XmlTeacherQualification> teacher_qualification
		{
			get
			{
				return this.teacher_qualificationField;
			}
			set
			{
				this.teacher_qualificationField = value;
			}
		}
	}
}
