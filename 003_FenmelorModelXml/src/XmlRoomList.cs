namespace Fenmelor.Model.Xml
{
	using System.Collections.Generic;

	/// <summary>
	/// Describes a list of Xml room objects.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "https://untis.at/untis/UntisXmlDocument")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace = "https://untis.at/untis/UntisXmlDocument", IsNullable = true)]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public class XmlRoomList
	{
		private List<XmlRoom> roomField;

		/// <summary>
		/// Initializes a new instance of the <see cref="XmlRoomList"/> class.
		/// </summary>
		public XmlRoomList()
		{
			roomField = new List<XmlRoom>();
		}

		/// <summary>
		/// Gets or sets the rooms.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("room")]
		public List<XmlRoom> room
		{
			get
			{
				return this.roomField;
			}
			set
			{
				this.roomField = value;
			}
		}
	}
}
