/*
 * Downloads a remote file chunk by chunk into Source, resuming from a given offset, and then
 * optionally compares the local and remote hashes. RunDownload runs OnDoWork on the calling thread
 * and then raises the completed event, carrying either the result or the caught exception.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Threading;
using App.Security;
using DrasaVo.Core;
using MTOM_Library;
using Text;
using Trading.DataParsing;

namespace DrasaVo.Support
{
  public class FileDownloadWorker : BackgroundDataTransfer
  {
    public FileDownloadWorker(IFileWebService service)
      : base(service)
    {
    }

    public void RunDownload(object param)
    {
      DoWorkEventArgs e = new DoWorkEventArgs(param);

      try
      {
        OnDoWork(e);
        OnRunWorkerCompleted(new RunWorkerCompletedEventArgs(e.Result, null, e.Cancel));
      }
      catch (Exception ex)
      {
        OnRunWorkerCompleted(new RunWorkerCompletedEventArgs(e.Result, ex, e.Cancel));
      }
    }

    protected override void OnDoWork(DoWorkEventArgs e)
    {
      base.OnDoWork(e);

      startTime = DateTime.Now;
      // The argument's text is the resume offset. At 0, an existing file is truncated first so
      // that none of its old bytes remain past the new data.
      long offset = long.Parse(e.Argument.ToString());

      int iteration = 0;
      int retryCount = 0;

      if (offset == 0 && File.Exists(Source))
      {
        File.Create(Source).Close();
      }

      fileSize = service.GetFileSize(transferID);
      BackgroundDataTransfer.SetReportProgressDivide(fileSize);

      using (FileStream fileStream =
        new FileStream(Source, FileMode.OpenOrCreate, FileAccess.Write))
      {
        // Writing resumes at offset, so the bytes before it are kept.
        fileStream.Seek(offset, SeekOrigin.Begin);

        while (offset < fileSize)
        {
          //at this position we are going to check if user sent cancel request.
          if (CancellationPending)
          {
            e.Cancel = true;
            return;
          }

          // When throttling, every checkEveryXIterations loops the timer is reset, and the loop
          // right after that calls DelayNextIteration.
          if (throttle)
          {
            int remainder = iteration % checkEveryXIterations;
            if (remainder == 0)
            {
              startTime = DateTime.Now;
            }
            else
              if (remainder == 1)
              {
                DelayNextIteration();
              }
          }

          try
          {
            // offset moves only on success, so a failed chunk is requested again on the next loop.
            byte[] data = service.DownloadChunk(transferID, offset, ChunkSize);
            fileStream.Write(data, 0, data.Length);
            offset += data.Length;
          }
          catch (Exception ex)
          {
            OnConnectionFaultHandler(ex, retryCount);

            // Failures are counted across the whole transfer, not per chunk; failure number
            // RetryCount + 1 closes the stream and throws.
            if (retryCount++ >= RetryCount)
            {
              fileStream.Close();
              throw AppException.Create(ex);
            }
          }
          // Reports a whole-number percent, e.g. 512 of 2048 bytes reports 25.
          ReportProgress((int)((decimal)offset / fileSize * 100));
          iteration++;
        }
      }

      if (CheckFileHashAfterTransfer)
      {
        //Check hash of the file.

        ReportProgress(101);

        // For service URLs that match this string, the local and the remote hash run one after the
        // other on this thread, with the default timeout.
        if (service.Url.ToLower().Contains(StringTable.GetString411()))
        {
          ComputeLocalFileHash();
          remoteFileHash = service.CheckFileHash(transferID); 
        }
        else
        {
          threadCheckFileHashCompleted = new Thread(ComputeLocalFileHash);
          threadCheckFileHashCompleted.Start();

          // The remote hash call gets ten minutes, after which the timeout returns to thirty
          // seconds; Join waits for the local hash before the two are compared.
          service.Timeout = 600000; //10 minutes
          remoteFileHash = service.CheckFileHash(transferID);
          service.Timeout = 30000; //30 seconds

          threadCheckFileHashCompleted.Join();
        }
        if (localFileHash != remoteFileHash)
          throw AppException.Create(localFileHash, remoteFileHash);
      }
    }
  }
}
