namespace RBD.Fbs {
    using System.Linq;
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class items {
        
        private itemsQuery[] queryField;

        private System.Guid batchIdField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("query")]
        public itemsQuery[] query {
            get {
                return this.queryField;
            }
            set {
                this.queryField = value;
            }
        }

        public System.Guid batchId {
            get { return batchIdField; }
            set { batchIdField = value; }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class itemsQuery {
        
        private string lastNameField;
        
        private string firstNameField;
        
        private string patronymicNameField;
        
        private string passportSeriaField;
        
        private string passportNumberField;
        
        private string certificateNumberField;

        private string typographicNumberField;
        
        /// <remarks/>
        public string lastName {
            get {
                return this.lastNameField;
            }
            set {
                this.lastNameField = value;
            }
        }
        
        /// <remarks/>
        public string firstName {
            get {
                return this.firstNameField;
            }
            set {
                this.firstNameField = value;
            }
        }
        
        /// <remarks/>
        public string patronymicName {
            get {
                return this.patronymicNameField;
            }
            set {
                this.patronymicNameField = value;
            }
        }
        
        /// <remarks/>
        public string passportSeria {
            get {
                return this.passportSeriaField;
            }
            set {
                this.passportSeriaField = value;
            }
        }
        
        /// <remarks/>
        public string passportNumber {
            get {
                return this.passportNumberField;
            }
            set {
                this.passportNumberField = value;
            }
        }
        
        /// <remarks/>
        public string certificateNumber {
            get {
                return this.certificateNumberField;
            }
            set {
                this.certificateNumberField = value;
            }
        }

        /// <remarks/>
        public string typographicNumber {
            get {
                return this.typographicNumberField;
            }
            set {
                this.typographicNumberField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class checkResults {
        
        private checkResultsErrors errorsField;
        
        private string statusCodeField;
        
        private string statusMessageField;
        
        private checkResultsCertificate[] certificateField;

        private System.Guid batchIdField;
        
        /// <remarks/>
        public checkResultsErrors errors {
            get {
                return this.errorsField;
            }
            set {
                this.errorsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string statusCode {
            get {
                return this.statusCodeField;
            }
            set {
                this.statusCodeField = value;
            }
        }
        
        /// <remarks/>
        public string statusMessage {
            get {
                return this.statusMessageField;
            }
            set {
                this.statusMessageField = value;
            }
        }

        public System.Guid batchId {
            get { return batchIdField; }
            set { batchIdField = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("certificate")]
        public checkResultsCertificate[] certificate {
            get {
                return this.certificateField;
            }
            set {
                this.certificateField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class checkResultsErrors {
        
        private string errorField;
        
        /// <remarks/>
        public string error {
            get {
                return this.errorField;
            }
            set {
                this.errorField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class checkResultsCertificate {
        
        private string lastNameField;
        
        private string firstNameField;
        
        private string patronymicNameField;
        
        private string passportSeriaField;
        
        private string passportNumberField;
        
        private string certificateNumberField;
        
        private string typographicNumberField;
        
        private string yearField;
        
        private string statusField;
        
        private uint uniqueIHEaFCheckField;
        
        private string certificateDenyField;
        
        private string certificateNewNumberField;
        
        private string certificateDenyCommentField;
        
        private checkResultsCertificateMark[] marksField;

        private string _rowId;

        public checkResultsCertificate()
        {
            _rowId = System.Guid.NewGuid().ToString();
        }

        /// <remarks/>
        public string lastName {
            get {
                return this.lastNameField;
            }
            set {
                this.lastNameField = value;
            }
        }
        
        /// <remarks/>
        public string firstName {
            get {
                return this.firstNameField;
            }
            set {
                this.firstNameField = value;
            }
        }
        
        /// <remarks/>
        public string patronymicName {
            get {
                return this.patronymicNameField;
            }
            set {
                this.patronymicNameField = value;
            }
        }
        
        /// <remarks/>
        public string passportSeria {
            get {
                return this.passportSeriaField;
            }
            set {
                this.passportSeriaField = value;
            }
        }
        
        /// <remarks/>
        public string passportNumber {
            get {
                return this.passportNumberField;
            }
            set {
                this.passportNumberField = value;
            }
        }
        
        /// <remarks/>
        public string certificateNumber {
            get {
                return this.certificateNumberField;
            }
            set {
                this.certificateNumberField = value;
            }
        }
        
        /// <remarks/>
        public string typographicNumber {
            get {
                return this.typographicNumberField;
            }
            set {
                this.typographicNumberField = value;
            }
        }
        
        /// <remarks/>
        public string year {
            get {
                return this.yearField;
            }
            set {
                this.yearField = value;
            }
        }
        
        /// <remarks/>
        public string status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }

        public string StatusCode
        {
            get
            {   // !!!
                // 0 - Действует 
                // 1 - Истекло
                // 2 - Заблокирован
                switch (status)
                {
                    case "Действительно" : return "0";
                    case "Истек срок" : return "1";
                    default: return "2";
                }
            }
            set { ;}
        }

        public string RowId
        {
            get { return _rowId; }
            set { _rowId = value; }
        }


        /// <remarks/>
        public uint uniqueIHEaFCheck {
            get {
                return this.uniqueIHEaFCheckField;
            }
            set {
                this.uniqueIHEaFCheckField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string certificateDeny {
            get {
                return this.certificateDenyField;
            }
            set {
                this.certificateDenyField = value;
            }
        }
        
        /// <remarks/>
        public string certificateNewNumber {
            get {
                return this.certificateNewNumberField;
            }
            set {
                this.certificateNewNumberField = value;
            }
        }
        
        /// <remarks/>
        public string certificateDenyComment {
            get {
                return this.certificateDenyCommentField;
            }
            set {
                this.certificateDenyCommentField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("mark", IsNullable=false)]
        public checkResultsCertificateMark[] marks {
            get {
                return this.marksField;
            }
            set {
                this.marksField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class checkResultsCertificateMark {
        
        private string subjectNameField;
        
        private string subjectMarkField;
        
        private string subjectAppealField;

        /// <remarks/>
        public string subjectName {
            get {
                return this.subjectNameField;
            }
            set {
                this.subjectNameField = value;
            }
        }

        public int? subjectCode
        {
            get
            {
                return RBD.Client.Domain.DatSubjects.FindAll().Where(x => x.SubjectName == subjectName).Select(z => (int?)z.SubjectCode).FirstOrDefault();
            }
            set { ;}
        }

        /// <remarks/>
        public string subjectMark {
            get {
                return this.subjectMarkField;
            }
            set {
                this.subjectMarkField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string subjectAppeal {
            get {
                return this.subjectAppealField;
            }
            set {
                this.subjectAppealField = value;
            }
        }
    }
}
