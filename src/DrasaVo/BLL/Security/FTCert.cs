/*
 * Holds license authorization fields and builds the text that a signature covers, along with that
 * text's bytes. BuildSignatureText writes seven name and value pairs in a fixed order, each
 * through the same format string from StringTable, so changing the order, the names or the format
 * changes the bytes, and a signature made over the old text no longer matches. GetSignatureBytes
 * encodes that text with Encoding.Unicode, which is UTF-16 little-endian. The Signature property
 * itself is not part of the signed text.
 */
#region using

using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using Text;

#endregion

namespace DrasaVo.BLL.Security
{
    /// <summary>Authorize Info.</summary>
    public class FTCert
    {
        #region Constructor
        /// <summary>
        /// A new instance has Guid.Empty, null strings, false and DateTime.MinValue until its
        /// properties are set.
        /// </summary>
        public FTCert() { }
        #endregion

        #region Methods
        /// <summary>text to be signed.</summary>
        public string BuildSignatureText()
        {
            StringBuilder _Builder = new StringBuilder(); ;
            // A null FullName, MachineKey or Version is written as empty text by AppendFormat.
            _Builder.AppendFormat(StringTable.GetString257(), StringTable.GetString258(), UserID);
            _Builder.AppendFormat(StringTable.GetString257(), StringTable.GetString259(), FullName);
            _Builder.AppendFormat(StringTable.GetString257(), StringTable.GetString260(), MachineKey);
            // bool.ToString writes True or False.
            _Builder.AppendFormat(StringTable.GetString257(), StringTable.GetString261(), IsTrial.ToString());
            // ToUniversalTime converts Local and Unspecified values from the local zone and leaves
            // Utc ones unchanged, so the same instant gives the same tick count whether it is
            // given as a Local or a Utc value.
            _Builder.AppendFormat(StringTable.GetString257(), StringTable.GetString262(), ValidFrom.ToUniversalTime().Ticks);
            _Builder.AppendFormat(StringTable.GetString257(), StringTable.GetString263(), ValidUntil.ToUniversalTime().Ticks);
            _Builder.AppendFormat(StringTable.GetString257(), StringTable.GetString264(), Version);
            return _Builder.ToString();
        }
        /// <summary>bytes of the text to be signed.</summary>
        public byte[] GetSignatureBytes()
        { return Encoding.Unicode.GetBytes(this.BuildSignatureText()); }
        #endregion

        #region Properties and Indexers
        /// <summary>ID。</summary>
        private Guid _UserID;
        public Guid UserID
        {
            get { return _UserID; }
            set { _UserID = value; }
        }
        /// <summary>full name.</summary>
        private string _FullName;
        public string FullName
        {
            get { return _FullName; }
            set { _FullName = value; }
        }
        /// <summary>machine code。</summary>
        private string _MachineKey;
        public string MachineKey
        {
            get { return _MachineKey; }
            set { _MachineKey = value; }
        }
        /// <summary>是否是试用version。</summary>
        private bool _IsTrial;
        public bool IsTrial
        {
            get { return _IsTrial; }
            set { _IsTrial = value; }
        }
        /// <summary>valid from。</summary>
        private DateTime _ValidFrom;
        public DateTime ValidFrom
        {
            get { return _ValidFrom; }
            set { _ValidFrom = value; }
        }
        /// <summary>valid to。</summary>
        private DateTime _ValidUntil;
        public DateTime ValidUntil
        {
            get { return _ValidUntil; }
            set { _ValidUntil = value; }
        }
        /// <summary>version。</summary>
        private string _Version;
        public string Version
        {
            get { return _Version; }
            set { _Version = value; }
        }
        /// <summary>check sign.</summary>
        private byte[] _Signature;
        public byte[] Signature
        {
            get { return _Signature; }
            set { _Signature = value; }
        }
        #endregion
    }
}
