/*
 * Holds one Guid that identifies a file, set directly or through the constructor.
 */
using System;

namespace DrasaVo.BLL.MTOM
{
  public class MTOMFile
  {
    private Guid _fileID;
    public Guid FileID
    {
      set { _fileID = value; }
      get { return _fileID; }
    }

    public MTOMFile() { }
    public MTOMFile(Guid fileID)
    {
      FileID = fileID;
    }

  }

}
