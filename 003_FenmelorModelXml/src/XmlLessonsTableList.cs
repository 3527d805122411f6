namespace Fenmelor.Model.Xml
{
	using System.Collections.Generic;

	/// <summary>
	/// Describes a list of XML lesson table objects.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "https://untis.at/untis/UntisXmlDocument")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace = "https://untis.at/untis/UntisXmlDocument", IsNullable = true)]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public class XmlLessonsTableList
	{
		private List<XmlLessonsTable> lesson_tableField;

		/// <summary>
		/// Initializes a new instance of the <see cref="XmlLessonsTableList"/> class.
		/// </summary>
		public XmlLessonsTableList()
		{
			lesson_tableField = new List<XmlLessonsTable>();
		}

		/// <summary>
		/// Gets or sets the lesson tables.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("lesson_table")]
		public List<XmlLessonsTable> lesson_table
		{
			get
			{
				return this.lesson_tableField;
			}
			set
			{
				this.lesson_tableField = value;
			}
		}
	}
}
