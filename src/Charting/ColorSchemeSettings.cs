/*
 * Keeps the chart colour presets and the user's two active chart schemes, and supplies a
 * tab-control renderer that paints flat tabs. ColorSchemeSettings must be initialised first:
 * Initialize builds eight presets, resolves the settings file path, and loads the saved active
 * pair from XML, falling back to the first two presets when nothing loads. Readers go through
 * GetScheme or the primary and secondary getters, and both setters replace one slot and rewrite
 * the whole list to disk. MarginBlueTabRenderer keeps its font, colours, spacings and offsets in
 * static arrays that its property overrides read by index, and its paint callbacks draw the
 * page-area frame and each tab item by button state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using DrasaVo.Core.Languages;
using DrasaVo.UI.Graph;
using NeoTabControlLibrary;
using NeoTabControlLibrary.CommonObjects;
using Dortavik.Library.Utils;
using App;
using DrasaVo.BLL;
using Localization;

namespace Charting
{
    /// <summary>
    /// All state is static and process-wide, so every caller shares one pair of active schemes; no
    /// member except Initialize sets settingsPath, defaultSchemes or activeSchemes, so the other
    /// members need it to have run first (the getters only outside design mode).
    /// </summary>
    public static class ColorSchemeSettings
    {
        /// <summary>
        /// Full path of the XML file that holds the active schemes; it is null until Initialize
        /// runs, and LoadSchemes and SaveSchemes both depend on it.
        /// </summary>
        private static String settingsPath;
        /// <summary>
        /// Built-in presets in a fixed order; entries 0 and 1 double as the fallback primary and
        /// secondary schemes.
        /// </summary>
        private static List<ChartColorScheme> defaultSchemes;
        /// <summary>
        /// Slot 0 is the primary scheme and slot 1 the secondary one, so this list must hold at
        /// least two entries for the getters and setters to index it.
        /// </summary>
        private static List<ChartColorScheme> activeSchemes;

        public static void Initialize()
        {
            // Presets are built before loading because the fallback below copies entries 0 and 1
            // from them.
            CreateDefaultSchemes();
            // The path has to be set before LoadSchemes, which reads it.
            settingsPath = DrasaVo.Support.AppPaths.GetLocalAppDataPath(StringTable.StringAt96());

            // Null here means either that no settings file exists yet or that reading it failed.
            activeSchemes = LoadSchemes();

            if (activeSchemes == null)
            {
                // With nothing loaded, the first two presets become the active pair; they are
                // placed in the list as they are, not rebuilt.
                activeSchemes = new List<ChartColorScheme>();
                activeSchemes.Add(defaultSchemes[0]);
                activeSchemes.Add(defaultSchemes[1]);
            }
        }

        /// <summary>
        /// Returns the preset list itself rather than the active pair or a copy, so changes a
        /// caller makes to the list change the presets everyone sees.
        /// </summary>
        public static List<ChartColorScheme> GetAllSchemes()
        {
            return defaultSchemes;
        }

        /// <summary>
        /// Maps a chart mode onto the active slot; any ChartMode value other than Primary or
        /// Secondary throws NotSupportedException.
        /// </summary>
        public static ChartColorScheme GetScheme(ChartMode mode)
        {
            ChartMode chartMode = mode;
            switch (chartMode)
            {
                case ChartMode.Primary:
                    return GetPrimaryScheme();
                case ChartMode.Secondary:
                    return GetSecondaryScheme();
                default:
                    throw new NotSupportedException();
            }
        }

        public static ChartColorScheme GetPrimaryScheme()
        {
            // In a designer host a fresh default scheme is returned instead of reading
            // activeSchemes, so design-time rendering does not depend on Initialize having run.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                return new ChartColorScheme();
            return activeSchemes[0];
        }

        /// <summary>
        /// Replaces slot 0 and persists at once; errors from writing the file are not caught here
        /// and reach the caller, after the slot in memory has already changed.
        /// </summary>
        public static void SetPrimaryScheme(ChartColorScheme scheme)
        {
            activeSchemes[0] = scheme;
            // The whole list, secondary slot included, is rewritten on every change.
            SaveSchemes(activeSchemes);
        }

        /// <summary>
        /// Same design-time rule as GetPrimaryScheme, reading slot 1 instead.
        /// </summary>
        public static ChartColorScheme GetSecondaryScheme()
        {
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                return new ChartColorScheme();
            return activeSchemes[1];
        }

        /// <summary>
        /// Replaces slot 1 and writes the full list, just as SetPrimaryScheme does for slot 0.
        /// </summary>
        public static void SetSecondaryScheme(ChartColorScheme scheme)
        {
            activeSchemes[1] = scheme;
            SaveSchemes(activeSchemes);
        }

        /// <summary>
        /// Returns the deserialised list, or null when the file is missing or any exception occurs
        /// while reading or parsing it; the caller treats null as "use the presets".
        /// </summary>
        public static List<ChartColorScheme> LoadSchemes()
        {
            try
            {
                if (File.Exists(settingsPath))
                    return SerializeUtils.XmlDeserialize<List<ChartColorScheme>>(File.ReadAllText(settingsPath));

                return null;
            }
            catch (Exception ex)
            {
                // The failure is reported through LangHelper and then swallowed, so a damaged file
                // leads to the default pair rather than a startup failure.
                LangHelper.ExceptionMsg(ex);
                return null;
            }
        }

        /// <summary>
        /// Overwrites the settings file with the XML form of the given list; it needs settingsPath
        /// set by Initialize.
        /// </summary>
        public static void SaveSchemes(List<ChartColorScheme> schemes)
        {
            File.WriteAllText(settingsPath, SerializeUtils.XmlSerialize<List<ChartColorScheme>>(schemes));
        }

        /// <summary>
        /// Builds eight presets; only Name, Canvas, Background and the item colours differ between
        /// them, and all but the last use Green and Red for profit and loss orders.
        /// </summary>
        private static void CreateDefaultSchemes()
        {
            defaultSchemes = new List<ChartColorScheme>();

            // First preset, also the default primary scheme: light grey canvas, white background,
            // black bars and lines, white bull and light grey bear candles.
            defaultSchemes.Add(new ChartColorScheme
            {
                Name = StringTable.StringAt97(),
                Canvas = Color.FromArgb(240, 240, 240),
                Background = Color.White,
                Foreground = Color.Black,
                Grid = Color.Black,
                BarUp = Color.Black,
                BarDown = Color.Black,
                BullCandle = Color.White,
                BearCandle = Color.LightGray,
                LineGraph = Color.Black,
                ProfitOrder = Color.Green,
                LossOrder = Color.Red
            });

            // Second preset, also the default secondary scheme: like the first but with light
            // green bull and light red bear candles.
            defaultSchemes.Add(new ChartColorScheme
            {
                Name = StringTable.StringAt98(),
                Canvas = Color.FromArgb(240, 240, 240),
                Background = Color.White,
                Foreground = Color.Black,
                Grid = Color.Black,
                BarUp = Color.Black,
                BarDown = Color.Black,
                BullCandle = Color.FromArgb(128, 255, 128),
                BearCandle = Color.FromArgb(255, 128, 128),
                LineGraph = Color.Black,
                ProfitOrder = Color.Green,
                LossOrder = Color.Red
            });

            // From this preset on, the entries are offered only through GetAllSchemes and are
            // never active by default.
            defaultSchemes.Add(new ChartColorScheme
            {
                Name = StringTable.StringAt99(),
                Canvas = Color.White,
                Background = Color.White,
                Foreground = Color.Black,
                Grid = Color.Black,
                BarUp = Color.Black,
                BarDown = Color.Black,
                BullCandle = Color.White,
                BearCandle = Color.Black,
                LineGraph = Color.Black,
                ProfitOrder = Color.Green,
                LossOrder = Color.Red
            });

            defaultSchemes.Add(new ChartColorScheme
            {
                Name = StringTable.StringAt100(),
                Canvas = Color.Black,
                Background = Color.Black,
                Foreground = Color.White,
                Grid = Color.SlateGray,
                BarUp = Color.White,
                BarDown = Color.White,
                BullCandle = Color.Black,
                BearCandle = Color.White,
                LineGraph = Color.White,
                ProfitOrder = Color.Green,
                LossOrder = Color.Red
            });

            defaultSchemes.Add(new ChartColorScheme
            {
                Name = StringTable.StringAt101(),
                Canvas = Color.Black,
                Background = Color.Black,
                Foreground = Color.White,
                Grid = Color.LightSlateGray,
                BarUp = Color.Lime,
                BarDown = Color.Lime,
                BullCandle = Color.Black,
                BearCandle = Color.White,
                LineGraph = Color.Lime,
                ProfitOrder = Color.Green,
                LossOrder = Color.Red
            });

            defaultSchemes.Add(new ChartColorScheme
            {
                Name = StringTable.StringAt102(),
                Canvas = Color.Black,
                Background = Color.Black,
                Foreground = Color.White,
                Grid = Color.LightSlateGray,
                BarUp = Color.Yellow,
                BarDown = Color.Yellow,
                BullCandle = Color.Black,
                BearCandle = Color.White,
                LineGraph = Color.Yellow,
                ProfitOrder = Color.Green,
                LossOrder = Color.Red
            });

            defaultSchemes.Add(new ChartColorScheme
            {
                Name = StringTable.StringAt103(),
                Canvas = Color.MidnightBlue,
                Background = Color.MidnightBlue,
                Foreground = Color.White,
                Grid = Color.SlateGray,
                BarUp = Color.White,
                BarDown = Color.White,
                BullCandle = Color.MidnightBlue,
                BearCandle = Color.White,
                LineGraph = Color.White,
                ProfitOrder = Color.Green,
                LossOrder = Color.Red
            });

            // This preset alone marks loss orders with Maroon instead of Red.
            defaultSchemes.Add(new ChartColorScheme
            {
                Name = StringTable.StringAt104(),
                Canvas = Color.DarkOrange,
                Background = Color.DarkOrange,
                Foreground = Color.Black,
                Grid = Color.SlateGray,
                BarUp = Color.Black,
                BarDown = Color.Black,
                BullCandle = Color.DarkOrange,
                BearCandle = Color.Black,
                LineGraph = Color.Black,
                ProfitOrder = Color.Green,
                LossOrder = Color.Maroon
            });
        }
    }

    /// <summary>
    /// The description text in the attribute matches the NeoTabPageItemsSide and
    /// NeoTabPageItemsStyle overrides below, Top and OnlyText.
    /// </summary>
    [AddInRenderer("MarginBlue", "MarginBlue renderer class, TabPageLayout: Top, TabPageItemStyle: OnlyText",
                   DeveloperName = "Sample Developer", VersionNumber = "1.0.0.0")]
    public sealed class MarginBlueTabRenderer : RendererBase
    {
        /// <summary>
        /// Static fields are created once and shared by every instance of the renderer.
        /// </summary>
        private static readonly Font itemsFont;
        /// <summary>
        /// Index 0 is returned as TabPageAreaCornerOffset and index 1 as TabPageItemsAreaOffset.
        /// </summary>
        private static readonly DrawingOffset[] drawingOffsets;
        /// <summary>
        /// Index map: 0 BackColor, 1 normal item text, 2 selected item text, 3 disabled item text,
        /// 4 mouse-over item text.
        /// </summary>
        private static readonly Color[] itemColors;
        /// <summary>
        /// Index 0 (8) is ItemObjectsDrawingMargin and index 1 (4) is TabPageItemsBetweenSpacing.
        /// </summary>
        private static readonly Int32[] itemSpacings;

        static MarginBlueTabRenderer()
        {
            // The font family name comes from the string table; its size is 9.25 points.
            itemsFont = new Font(StringTable.StringAt105(), 9.25f);

            drawingOffsets = new[]
                     {
                         new DrawingOffset(2, 1, 1, 1), new DrawingOffset(0, 0, 4, 0)
                     };

            itemColors = new[]
                     {
                         Color.White, Color.Black, Color.White, SystemColors.GrayText, Color.Black
                     };

            itemSpacings = new[]
                     {
                         8, 4
                     };
        }

        public override void InvokeEditor()
        {
        }

        public override void OnRendererBackground(Graphics graphics, Rectangle bounds)
        {
        }

        /// <summary>
        /// Paints a two-pixel solid strip across the top of the page area, then a one-pixel frame
        /// down the sides and along the bottom that starts just below the strip.
        /// </summary>
        public override void OnRendererTabPageArea(Graphics graphics, Rectangle areaBounds)
        {
            Rectangle bounds = areaBounds;

            using (Brush brush = new SolidBrush(Color.FromArgb(2, 111, 194)))
            {
                graphics.FillRectangle(brush, bounds.Left, bounds.Top, bounds.Width, 2);
            }

            using (Pen pen = new Pen(Color.FromArgb(183, 192, 197)))
            {
                // Right and Bottom are exclusive in Rectangle, so 1 is taken off to keep the lines
                // inside the area; for bounds (0,0,100,50) the path runs (0,2), (0,49), (99,49),
                // (99,2), with no top edge drawn.
                Point[] points =
                    new[]
                        {
                            new Point(bounds.Left, bounds.Top + 2), new Point(bounds.Left, bounds.Bottom - 1),
                            new Point(bounds.Right - 1, bounds.Bottom - 1), new Point(bounds.Right - 1, bounds.Top + 2)
                        };

                graphics.DrawLines(pen, points);
            }
        }

        public override void OnRendererTabPageItem(Graphics graphics, Rectangle bounds, String itemTabText, Int32 index,
                                                   ButtonState pageButtonState)
        {
            Rectangle itemBounds = bounds;

            // LineLimit keeps a partly visible line of text from being drawn, and the two centre
            // alignments put the text in the middle of the item both ways.
            using (StringFormat sb = new StringFormat(StringFormatFlags.LineLimit))
            {
                sb.Alignment = StringAlignment.Center;
                sb.LineAlignment = StringAlignment.Center;
                // Show turns an ampersand in the tab text into an underline on the following
                // character instead of printing it.
                sb.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;

                switch (pageButtonState)
                {
                    case ButtonState.MouseOver:
                        // Vertical gradient for the hovered item; with Blend factors 0.4 and 1 the
                        // top edge is 40 percent of the way to the end colour and the bottom edge
                        // shows the end colour fully.
                        using (LinearGradientBrush mouseOverItemBrush = new LinearGradientBrush(itemBounds,
                                                                                                Color.
                                                                                                    FromArgb(155,
                                                                                                             179,
                                                                                                             217),
                                                                                                Color.
                                                                                                    FromArgb(148,
                                                                                                             188,
                                                                                                             223),
                                                                                                LinearGradientMode.
                                                                                                    Vertical))
                        {
                            Blend blend = new Blend(2);
                            blend.Factors = new[] {0.4f, 1f};
                            blend.Positions = new[] {0.0f, 1f};
                            mouseOverItemBrush.Blend = blend;
                            graphics.FillRectangle(mouseOverItemBrush, itemBounds);
                        }

                        // DrawRectangle with a one-pixel pen covers width + 1 by height + 1
                        // pixels, so shrinking first keeps the border inside the item; an 80x24
                        // item gets a border spanning pixels 0 to 79 and 0 to 23.
                        itemBounds.Width -= 1;
                        itemBounds.Height -= 1;

                        using (Pen mouseOverBorderPen = new Pen(Color.FromArgb(242, 242, 242)))
                        {
                            graphics.DrawRectangle(mouseOverBorderPen, itemBounds);
                        }

                        using (Brush mouseOverFontBrush = new SolidBrush(MouseOverTabPageItemForeColor))
                        {
                            // Text colour and font come from the virtual properties below, so they
                            // follow this class's colour and font arrays.
                            graphics.DrawString(itemTabText, NeoTabPageItemsFont, mouseOverFontBrush, itemBounds, sb);
                        }
                        break;

                    case ButtonState.Normal:
                        using (Brush normalItemBrush = new SolidBrush(Color.White))
                        {
                            graphics.FillRectangle(normalItemBrush, itemBounds);
                        }

                        itemBounds.Width -= 1;
                        itemBounds.Height -= 1;

                        using (Pen normalBorderPen = new Pen(Color.FromArgb(242, 242, 242)))
                        {
                            graphics.DrawRectangle(normalBorderPen, itemBounds);
                        }

                        using (Brush normalFontBrush = new SolidBrush(TabPageItemForeColor))
                        {
                            graphics.DrawString(itemTabText, NeoTabPageItemsFont, normalFontBrush, itemBounds, sb);
                        }
                        break;

                    // The selected item gets a gradient fill with no border and no shrink, so its
                    // text is centred in the full bounds.
                    case ButtonState.Selected:
                        using (LinearGradientBrush selectedItemBrush = new LinearGradientBrush(itemBounds,
                                                                                               Color.
                                                                                                   FromArgb(1, 110,
                                                                                                            193),
                                                                                               Color.
                                                                                                   FromArgb(4, 111,
                                                                                                            191),
                                                                                               LinearGradientMode.
                                                                                                   Vertical))
                        {
                            // Factor 0.3 starts the selected gradient 30 percent of the way to its
                            // end colour.
                            Blend blend = new Blend(2);
                            blend.Factors = new[] {0.3f, 1f};
                            blend.Positions = new[] {0.0f, 1f};
                            selectedItemBrush.Blend = blend;
                            graphics.FillRectangle(selectedItemBrush, itemBounds);
                        }

                        using (Brush selectedFontBrush = new SolidBrush(SelectedTabPageItemForeColor))
                        {
                            graphics.DrawString(itemTabText, NeoTabPageItemsFont, selectedFontBrush, itemBounds, sb);
                        }
                        break;

                    // Disabled items use the system inactive border colour as fill, with the same
                    // light border as normal items; ButtonState values not handled by this switch
                    // draw nothing.
                    case ButtonState.Disabled:
                        using (Brush disabledItemBrush = new SolidBrush(SystemColors.InactiveBorder))
                        {
                            graphics.FillRectangle(disabledItemBrush, itemBounds);
                        }

                        itemBounds.Width -= 1;
                        itemBounds.Height -= 1;

                        using (Pen disabledBorderPen = new Pen(Color.FromArgb(242, 242, 242)))
                        {
                            graphics.DrawRectangle(disabledBorderPen, itemBounds);
                        }

                        using (Brush disabledFontBrush = new SolidBrush(DisabledTabPageItemForeColor))
                        {
                            graphics.DrawString(itemTabText, NeoTabPageItemsFont, disabledFontBrush, itemBounds, sb);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// The margin and spacing properties below just read itemSpacings and the other arrays by
        /// the indexes listed at their field declarations.
        /// </summary>
        public override Int32 ItemObjectsDrawingMargin
        {
            get { return itemSpacings[0]; }
        }

        public override Int32 TabPageItemsBetweenSpacing
        {
            get { return itemSpacings[1]; }
        }

        public override Color BackColor
        {
            get { return itemColors[0]; }
        }

        public override Color TabPageItemForeColor
        {
            get { return itemColors[1]; }
        }

        public override Color SelectedTabPageItemForeColor
        {
            get { return itemColors[2]; }
        }

        public override Color DisabledTabPageItemForeColor
        {
            get { return itemColors[3]; }
        }

        public override Color MouseOverTabPageItemForeColor
        {
            get { return itemColors[4]; }
        }

        public override Font NeoTabPageItemsFont
        {
            get { return itemsFont; }
        }

        public override DrawingOffset TabPageAreaCornerOffset
        {
            get { return drawingOffsets[0]; }
        }

        public override DrawingOffset TabPageItemsAreaOffset
        {
            get { return drawingOffsets[1]; }
        }

        public override TabPageLayout NeoTabPageItemsSide
        {
            get { return TabPageLayout.Top; }
        }

        public override TabPageItemStyle NeoTabPageItemsStyle
        {
            get { return TabPageItemStyle.OnlyText; }
        }

        /// <summary>
        /// Only suppresses finalisation; the static font and arrays are shared by all instances, so
        /// nothing per instance is released here.
        /// </summary>
        public override void Dispose()
        {
            GC.SuppressFinalize(this);
        }
    }
}
