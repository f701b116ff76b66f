using System;
using System.ComponentModel;
using System.IO;
using System.Threading;
using App.Security;
using DrasaVo.Core;
using MTOM_Library;
using Trading.DataParsing;

namespace DrasaVo.Support
{
  /// <summary>
  /// Sends a local file to the web service in chunks. It can resume from the offset passed as the
  /// argument.
  /// </summary>
  public class FileUploadWorker : BackgroundDataTransfer
  {
    public FileUploadWorker(IFileWebService service)
      : base(service)
    {
    }

    /// <summary>
    /// Runs the upload on the caller's thread and reports completion through the same event,
    /// whether it succeeded or failed. The cancelled flag is always false here, even after a
    /// cancel.
    /// </summary>
    public void RunUpload(object param)
    {
      DoWorkEventArgs e = new DoWorkEventArgs(param);

      try
      {
        OnDoWork(e);
        OnRunWorkerCompleted(new RunWorkerCompletedEventArgs(e.Result, null, false));
      }
      catch (Exception ex)
      {
        OnRunWorkerCompleted(new RunWorkerCompletedEventArgs(e.Result, ex, false));
      }
    }

    protected override void OnDoWork(DoWorkEventArgs e)
    {
      base.OnDoWork(e);

      startTime = DateTime.Now;
      // The argument must be the byte offset to resume from, as text or a number.
      long offset = long.Parse(e.Argument.ToString());
      int iteration = 0;
      int retryCount = 0;

      if (throttle)
      {
        // Throttling fixes the chunk size at 16 KB before the buffer is allocated.
        ChunkSize = 16384;
      }

      if (!File.Exists(Source))
      {
        throw AppException.Create(Source);
      }

      fileSize = new FileInfo(Source).Length;
      BackgroundDataTransfer.SetReportProgressDivide(fileSize);

      //Read file and send chunk by chunk
      byte[] fileChunk = new byte[ChunkSize];

      using (FileStream fileStream = new FileStream(Source, FileMode.Open, FileAccess.Read))
      {
        fileStream.Position = offset;

        int bytesRead;
        do
        {
          //at this position we are going to check if user sent cancel request.
          if (CancellationPending)
          {
            e.Cancel = true;
            return;
          }

          bytesRead = fileStream.Read(fileChunk, 0, ChunkSize);
          //if we got a chunk with different length then we can deduce that we have only remaining bytes to send.
          if (bytesRead != fileChunk.Length)
          {
            ChunkSize = bytesRead;
            byte[] remainingChunk = new byte[bytesRead];
            Array.Copy(fileChunk, remainingChunk, bytesRead);
            fileChunk = remainingChunk;
          }

          //BytesRead = 0 means end of the file
          if (fileChunk.Length == 0)
          {
            break;
          }

          try
          {
            service.AppendChunk(transferID, offset, fileChunk);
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
                  fileChunk = new byte[ChunkSize];
                }
            }

            // The offset and progress move forward only after the server has accepted the chunk.
            offset += bytesRead;
            ReportProgress((int)((decimal)offset / fileSize * 100));
          }
          catch (Exception ex)
          {
            OnConnectionFaultHandler(ex, retryCount);

            // Rewinding the stream makes the next loop pass send the same chunk again. The retry
            // counter is never reset, so RetryCount limits the failures across the whole transfer.
            fileStream.Position -= bytesRead;

            // The read loop ends on a zero-length read. A failed chunk still leaves bytesRead
            // above zero, so the loop continues and retries it.
            if (retryCount++ >= RetryCount)
            {
              fileStream.Close();
              throw AppException.Create(ex);
            }
          }
          iteration++;
        } while (bytesRead > 0);
      }

      if (CheckFileHashAfterTransfer)
      {
        //Check hash of the file.
        ReportProgress(101);
        // ComputeLocalFileHash runs alongside the remote hash call and is joined before the local and
        // remote hashes are compared.
        threadCheckFileHashCompleted = new Thread(ComputeLocalFileHash);
        threadCheckFileHashCompleted.Start();

        // The remote hash can take a long time, so the timeout is raised just for this call and
        // then set back.
        service.Timeout = 600000; //10 minutes
        remoteFileHash = service.CheckFileHash(transferID);
        service.Timeout = 30000; //30 seconds

        threadCheckFileHashCompleted.Join();
        if (localFileHash != remoteFileHash)
          throw AppException.Create(localFileHash, remoteFileHash);
      }
    }
  }
}
