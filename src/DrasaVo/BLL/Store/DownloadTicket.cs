/*
 * Carries one file download request. The constructor gives each ticket a fresh Guid, stamps the
 * local creation time and starts it not ready; RequestedFiles and Files stay null until a caller
 * assigns them.
 */
using System;
using DrasaVo.Core.DbObjects;
using System.Collections.Generic;

namespace DrasaVo.BLL.Store
{
    public class DownloadTicket
    {
        public Guid TickedID { get; set; }
        public Guid UserID { get; set; }
        public List<Guid> RequestedFiles { get; set; }
        public DateTime CreatedDate { get; set; }
        public bool Ready { get; set; }
        public List<PriceDataFile> Files { get; set; }
        public bool Zipped { get; set; }

        public DownloadTicket()
        {
            this.TickedID = Guid.NewGuid();
            this.CreatedDate = DateTime.Now;
            this.Ready = false;
        }
    }
}
