/*
 * SOAP client for an update and file-transfer service, sending each remote operation through the
 * base class's synchronous Invoke. Every operation passes its arguments in declared order and
 * casts the first element of the returned array to its return type. The chunk operations address
 * an MTOMFile by byte offset, so a transfer is a series of calls at increasing offsets. The
 * IFileWebService members forward directly to the client's own connection properties, so either
 * view configures the same connection.
 */
using System;
using System.Diagnostics;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using MTOM_Library;

using DrasaVo.BLL.Store;

using AccountServices;

using System.Net;
using DrasaVo.BLL.MTOM;

namespace DrasaVo.BLL.WebServices
{
    [DebuggerStepThrough]
    internal class UpdateServiceExecuter : ServiceClientBase, IFileWebService
    {

        /// <summary>
        /// Endpoint file name supplied to ServiceClientBase through this override.
        /// </summary>
        protected override string GetAsmxFileName()
        {
            return "UpdateService.asmx";
        }

        /// <summary>
        /// The SOAP action and both namespaces must match the service contract; Wrapped style
        /// places the parameters inside an element named after the operation.
        /// </summary>
        [SoapDocumentMethod(
         "http://www.drasavo.com/CheckHasUpdate",
         RequestNamespace = "http://www.drasavo.com/",
         ResponseNamespace = "http://www.drasavo.com/",
         Use = SoapBindingUse.Literal,
         ParameterStyle = SoapParameterStyle.Wrapped)]
        public UpdateCheckResponse CheckHasUpdate(Guid userID, string version)
        {
            // Invoke maps the array to the method's parameters by position, so the order must
            // match the signature.
            object[] results = base.Invoke("CheckHasUpdate", new object[] {
                        userID,
                        version});
            // The single return value arrives as results[0]; a reply of another type fails at this
            // cast.
            return ((UpdateCheckResponse)(results[0]));
        }

        [SoapDocumentMethod("http://www.drasavo.com/GetMaxRequestLength",
        RequestNamespace = "http://www.drasavo.com/",
        ResponseNamespace = "http://www.drasavo.com/",
        Use = SoapBindingUse.Literal,
        ParameterStyle = SoapParameterStyle.Wrapped)]
        public long GetMaxRequestLength()
        {
            // The operation takes no parameters, hence an empty argument array.
            object[] results = base.Invoke("GetMaxRequestLength", new object[0]);
            return ((long)(results[0]));
        }

        [SoapDocumentMethod("http://www.drasavo.com/GetFileSize",
        RequestNamespace = "http://www.drasavo.com/",
        ResponseNamespace = "http://www.drasavo.com/",
        Use = SoapBindingUse.Literal,
        ParameterStyle = SoapParameterStyle.Wrapped)]
        public long GetFileSize(MTOMFile file)
        {
            object[] results = base.Invoke("GetFileSize",
                                                         new object[] {
                        file});
            return ((long)(results[0]));
        }

        [SoapDocumentMethod("http://www.drasavo.com/AppendChunk",
        RequestNamespace = "http://www.drasavo.com/",
        ResponseNamespace = "http://www.drasavo.com/",
        Use = SoapBindingUse.Literal,
        ParameterStyle = SoapParameterStyle.Wrapped)]
        public void AppendChunk(MTOMFile file, long offset, byte[] buffer)
        {
            // The operation returns nothing, so Invoke's result is ignored; a fault surfaces as an
            // exception from Invoke.
            base.Invoke("AppendChunk", new object[] {
                        file,
                        offset,
                        buffer});
        }

        [SoapDocumentMethod("http://www.drasavo.com/DownloadChunk",
        RequestNamespace = "http://www.drasavo.com/",
        ResponseNamespace = "http://www.drasavo.com/",
        Use = SoapBindingUse.Literal,
        ParameterStyle = SoapParameterStyle.Wrapped)]
        public byte[] DownloadChunk(MTOMFile file, long offset, int bufferSize)
        {
            // Sends offset and bufferSize with the file; the returned array's length is whatever
            // the service sends back.
            object[] results = base.Invoke("DownloadChunk", new object[] {
                        file,
                        offset,
                        bufferSize});
            return ((byte[])(results[0]));
        }

        [SoapDocumentMethod("http://www.drasavo.com/CheckFileHash",
        RequestNamespace = "http://www.drasavo.com/",
        ResponseNamespace = "http://www.drasavo.com/",
        Use = SoapBindingUse.Literal,
        ParameterStyle = SoapParameterStyle.Wrapped)]
        public string CheckFileHash(MTOMFile file)
        {
            // The hash comes back as a string for the caller to compare.
            object[] results = base.Invoke("CheckFileHash", new object[] {
                        file});
            return ((string)(results[0]));
        }

        #region IFileWebService

        /// <summary>
        /// These explicit members forward to the inherited properties, so code holding only
        /// IFileWebService configures this same client.
        /// </summary>
        ICredentials IFileWebService.Credentials
        {
            get
            {
                return this.Credentials;
            }
            set
            {
                this.Credentials = value;
            }
        }

        CookieContainer IFileWebService.CookieContainer
        {
            get
            {
                return this.CookieContainer;
            }
            set
            {
                this.CookieContainer = value;
            }
        }

        int IFileWebService.Timeout
        {
            get
            {
                return this.Timeout;
            }
            set
            {
                this.Timeout = value;
            }
        }

        string IFileWebService.Url
        {
            get
            {
                return this.Url;
            }
            set
            {
                this.Url = value;
            }
        }


        #endregion
    }
}
