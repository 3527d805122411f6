namespace Fenmelor.Model.Xml
{
	using System.Collections.Generic;

	/// <summary>
	/// Describes a list of student group objects.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "https://untis.at/untis/UntisXmlDocument")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace = "https://untis.at/untis/UntisXmlDocument", IsNullable = true)]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public class XmlStudentGroupList
	{
		private List<XmlStudentGroup> studentgroupField;

		/// <summary>
		/// Initializes a new instance of the <see cref="XmlStudentGroupList"/> class.
		/// </summary>
		public XmlStudentGroupList()
		{
			studentgroupField = new List<XmlStudentGroup>();
		}

		/// <summary>
		/// Gets or sets the student groups.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("studentgroup")]
		public List<XmlStudentGroup> studentgroup
		{
			get
			{
				return this.studentgroupField;
			}
			set
			{
				this.studentgroupField = value;
			}
		}
	}
}
