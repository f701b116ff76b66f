namespace App.Security
{
    /// <summary>
    /// This class is used to present the result of download processo to download page
    /// </summary>
    public class DownloadTicketEventArgs : System.EventArgs
    {
        #region Private Members
        private DrasaVo.BLL.Store.DownloadTicket m_ticket;
        /// <summary>
        /// Holds whatever index the sender passes; zero when the single-argument constructor is
        /// used.
        /// </summary>
        private int m_stateIndex;
        #endregion

        #region Public Members
        /// <summary>
        /// Downlod ticket
        /// </summary>
        public DrasaVo.BLL.Store.DownloadTicket GetTicket()
        {
            return m_ticket;
        }

        /// <summary>
        /// Downlod ticket
        /// </summary>
        public void SetTicket(DrasaVo.BLL.Store.DownloadTicket ticket)
        {
            m_ticket = ticket;
        }

        /// <summary>
        /// State index of the download.
        /// </summary>
        public int GetIndex()
        {
            return m_stateIndex;
        }

        /// <summary>
        /// State index of the download.
        /// </summary>
        public void SetIndex(int index)
        {
            m_stateIndex = index;
        }
        #endregion

        #region ctors
        /// <summary>
        /// Creates the event arguments for the given ticket.
        /// </summary>
        public DownloadTicketEventArgs(DrasaVo.BLL.Store.DownloadTicket ticket)
        {
            // Leaves the state index at its default of zero.
            this.SetTicket(ticket);
        }

        /// <summary>
        /// Creates the event arguments for the given ticket and state index.
        /// </summary>
        public DownloadTicketEventArgs(DrasaVo.BLL.Store.DownloadTicket ticket, int state_index)
        {
            // The ticket is set before the index, and both are stored as given; a null ticket is
            // not rejected here.
            this.SetTicket(ticket);
            this.SetIndex(state_index);
        }
        #endregion
    }
}
