/*
 * Declares a chunked transfer contract over MTOMFile: byte ranges move by offset in either
 * direction, bounded by queried sizes, with connection settings and a string hash check alongside.
 */
using System.Net;
using DrasaVo.BLL.MTOM;

namespace MTOM_Library
{
    public interface IFileWebService
    {
        ICredentials Credentials { get; set; }
        CookieContainer CookieContainer { get; set; }
        int Timeout { get; set; }
        string Url { get; set; }
        long GetMaxRequestLength();
        long GetFileSize(MTOMFile file);
        void AppendChunk(MTOMFile file, long offset, byte[] buffer);
        byte[] DownloadChunk(MTOMFile file, long offset, int bufferSize);
        string CheckFileHash(MTOMFile file);
    }
}
