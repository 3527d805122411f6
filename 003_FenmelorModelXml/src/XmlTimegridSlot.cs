namespace Fenmelor.Model.Xml
{
	/// <summary>
	/// Describes a timegrid slot class used for xml serialization.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "https://untis.at/untis/UntisXmlDocument")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace = "https://untis.at/untis/UntisXmlDocument", IsNullable = true)]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public class XmlTimegridSlot
	{
		private int dayField;

		private int periodField;

		private int starttimeField;

		private int endtimeField;

		private string labelField;

		private string foreignkeyField;

		private string timegridField;

		private string idField;

		/// <summary>
		/// Gets or sets the day.
		/// </summary>
		/// <value>
		/// The day.
		/// </value>
		public int day
		{
			get
			{
				return this.dayField;
			}
			set
			{
				this.dayField = value;
			}
		}

		/// <summary>
		/// Gets or sets the period.
		/// </summary>
		/// <value>
		/// The period.
		/// </value>
		public int period
		{
			get
			{
				return this.periodField;
			}
			set
			{
				this.periodField = value;
			}
		}

		/// <summary>
		/// Gets or sets the starttime.
		/// </summary>
		/// <value>
		/// The starttime.
		/// </value>
		public int starttime
		{
			get
			{
				return this.starttimeField;
			}
			set
			{
				this.starttimeField = value;
			}
		}

		/// <summary>
		/// Gets or sets the endtime.
		/// </summary>
		/// <value>
		/// The endtime.
		/// </value>
		public int endtime
		{
			get
			{
				return this.endtimeField;
			}
			set
			{
				this.endtimeField = value;
			}
		}

		/// <summary>
		/// Gets or sets the label.
		/// </summary>
		/// <value>
		/// The label.
		/// </value>
		public string label
		{
			get
			{
				return this.labelField;
			}
			set
			{
				this.labelField = value;
			}
		}

		/// <summary>
		/// Gets or sets the foreignkey.
		/// </summary>
		/// <value>
		/// The foreignkey.
		/// </value>
		public string foreignkey
		{
			get
			{
				return this.foreignkeyField;
			}
			set
			{
				this.foreignkeyField = value;
			}
		}

		/// <summary>
		/// Gets or sets the timegrid.
		/// </summary>
		/// <value>
		/// The timegrid.
		/// </value>
		public string timegrid
		{
			get
			{
				return this.timegridField;
			}
			set
			{
				this.timegridField = value;
			}
		}

		/// <summary>
		/// Gets or sets the Id.
		/// </summary>
		/// <value>
		/// The Id.
		/// </value>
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
}
