namespace Fenmelor.Model.Xml
{
	using System.Collections.Generic;

	/// <summary>
	/// Describes a timegrid infromation class used for xml serialization.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "https://untis.at/untis/UntisXmlDocument")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace = "https://untis.at/untis/UntisXmlDocument", IsNullable = true)]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public class XmlTimegridInformation
	{
		private List<XmlTimegridSlot> timeperiodField;

		/// <summary>
		/// Initializes a new instance of the <see cref="XmlTimegridInformation"/> class.
		/// </summary>
		public XmlTimegridInformation()
		{
			timeperiodField = new List<XmlTimegridSlot>();
		}

		/// <summary>
		/// Gets or sets the time periods.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("timeperiod")]
		public List<XmlTimegridSlot> timeperiod
		{
			get
			{
				return this.timeperiodField;
			}
			set
			{
				this.timeperiodField = value;
			}
		}
	}
}
