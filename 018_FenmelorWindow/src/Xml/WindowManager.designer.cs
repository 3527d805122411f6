namespace Fenmelor.Window.Xml {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://fenmelor.at/untis/2012/WindowManager")]
    public class XmlParameter {
        
        private string nameField;
        
        private string valueField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://fenmelor.at/untis/2012/WindowManager")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(XmlWindow))]
    public class XmlParameterList {
        
        private XmlParameter[] parameterField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Parameter")]
        public XmlParameter[] Parameter {
            get {
                return this.parameterField;
            }
            set {
                this.parameterField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://fenmelor.at/untis/2012/WindowManager")]
    public class XmlWindow : XmlParameterList {
        
        private string nameField;

        private bool optimalsizeField;

        private bool optimalsizeFieldSpecified;

        private string heightminField;

        private string heightmaxField;

        private string widthminField;

        private string widthmaxField;

        private XmlDimensionEnum nostretchField;

        private bool nostretchFieldSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("optimal-size")]
        public bool optimalsize {
            get {
                return this.optimalsizeField;
            }
            set {
                this.optimalsizeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool optimalsizeSpecified {
            get {
                return this.optimalsizeFieldSpecified;
            }
            set {
                this.optimalsizeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("height-min")]
        public string heightmin {
            get {
                return this.heightminField;
            }
            set {
                this.heightminField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("height-max")]
        public string heightmax {
            get {
                return this.heightmaxField;
            }
            set {
                this.heightmaxField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("width-min")]
        public string widthmin {
            get {
                return this.widthminField;
            }
            set {
                this.widthminField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("width-max")]
        public string widthmax {
            get {
                return this.widthmaxField;
            }
            set {
                this.widthmaxField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("no-stretch")]
        public XmlDimensionEnum nostretch {
            get {
                return this.nostretchField;
            }
            set {
                this.nostretchField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool nostretchSpecified {
            get {
                return this.nostretchFieldSpecified;
            }
            set {
                this.nostretchFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://fenmelor.at/untis/2012/WindowManager")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(XmlRootArea))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(XmlChildArea))]
    public class XmlWindowArea {
        
        private object[] itemsField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ChildArea", typeof(XmlChildArea))]
        [System.Xml.Serialization.XmlElementAttribute("Window", typeof(XmlWindow))]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://fenmelor.at/untis/2012/WindowManager")]
    public class XmlChildArea : XmlWindowArea {
        
        private string sizeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string size {
            get {
                return this.sizeField;
            }
            set {
                this.sizeField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://fenmelor.at/untis/2012/WindowManager")]
    public class XmlTemplate {
        
        private XmlTemplateDescription descriptionField;
        
        private XmlFallbackTemplate fallbackTemplateField;
        
        private XmlRootArea rootAreaField;
        
        /// <remarks/>
        public XmlTemplateDescription Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }

        /// <remarks/>
        public XmlFallbackTemplate FallbackTemplate {
            get {
                return this.fallbackTemplateField;
            }
            set {
                this.fallbackTemplateField = value;
            }
        }

        /// <remarks/>
        public XmlRootArea RootArea {
            get {
                return this.rootAreaField;
            }
            set {
                this.rootAreaField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://fenmelor.at/untis/2012/WindowManager")]
    public class XmlTemplateDescription {
        
        private string nameField;
        
        /// <remarks/>
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://fenmelor.at/untis/2012/WindowManager")]
    [System.Xml.Serialization.XmlRootAttribute("LayoutTemplates", Namespace="http://fenmelor.at/untis/2012/WindowManager", IsNullable=false)]
    public class XmlTemplateList {
        
        private XmlTemplate[] templateField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Template")]
        public XmlTemplate[] Template {
            get {
                return this.templateField;
            }
            set {
                this.templateField = value;
            }
        }
    }
}
