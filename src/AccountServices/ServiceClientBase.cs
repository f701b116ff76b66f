using System;
using System.Net;
using System.Web.Services;
using System.Web.Services.Protocols;

namespace AccountServices
{
    /// <summary>
    /// SOAP client base of the web-service executers. Each executer names its .asmx file; the
    /// address is the service base address followed by that name. The operations carry their own
    /// namespaces, so the binding keeps the default.
    /// </summary>
    [WebServiceBinding]
    public abstract class ServiceClientBase : SoapHttpClientProtocol
    {
        protected abstract string GetAsmxFileName();

        public void ChangeURL(string serviceUrl)
        {
            this.Url = (serviceUrl ?? string.Empty).TrimEnd('/') + "/" + GetAsmxFileName();
        }

        public void Initialize(string serviceUrl)
        {
            ChangeURL(serviceUrl);
        }

        /// <summary>
        /// A call that cannot be sent or read (an address or operation name the client cannot
        /// resolve, an unreadable answer) fails as a WebException, like a service that cannot be
        /// reached, so the callers report it as a connection error. SOAP faults pass unchanged.
        /// </summary>
        protected new object[] Invoke(string methodName, object[] parameters)
        {
            try
            {
                return base.Invoke(methodName, parameters);
            }
            catch (SoapException)
            {
                throw;
            }
            catch (WebException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new WebException(ex.Message, ex);
            }
        }
    }
}
