using System;
using System.ComponentModel;
using System.IO;
using System.Security.Cryptography;
using System.Threading;
using DrasaVo.BLL.MTOM;
using MTOM_Library;

namespace DrasaVo.Support
{
  /// <summary>
  /// Base of the chunked transfers between the local file (Source) and the service's file
  /// (transferID). The workers run their loop on the caller's thread and report through the
  /// BackgroundWorker events.
  /// </summary>
  public class BackgroundDataTransfer : BackgroundWorker
  {
    private static long reportProgressDivide;

    protected IFileWebService service;
    public MTOMFile transferID;
    protected DateTime startTime;
    protected long fileSize;
    protected bool throttle;
    protected int checkEveryXIterations = 2;
    protected Thread threadCheckFileHashCompleted;
    protected string localFileHash;
    protected string remoteFileHash;

    public BackgroundDataTransfer(IFileWebService service)
    {
      this.service = service;
      ChunkSize = 65536;
      RetryCount = 5;
    }

    public string Source { get; set; }
    public string RemoteFileName { get; set; }
    public int ChunkSize { get; set; }
    public int RetryCount { get; set; }
    public bool CheckFileHashAfterTransfer { get; set; }

    /// <summary>
    /// Size of the transfer in progress; one value for all transfers.
    /// </summary>
    public static void SetReportProgressDivide(long size)
    {
      reportProgressDivide = size;
    }

    /// <summary>
    /// Throttling: waits as long as the last chunk took, which halves the transfer rate.
    /// </summary>
    protected void DelayNextIteration()
    {
      Thread.Sleep(DateTime.Now - startTime);
    }

    /// <summary>
    /// Waits before the failed chunk is tried again, one second longer after each failure.
    /// </summary>
    protected void OnConnectionFaultHandler(Exception ex, int retry)
    {
      Thread.Sleep(1000 * (retry + 1));
    }

    /// <summary>
    /// Hashes the local file while the service hashes its copy; the two texts are compared.
    /// </summary>
    protected void ComputeLocalFileHash()
    {
      using (MD5 md5 = MD5.Create())
      using (FileStream stream = new FileStream(Source, FileMode.Open, FileAccess.Read))
      {
        localFileHash = BitConverter.ToString(md5.ComputeHash(stream));
      }
    }
  }
}
