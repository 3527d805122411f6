namespace Fenmelor.Window.Xml
{
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://untis.at/untis/WindowManager")]
    [System.Xml.Serialization.XmlRootAttribute("LayoutTemplates", Namespace="https://untis.at/untis/WindowManager", IsNullable=false)]
    public class XmlTemplateList {
        
        private System.Collections.Generic.List<XmlTemplate> templateField;
        
        /// <remarks/>
        public XmlTemplateList() {
            this.templateField = new System.Collections.Generic.List<XmlTemplate>();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Template")]
        public System.Collections.Generic.List<XmlTemplate> Template {
            get {
                return this.templateField;
            }
            set {
                this.templateField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://untis.at/untis/WindowManager")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="https://untis.at/untis/WindowManager", IsNullable=true)]
    public class XmlTemplate {
        
        private XmlTemplateDescription descriptionField;
        
        private XmlFallbackTemplate fallbackTemplateField;
        
        private XmlRootArea rootAreaField;
        
        /// <remarks/>
        public XmlTemplate() {
            this.rootAreaField = new XmlRootArea();
            this.fallbackTemplateField = new XmlFallbackTemplate();
            this.descriptionField = new XmlTemplateDescription();
        }
        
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
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://untis.at/untis/WindowManager")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="https://untis.at/untis/WindowManager", IsNullable=true)]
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
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://untis.at/untis/WindowManager")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="https://untis.at/untis/WindowManager", IsNullable=true)]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(XmlWindow))]
    public class XmlParameterList {
        
        private System.Collections.Generic.List<XmlParameter> parameterField;
        
        /// <remarks/>
        public XmlParameterList() {
            this.parameterField = new System.Collections.Generic.List<XmlParameter>();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Parameter")]
        public System.Collections.Generic.List<XmlParameter> Parameter {
            get {
                return this.parameterField;
            }
            set {
                this.parameterField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://untis.at/untis/WindowManager")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="https://untis.at/untis/WindowManager", IsNullable=true)]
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
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://untis.at/untis/WindowManager")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="https://untis.at/untis/WindowManager", IsNullable=true)]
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
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://untis.at/untis/WindowManager")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="https://untis.at/untis/WindowManager", IsNullable=true)]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(XmlRootArea))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(XmlChildArea))]
    public class XmlWindowArea {
        
        private System.Collections.Generic.List<object> itemsField;
        
        /// <remarks/>
        public XmlWindowArea() {
            this.itemsField = new System.Collections.Generic.List<object>();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ChildArea", typeof(XmlChildArea))]
        [System.Xml.Serialization.XmlElementAttribute("Window", typeof(XmlWindow))]
        public System.Collections.Generic.List<object> Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://untis.at/untis/WindowManager")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="https://untis.at/untis/WindowManager", IsNullable=true)]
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
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://untis.at/untis/WindowManager")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="https://untis.at/untis/WindowManager", IsNullable=true)]
    public class XmlRootArea : XmlWindowArea {
        
        private string heightField;
        
        private string widthField;
        
        private XmlChildStackingOption childstackingField;
        
        private XmlDimensionEnum stretchField;
        
        private bool stretchFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string height {
            get {
                return this.heightField;
            }
            set {
                this.heightField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string width {
            get {
                return this.widthField;
            }
            set {
                this.widthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("child-stacking")]
        public XmlChildStackingOption childstacking {
            get {
                return this.childstackingField;
            }
            set {
                this.childstackingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public XmlDimensionEnum stretch {
            get {
                return this.stretchField;
            }
            set {
                this.stretchField = value;
            }
        }
        
        /// <remarks/>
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://untis.at/untis/WindowManager")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="https://untis.at/untis/WindowManager", IsNullable=true)]
    public class XmlTemplateCondition {
        
        private XmlTemplateConditionType typeField;
        
        private string valueField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public XmlTemplateConditionType type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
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
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://untis.at/untis/WindowManager")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="https://untis.at/untis/WindowManager", IsNullable=true)]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(XmlFallbackTemplate))]
    public class XmlTemplateConditionList {
        
        private System.Collections.Generic.List<XmlTemplateCondition> conditionField;
        
        /// <remarks/>
        public XmlTemplateConditionList() {
            this.conditionField = new System.Collections.Generic.List<XmlTemplateCondition>();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Condition")]
        public System.Collections.Generic.List<XmlTemplateCondition> Condition {
            get {
                return this.conditionField;
            }
            set {
                this.conditionField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://untis.at/untis/WindowManager")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="https://untis.at/untis/WindowManager", IsNullable=true)]
    public class XmlFallbackTemplate : XmlTemplateConditionList {
        
        private string nameField;
        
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
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://untis.at/untis/WindowManager", AnonymousType=true)]
    public enum XmlTemplateConditionType {
        
        /// <remarks/>
        minRegionWidth,
        
        /// <remarks/>
        minRegionHeight,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://untis.at/untis/WindowManager")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="https://untis.at/untis/WindowManager", IsNullable=false)]
    public enum XmlChildStackingOption {
        
        /// <remarks/>
        vertical,
        
        /// <remarks/>
        horizontal,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://untis.at/untis/WindowManager")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="https://untis.at/untis/WindowManager", IsNullable=false)]
    public enum XmlDimensionEnum {
        
        /// <remarks/>
        horizontal,
        
        /// <remarks/>
        vertical,
        
        /// <remarks/>
        none,
        
        /// <remarks/>
        both,
    }
}
