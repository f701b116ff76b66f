/*
 * Client for a SOAP web service that registers users, looks up accounts, checks licence payment,
 * lists instruments and returns GUIDs for purchase redirects. Each method sends its arguments
 * through the inherited Invoke, with the remote method name taken from StringTable, and casts the
 * first element of the result array to its return type. The service file name also comes from
 * StringTable through GetAsmxFileName.
 */
using System;

using System.CodeDom.Compiler;
using System.Web.Services;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

using DrasaVo.Core.Account;
using DrasaVo.Core.Models;
using AccountServices;
using Text;

namespace DrasaVo.BLL.WebServices
{
    /// <summary>
    /// DebuggerStepThrough makes the debugger step over these methods rather than into them.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    internal class AccountServiceExecuter : ServiceClientBase
    {
        #region Instance Generator
        /// <summary>
        /// Supplies the service file name to the base class from the string table.
        /// </summary>
        protected override string GetAsmxFileName() { return StringTable.GetString399(); }
        #endregion

        #region WebMethods
        /// <summary>
        /// The attribute sets the SOAP action and namespaces, with literal, wrapped messages. The
        /// argument array must keep the same order as the method's parameters.
        /// </summary>
        [SoapDocumentMethod("http://www.drasavo.example/Register", RequestNamespace = "http://www.drasavo.example/", ResponseNamespace = "http://www.drasavo.example/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public FTAccount Register(string fName, string lName, string email, string password, string machineKey)
        {
            // Five arguments are sent in the order first name, last name, email, password, machine
            // key.
            object[] results = this.Invoke(StringTable.GetString400(), new object[] {
                        fName,
                        lName,
                        email,
                        password,
                        machineKey});

            // The wrapped reply has one element, the return value; a null reply element casts to a
            // null FTAccount.
            return ((FTAccount)(results[0]));
        }

        [SoapDocumentMethod("http://www.drasavo.example/GetAccountByUserID", RequestNamespace = "http://www.drasavo.example/", ResponseNamespace = "http://www.drasavo.example/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public FTAccount GetAccountByUserID(System.Guid userID, string machineKey)
        {
            object[] results = this.Invoke(StringTable.GetString401(), new object[] {
                        userID,
                        machineKey});

            return ((FTAccount)(results[0]));
        }

        [SoapDocumentMethod("http://www.drasavo.example/GetAccountByLogin", RequestNamespace = "http://www.drasavo.example/", ResponseNamespace = "http://www.drasavo.example/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public FTAccount GetAccountByLogin(string email, string password, string machineKey)
        {
            object[] results = this.Invoke(StringTable.GetString402(), new object[] {
                        email,
                        password,
                        machineKey});

            return ((FTAccount)(results[0]));
        }

        /// <summary>
        /// Same call pattern as the account lookups, but the reply is unboxed to bool.
        /// </summary>
        [SoapDocumentMethod("http://www.drasavo.example/CheckForLicensePaid", RequestNamespace = "http://www.drasavo.example/", ResponseNamespace = "http://www.drasavo.example/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool CheckForLicensePaid(System.Guid userID, string machineKey)
        {
            object[] results = this.Invoke(StringTable.GetString403(), new object[] {
                        userID,
                        machineKey});

            // Unboxing a null result to bool throws NullReferenceException, so an empty reply
            // fails here instead of giving false.
            return ((bool)(results[0]));
        }

        [SoapDocumentMethod("http://www.drasavo.example/GetInstrumentsAll", RequestNamespace = "http://www.drasavo.example/", ResponseNamespace = "http://www.drasavo.example/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Collections.Generic.List<Instrument> GetInstrumentsAll()
        {
            // No arguments are sent; the empty array still has to be passed.
            object[] results = this.Invoke(StringTable.GetString404(), new object[] { });

            return ((System.Collections.Generic.List<Instrument>)(results[0]));
        }

        [SoapDocumentMethod("http://www.drasavo.example/GetInstrumentsBySymbolList", RequestNamespace = "http://www.drasavo.example/", ResponseNamespace = "http://www.drasavo.example/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Collections.Generic.List<Instrument> GetInstrumentsBySymbolList(System.Collections.Generic.List<string> symbolList)
        {
            // The whole list travels as one argument.
            object[] results = this.Invoke(StringTable.GetString405(), new object[] {
                        symbolList});

            return ((System.Collections.Generic.List<Instrument>)(results[0]));
        }

        [SoapDocumentMethod("http://www.drasavo.example/GetPageRedirectForBuyLicense", RequestNamespace = "http://www.drasavo.example/", ResponseNamespace = "http://www.drasavo.example/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Guid GetPageRedirectForBuyLicense(System.Guid userID, string machineKey)
        {
            object[] results = this.Invoke(StringTable.GetString406(), new object[] {
                        userID,
                        machineKey});

            // As with the bool result, a null reply throws while unboxing to Guid.
            return ((System.Guid)(results[0]));
        }

        [SoapDocumentMethod("http://www.drasavo.example/GetPageRedirectForBuyPriceData", RequestNamespace = "http://www.drasavo.example/", ResponseNamespace = "http://www.drasavo.example/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Guid GetPageRedirectForBuyPriceData(System.Guid userID, string machineKey)
        {
            // Same form as GetPageRedirectForBuyLicense, differing only in the remote method name
            // read from the string table.
            object[] results = this.Invoke(StringTable.GetString407(), new object[] {
                        userID,
                        machineKey});

            return ((System.Guid)(results[0]));
        }
        #endregion
    }
}
