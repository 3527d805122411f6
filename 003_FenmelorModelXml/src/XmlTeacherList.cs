namespace Fenmelor.Model.Xml
{
	using System.Collections.Generic;

	/// <summary>
	/// Describes a list of teacher objects.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "https://untis.at/untis/UntisXmlDocument")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace = "https://untis.at/untis/UntisXmlDocument", IsNullable = true)]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public class XmlTeacherList
	{
		private List<XmlTeacher> teacherField;

		/// <summary>
		/// Initializes a new instance of the <see cref="XmlTeacherList"/> class.
		/// </summary>
		public XmlTeacherList()
		{
			teacherField = new List<XmlTeacher>();
		}

		/// <summary>
		/// Gets or sets the teachers.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("teacher")]
		public List<XmlTeacher> teacher
		{
			get
			{
				return this.teacherField;
			}
			set
			{
				this.teacherField = value;
			}
		}
	}
}
