namespace DrasaVo.BLL.IndicatorBase
{
    /// <summary>
    /// What an indicator answers when it sees no direction: DirOrEmpty gives NoSignal, which blocks
    /// the trade, and DirOrSafe gives Safe, which lets it go ahead. QuickTradePanel shows Buy as
    /// a buy tile.
    /// </summary>
    public enum IndicatorSignalTypes
    {
        DirOrEmpty,
        DirOrSafe,
        Buy
    }
}
