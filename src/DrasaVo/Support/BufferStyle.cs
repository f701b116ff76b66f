namespace DrasaVo.Support
{
    /// <summary>
    /// Line styles as MQL4's STYLE_* numbers; STYLE_EMPTY (-1) is the "leave as is" default.
    /// ValueConverters.ToDashStyle maps the drawn ones to a dash pattern.
    /// </summary>
    public enum BufferStyle
    {
        STYLE_EMPTY = -1,
        None = STYLE_EMPTY,
        Empty = STYLE_EMPTY,
        STYLE_SOLID = 0,
        Solid = STYLE_SOLID,
        // A histogram is drawn by its draw type; its line is solid.
        STYLE_HISTOGRAM = STYLE_SOLID,
        STYLE_DASH = 1,
        STYLE_DOT = 2,
        Dot = STYLE_DOT,
        STYLE_DASHDOT = 3,
        STYLE_DASHDOTDOT = 4
    }
}
