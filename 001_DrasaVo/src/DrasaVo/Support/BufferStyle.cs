namespace DrasaVo.Support
{
    /// <summary>
    /// Line styles as MQL4's STYLE_* numbers; A is STYLE_EMPTY (-1), the "leave as is" default.
    /// ValueConverters.ToDashStyle maps the drawn ones to a dash pattern.
    /// </summary>
    public enum BufferStyle
    {
        A = -1,
        None = A,
        Empty = A,
        STYLE_EMPTY = A,
        a = 0,
        Solid = a,
        STYLE_SOLID = a,
        // A histogram is drawn by its draw type; its line is solid.
        STYLE_HISTOGRAM = a,
        B = 1,
        STYLE_DASH = B,
        b = 2,
        Dot = b,
        STYLE_DOT = b,
        C = 3,
        c = 4
    }
}
