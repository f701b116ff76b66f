namespace App
{
    using System.Drawing;

    /// <summary>
    /// The colours the rule and data-source lists mark states with.
    /// </summary>
    public static class HighlightPalette
    {
        public static readonly Color HighLightFore = SystemColors.HighlightText;
        public static readonly Color HighLightBack = SystemColors.Highlight;
        public static readonly Color DisabledFore = SystemColors.GrayText;

        /// <summary>Back colour of a rule that is playing.</summary>
        public static Color GetPlayingColor()
        {
            return Color.Green;
        }

        /// <summary>Back colour of a rule waiting in the queue.</summary>
        public static Color GetQueuedColor()
        {
            return Color.LightGreen;
        }

        /// <summary>Back colour of a favourite rule's equity.</summary>
        public static Color GetFavoriteColor()
        {
            return Color.Gold;
        }

        /// <summary>Text colour of an amount: red below zero, else green.</summary>
        public static Color GetProfitColor(double value)
        {
            return value < 0d ? Color.Red : Color.Green;
        }

        /// <summary>Text colour of a rule's description.</summary>
        public static Color GetDescriptionColor()
        {
            return Color.DimGray;
        }

        /// <summary>Text colour of a money box that takes withdrawals.</summary>
        public static Color GetMoneyBoxColor()
        {
            return Color.SteelBlue;
        }

        /// <summary>Back colour by sign: light red below zero (a rule's error), else light green.</summary>
        public static Color GetSignBackColor(double value)
        {
            return value < 0d ? Color.MistyRose : Color.Honeydew;
        }
    }
}
