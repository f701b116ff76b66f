namespace App.Security
{
    /// <summary>
    /// Line and arrow colours as MQL4 colour numbers (0x00BBGGRR), which MqlBridge sends to the
    /// terminal. ValueConverters.ToColor gives the screen colour of each.
    /// </summary>
    public enum LineSettings
    {
        CLR_NONE = -1,
        None = CLR_NONE,
        NoneColor = CLR_NONE,
        Default = CLR_NONE,
        DefaultColor = CLR_NONE,
        RGB_DEFAULT = CLR_NONE,
        Black = 0x000000,
        Red = 0x0000FF,
        C_RED = Red,
        Green = 0x008000,
        Lime = 0x00FF00,
        C_LIME = Lime,
        Yellow = 0x00FFFF,
        Purple = 0x800080,
        Gray = 0x808080,
        Blue = 0xFF0000,
        C_BLUE = Blue,
        C_Blue = Blue,
        Pink = 0xCBC0FF,
        DeepSkyBlue = 0xFFBF00,
        SandyBrown = 0x60A4F4,
        Thistle = 0xD8BFD8,
        RoyalBlue = 0xE16941,
        LimeGreen = 0x32CD32,
        Goldenrod = 0x20A5DA,
        DarkOrange = 0x008CFF,
        RGB_DARKORANGE = DarkOrange,
        LightSeaGreen = 0xAAB220,
        SaddleBrown = 0x13458B,
        Brown = SaddleBrown,
        DarkBlue = 0x8B0000,
        Khaki = 0x8CE6F0,
        MediumSeaGreen = 0x71B33C,
        DodgerBlue = 0xFF901E,
        Wheat = 0xB3DEF5,
        YellowGreen = 0x32CD9A,
        Silver = 0xC0C0C0,
        SkyBlue = 0xEBCE87,
        Aqua = 0xFFFF00,
        LightSkyBlue = 0xFACE87,
        Plum = 0xDDA0DD,
        Magenta = 0xFF00FF,
        Maroon = 0x000080,
        RGB_TEAL = 0x808000,
        // The ADX lines in MQL4's colours; the other indicators' named lines.
        MainLine = LightSeaGreen,
        PlusLine = YellowGreen,
        MinusLine = Wheat,
        Primary = LightSeaGreen,
        Secondary = DodgerBlue,
        UpperBand = Red,
        LowerBand = Blue
    }
}
