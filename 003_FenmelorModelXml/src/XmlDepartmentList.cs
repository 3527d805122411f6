namespace Fenmelor.Model.Xml
{
	using System.Collections.Generic;

	/// <summary>
	/// Describes a list of department objects.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "https://untis.at/untis/UntisXmlDocument")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace = "https://untis.at/untis/UntisXmlDocument", IsNullable = true)]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public class XmlDepartmentList
	{
		private List<XmlDepartment> departmentField;

		/// <summary>
		/// Initializes a new instance of the <see cref="XmlDepartmentList"/> class.
		/// </summary>
		public XmlDepartmentList()
		{
			departmentField = new List<XmlDepartment>();
		}

		/// <summary>
		/// Gets or sets the departments.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("department")]
		public List<XmlDepartment> department
		{
			get
			{
				return this.departmentField;
			}
			set
			{
				this.departmentField = value;
			}
		}
	}
}
