/*
 * Client proxy for a file and ticket web service that works over SOAP document/literal with
 * wrapped parameters. Each public method passes its arguments, in parameter order, to the
 * inherited Invoke under an operation name read from Text.StringTable. It then casts the first
 * element of the result array to the return type. The operations cover download tickets, chunked
 * file transfer by offset, a file hash check, and reporting a file as downloaded or failed for a
 * ticket. Explicit implementations of IFileWebService forward the connection settings to the
 * inherited properties, so code holding only the interface configures this same proxy.
 */
namespace DrasaVo.BLL.WebServices {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    internal class PriceDataServiceExecuter : global::AccountServices.ServiceClientBase, MTOM_Library.IFileWebService {
        
        protected override string GetAsmxFileName() {
            // Web サービスのホストされた .asmx ファイルの名前を返します。 
            return global::Text.StringTable.GetString529();
        }

        /// <summary>
        /// The SOAP action and the request and response namespaces must match the service's
        /// contract, or the server will not route the call.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.drasavo.example/RequestTicket", RequestNamespace="http://www.drasavo.example/", ResponseNamespace="http://www.drasavo.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public DrasaVo.BLL.Store.DownloadTicket RequestTicket(DrasaVo.BLL.Store.DownloadTicket ticket) {
            object[] results = this.Invoke(global::Text.StringTable.GetString530(), new object[] {
                        ticket});
            // The cast requires the response to be a DownloadTicket; a null first element becomes
            // a null ticket.
            return ((DrasaVo.BLL.Store.DownloadTicket)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.drasavo.example/ValidateTicket", RequestNamespace="http://www.drasavo.example/", ResponseNamespace="http://www.drasavo.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public DrasaVo.BLL.Store.DownloadTicket ValidateTicket(System.Guid ticketID) {
            object[] results = this.Invoke(global::Text.StringTable.GetString531(), new object[] {
                        ticketID});
            return ((DrasaVo.BLL.Store.DownloadTicket)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.drasavo.example/GetMaxRequestLength", RequestNamespace="http://www.drasavo.example/", ResponseNamespace="http://www.drasavo.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public long GetMaxRequestLength() {
            // The operation takes no arguments, so an empty array is sent. If the first result
            // element is null, unboxing it to long throws.
            object[] results = this.Invoke(global::Text.StringTable.GetString416(), new object[0]);
            return ((long)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.drasavo.example/GetFileSize", RequestNamespace="http://www.drasavo.example/", ResponseNamespace="http://www.drasavo.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public long GetFileSize(DrasaVo.BLL.MTOM.MTOMFile file) {
            object[] results = this.Invoke(global::Text.StringTable.GetString417(), new object[] {
                        file});
            return ((long)(results[0]));
        }

        /// <summary>
        /// Sends the file descriptor, the offset and the bytes. No result is read back, so only an
        /// exception from Invoke reveals a failure.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.drasavo.example/AppendChunk", RequestNamespace="http://www.drasavo.example/", ResponseNamespace="http://www.drasavo.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void AppendChunk(DrasaVo.BLL.MTOM.MTOMFile file, long offset, byte[] buffer) {
            this.Invoke(global::Text.StringTable.GetString418(), new object[] {
                        file,
                        offset,
                        buffer});
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.drasavo.example/DownloadChunk", RequestNamespace="http://www.drasavo.example/", ResponseNamespace="http://www.drasavo.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public byte[] DownloadChunk(DrasaVo.BLL.MTOM.MTOMFile file, long offset, int bufferSize) {
            // The argument order must stay file, offset, bufferSize, matching the method's
            // parameters for the wrapped request.
            object[] results = this.Invoke(global::Text.StringTable.GetString419(), new object[] {
                        file,
                        offset,
                        bufferSize});
            return ((byte[])(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.drasavo.example/CheckFileHash", RequestNamespace="http://www.drasavo.example/", ResponseNamespace="http://www.drasavo.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string CheckFileHash(DrasaVo.BLL.MTOM.MTOMFile file) {
            object[] results = this.Invoke(global::Text.StringTable.GetString420(), new object[] {
                        file});
            return ((string)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.drasavo.example/FileDownloaded", RequestNamespace="http://www.drasavo.example/", ResponseNamespace="http://www.drasavo.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool FileDownloaded(System.Guid ticketID, System.Guid fileID) {
            // The ticket and file Guids are sent in this order, and the result is unboxed as bool.
            object[] results = this.Invoke(global::Text.StringTable.GetString532(), new object[] {
                        ticketID,
                        fileID});
            return ((bool)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.drasavo.example/FileException", RequestNamespace="http://www.drasavo.example/", ResponseNamespace="http://www.drasavo.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool FileException(System.Guid ticketID, System.Guid fileID) {
            object[] results = this.Invoke(global::Text.StringTable.GetString533(), new object[] {
                        ticketID,
                        fileID});
            return ((bool)(results[0]));
        }

        /// <summary>
        /// This and the following three properties forward to the inherited members. A value set
        /// through the interface therefore applies to later Invoke calls on this proxy.
        /// </summary>
        System.Net.ICredentials MTOM_Library.IFileWebService.Credentials {
            get {
                return this.Credentials;
            }
            set {
                this.Credentials = value;
            }
        }
        
        System.Net.CookieContainer MTOM_Library.IFileWebService.CookieContainer {
            get {
                return this.CookieContainer;
            }
            set {
                this.CookieContainer = value;
            }
        }
        
        int MTOM_Library.IFileWebService.Timeout {
            get {
                return this.Timeout;
            }
            set {
                this.Timeout = value;
            }
        }
        
        string MTOM_Library.IFileWebService.Url {
            get {
                return this.Url;
            }
            set {
                this.Url = value;
            }
        }
    }
}
