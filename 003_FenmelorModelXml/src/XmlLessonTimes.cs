namespace Fenmelor.Model.Xml
{
	using System.Collections.Generic;

	/// <summary>
	///  Describes a class object used for serialization.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "https://untis.at/untis/UntisXmlDocument")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace = "https://untis.at/untis/UntisXmlDocument", IsNullable = true)]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public class XmlLessonTimes
	{
		private List<XmlLessonTime> timeField;

		/// <summary>
		/// Initializes a new instance of the <see cref="XmlLessonTimes"/> class.
		/// </summary>
		public XmlLessonTimes()
		{
			timeField = new List<XmlLessonTime>();
		}

		/// <summary>
		/// Gets or sets the lesson times.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("time")]
		public List<XmlLessonTime> time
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
}
