namespace ALRITRA.Proxies.Nexus {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.7.3081.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ClientRoutingSoap", Namespace="http://server.my.evmevia.com/")]
    public class ClientRouting : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        public ClientRouting() {
            this.Url = "http://localhost:58021/ClientRouting.asmx";
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://server.my.evmevia.com/GetConnectionInfo", RequestNamespace="http://server.my.evmevia.com/", ResponseNamespace="http://server.my.evmevia.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SingleItemResponseOfConnectionInfo GetConnectionInfo(string userName, string password, string userAgent) {
            object[] results = this.Invoke("GetConnectionInfo", new object[] {
                        userName,
                        password,
                        userAgent});
            return ((SingleItemResponseOfConnectionInfo)(results[0]));
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://server.my.evmevia.com/")]
    public class SingleItemResponseOfConnectionInfo {
        private ALRITRA.Frameworks.Core.Domain.ResponseCode codeField;
        
        private string detailsField;
        
        private ConnectionInfo itemField;
        
        public ALRITRA.Frameworks.Core.Domain.ResponseCode Code {
            get {
                return this.codeField;
            }
            set {
                this.codeField = value;
            }
        }
        
        public string Details {
            get {
                return this.detailsField;
            }
            set {
                this.detailsField = value;
            }
        }
        
        public ConnectionInfo Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://server.my.evmevia.com/")]
    public class ConnectionInfo {
        private ServiceCodes serviceCodeField;
        
        private string serviceUrlField;
        
        public ServiceCodes ServiceCode {
            get {
                return this.serviceCodeField;
            }
            set {
                this.serviceCodeField = value;
            }
        }
        
        public string ServiceUrl {
            get {
                return this.serviceUrlField;
            }
            set {
                this.serviceUrlField = value;
            }
        }
    }

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.7.3081.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://server.my.evmevia.com/")]
    public enum ServiceCodes {
        
        Default,
        
        Alternate,
    }
}
