namespace JFModel.Page {
    using System.Xml.Serialization;
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class pagesPage {
        
        private string pagetitleField;
        
        private pagesPageSections[] sectionsField;
        
        private string typeField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string pagetitle {
            get {
                return this.pagetitleField;
            }
            set {
                this.pagetitleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("sections", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public pagesPageSections[] sections {
            get {
                return this.sectionsField;
            }
            set {
                this.sectionsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
    }

}
