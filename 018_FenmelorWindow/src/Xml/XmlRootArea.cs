namespace Fenmelor.Window.Xml{
	using System.Xml.Serialization;
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://fenmelor.at/untis/2012/WindowManager")]
	public class XmlRootArea : XmlWindowArea {
		private string heightField;
		
		private string widthField;
		
		private XmlChildStackingOption childstackingField;
		
		private XmlDimensionEnum stretchField;
		
		private bool stretchFieldSpecified;
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string height {
			get {
				return this.heightField;
			}
			set {
				this.heightField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string width {
			get {
				return this.widthField;
			}
			set {
				this.widthField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute("child-stacking")]
		public XmlChildStackingOption childstacking {
			get {
				return this.childstackingField;
			}
			set {
				this.childstackingField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public XmlDimensionEnum stretch {
			get {
				return this.stretchField;
			}
			set {
				this.stretchField = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool stretchSpecified {
			get {
				return this.stretchFieldSpecified;
			}
			set {
				this.stretchFieldSpecified = value;
			}
		}
	}
}
