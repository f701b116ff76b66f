namespace Trading.DataParsing {
    public enum OrderStatus {
        
        Success,
        
        Failure,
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
