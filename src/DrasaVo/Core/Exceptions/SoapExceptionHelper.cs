/*
 * Converts SoapableException chains to XML for a SOAP fault detail and back again. Writing adds
 * six fixed child elements in a set order, plus an optional nested InnerEx element built by
 * recursion. Reading takes the children back by position, so both sides must keep the same order.
 * The list methods apply the single-item conversions one element at a time and keep the input
 * order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Web.Services.Protocols;
using DrasaVo.Core.Exceptions;

namespace DrasaVo.Core.Exceptions
{
    public static class SoapExceptionHelper
    {
        /// <summary>
        /// Serves only to create nodes; the nodes go back to callers and are not added to this
        /// document.
        /// </summary>
        private static XmlDocument Document = new XmlDocument();

        #region [ First Level ]

        public static XmlNode ToXmlNode(SoapableException ex)
        {
            return ToXmlNode(ex, false);
        }

        /// <summary>
        /// The outer node is named after SoapException.DetailElementName so it can serve directly
        /// as a fault's detail element, while nested exceptions use InnerEx. The children go Type,
        /// BasicType, DateTime, Message, Source, StackTrace, then InnerEx when present, matching
        /// indexes 0 to 6 in the reader.
        /// </summary>
        private static XmlNode ToXmlNode(SoapableException ex, bool isInner)
        {
            XmlNode superNode;

            if (isInner)
            {
                superNode = Document.CreateNode(XmlNodeType.Element, "InnerEx", "http://www.faultdetail.example/");
            }
            else
            {
                superNode = Document.CreateNode(XmlNodeType.Element,
                    SoapException.DetailElementName.Name, SoapException.DetailElementName.Namespace);
            }
            
            XmlNode typeNode = Document.CreateNode(XmlNodeType.Element, "Type", "http://www.faultdetail.example/");
            typeNode.InnerText = ex.ExType.ToString();
            superNode.AppendChild(typeNode);

            XmlNode basicTypeNode = Document.CreateNode(XmlNodeType.Element, "BasicType", "http://www.faultdetail.example/");
            basicTypeNode.InnerText = ex.BasicType;
            superNode.AppendChild(basicTypeNode);

            XmlNode dateTimeNode = Document.CreateNode(XmlNodeType.Element, "DateTime", "http://www.faultdetail.example/");
            // The "s" sortable format writes the date and time with no time zone, and
            // DateTime.Parse reads it back when the detail is parsed.
            dateTimeNode.InnerText = ex.DateTime.ToString("s");
            superNode.AppendChild(dateTimeNode);
           
            XmlNode messageNode = Document.CreateNode(XmlNodeType.Element, "Message", "http://www.faultdetail.example/");
            messageNode.InnerText = ex.Message;
            superNode.AppendChild(messageNode);

            XmlNode sourceNode = Document.CreateNode(XmlNodeType.Element, "Source", "http://www.faultdetail.example/");
            sourceNode.InnerText = ex.Source;
            superNode.AppendChild(sourceNode);

            XmlNode stackTraceNode = Document.CreateNode(XmlNodeType.Element, "StackTrace", "http://www.faultdetail.example/");
            stackTraceNode.InnerText = ex.StackTrace;
            superNode.AppendChild(stackTraceNode);

            if (ex.InnerException != null)
            {
                superNode.AppendChild(ToXmlNode(ex.InnerException, true));
            }

            return superNode;
        }

        public static SoapableException ToSoapableException(SoapException soapEx)
        {
            // A fault whose detail has no children carries no serialised exception, so the
            // SoapException itself is wrapped under ServerHandler_SoapDetailError.
            if(soapEx.Detail.ChildNodes.Count == 0)
                return new SoapableException(ClientSideTypes.ServerHandler_SoapDetailError, soapEx);

            return ToSoapableException(soapEx.Detail);
        }

        /// <summary>
        /// Any failure while reading is caught, such as a missing child, enum text that names no
        /// ClientSideTypes member, or an unparsable date. The result is then a
        /// ServerHandler_SoapDetailError exception wrapping that error, and nothing is thrown.
        /// </summary>
        private static SoapableException ToSoapableException(XmlNode xmlNode)
        {
            try
            {
                ClientSideTypes exType = (ClientSideTypes)Enum.Parse(typeof(ClientSideTypes), xmlNode.ChildNodes[0].InnerText);
                string basicType = xmlNode.ChildNodes[1].InnerText;
                DateTime dateTime = DateTime.Parse(xmlNode.ChildNodes[2].InnerText);
                string msg =  xmlNode.ChildNodes[3].InnerText;
                string source = xmlNode.ChildNodes[4].InnerText;
                string stackTrace = xmlNode.ChildNodes[5].InnerText;
                SoapableException innerEx = null;
                // An inner exception is read only when exactly seven children exist; with six the
                // chain ends here.
                if (xmlNode.ChildNodes.Count == 7)
                {
                    innerEx = ToSoapableException(xmlNode.ChildNodes[6]);
                }

                return SoapableException.Create(exType, basicType, msg, source, stackTrace, innerEx, dateTime);
            }
            catch (Exception ex)
            {
                return new SoapableException(ClientSideTypes.ServerHandler_SoapDetailError, ex);
            }
        }

        #endregion

        #region [ Second Level ]

        public static XmlNode[] ToXmlNodes(List<SoapableException> exList)
        {
            List<XmlNode> xmlList = new List<XmlNode>();
            foreach (var item in exList)
            {
                xmlList.Add(ToXmlNode(item));
            }
            return xmlList.ToArray();
        }

        /// <summary>
        /// Calls the XmlNode reader directly, so a bad node yields an error exception in its own
        /// slot and the loop goes on.
        /// </summary>
        public static SoapableException[] ToSoapableExceptions(XmlNode[] nodeArr)
        {
            List<SoapableException> exList = new List<SoapableException>();

            foreach (var item in nodeArr)
            {
                exList.Add(ToSoapableException(item));
            }

            return exList.ToArray();
        }

        #endregion
    }
}
