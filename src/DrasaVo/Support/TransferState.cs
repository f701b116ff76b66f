/*
 * A plain holder of transfer counters and messages. IsComplete compares Done with Total, and the
 * text checks treat null and empty alike.
 */
namespace DrasaVo.Support
{
  public class TransferState
  {
    public string Path;
    public int Done;
    public int Total;
    public string ErrorText;
    public string WarningText;
    public int Retries;
    public int Offset;
    public int Size;
    public int Flags;
    public int Limit;
    public int Count;

    public bool IsComplete()
    {
      // Zero done out of zero total counts as complete.
      return Done == Total;
    }

    public bool HasErrorText()
    {
      return !string.IsNullOrEmpty(ErrorText);
    }

    public bool HasWarningText()
    {
      return !string.IsNullOrEmpty(WarningText);
    }
  }
}
