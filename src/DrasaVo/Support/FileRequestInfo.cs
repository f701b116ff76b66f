/*
 * Holds the user and file identifiers that the price-data gateway sends with its file status
 * calls, together with a file name.
 */
using System;

namespace DrasaVo.Support
{
    public class FileRequestInfo
    {
        private Guid _userID;
        private Guid _requestGuid;
        private string _filepath;

        public Guid UserId
        {
            get { return _userID; }
            set { _userID = value; }
        }

        public Guid FileId
        {
            get { return _requestGuid; }
            set { _requestGuid = value; }
        }

        public string FileName
        {
            get { return _filepath; }
            set { _filepath = value; }
        }
    }
}
