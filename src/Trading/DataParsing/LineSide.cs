namespace Trading.DataParsing {
    /// <summary>
    /// Also OrderSelect's mode: by position (MQL4's SELECT_BY_POS, 0) or by ticket (1).
    /// </summary>
    public enum OrderStatus {
        
        Success,
        
        Failure,

        SELECT_BY_POS = Success,

        ByPosition = Success,

        SELECT_BY_TICKET = Failure,

        ByTicket = Failure,
    }
    
    /// <summary>
    /// Numbering starts at 1, so default(OrderKind) is 0 and names no member.
    /// </summary>
    public enum OrderKind {
        
        Buy = 1,
        
        Sell = 2,
        
        Hold = 3,
        
        Modify = 4,
        
        Close = 5,
    }
    
    public enum LineSide {
        
        Left = 1,
        
        Right = 2,
    }
}
