namespace Dialogs
{
    using App;
    using B;
    using BrightIdeasSoftware;
    using DrasaVo.Core;
    using DrasaVo.Core.Languages;
    using DrasaVo.Core.Models;
    using Dortavik.Library.Extensions;
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    /// <summary>
    /// Owner-draws a ScriptRule as a rounded tile: rank badge, status, category, right-aligned
    /// figures and the entry/exit indicators.
    /// </summary>
    internal class ScriptRuleRenderer : AbstractRenderer
    {
        internal static Pen DarkBorderPen = new Pen( Color.FromArgb( 51, 51, 51 ) );//Gray
        internal static Pen SelectedBorderPen = Pens.Blue;
        internal static Pen EndlessMarginPen = Pens.Red;

        internal static Brush DefaultFillBrush = Brushes.LemonChiffon;
        internal static Brush PlayingFillBrush = Brushes.Green;
        internal static Brush QueuedFillBrush = Brushes.LightGreen;
        internal static Brush RankTextBrush = Brushes.AliceBlue;
        internal static Brush RankFillBrush = new SolidBrush( Color.FromArgb( 51, 51, 51 ) );//Gray
        internal static Brush SelectedRankFillBrush = new SolidBrush( Color.FromKnownColor( KnownColor.Highlight ) );
        internal static Brush CategoryTextBrush = Brushes.Gray;
        internal static Brush DetailTextBrush = new SolidBrush( Color.FromArgb( 34, 34, 34 ) );//Back

        /// <summary>
        /// Replaces the shared static playing and queued brushes on each construction; every
        /// renderer instance draws with the latest palette.
        /// </summary>
        public ScriptRuleRenderer()
        {
            DefaultFillBrush = Brushes.LemonChiffon;
            PlayingFillBrush = new SolidBrush( HighlightPalette.GetPlayingColor() );
            QueuedFillBrush = new SolidBrush( HighlightPalette.GetQueuedColor() );
        }

        #region  ScriptRuleRenderer
        /// <summary>
        /// Draws only in Tile view; returning false leaves other views to the default drawing.
        /// </summary>
        public override bool RenderItem( DrawListViewItemEventArgs e, Graphics g, Rectangle r, Object rowObject )
        {
            BrightIdeasSoftware.ObjectListView olv = e.Item.ListView as BrightIdeasSoftware.ObjectListView;
            if( olv == null || olv.View != System.Windows.Forms.View.Tile )
            {
                return false;
            }

            // Paints into an off-screen buffer the size of the item, then copies it out in one
            // step to avoid flicker.
            BufferedGraphics bg = BufferedGraphicsManager.Current.Allocate( g, r );
            g = bg.Graphics;
            g.Clear( olv.BackColor );
            g.SmoothingMode = ObjectListView.SmoothingMode;
            g.TextRenderingHint = ObjectListView.TextRenderingHint;

            this.DrawScriptRule( g, r, rowObject, olv, (e.Item as OLVListItem) );

            bg.Render();
            bg.Dispose();

            return true;
        }

        public void DrawScriptRule( Graphics g, Rectangle r, Object rowObject, ObjectListView olv, OLVListItem item )
        {
            // Assumes every row is a ScriptRule; any other row object makes rs null and the fill
            // below throws.
            ScriptRule rs = rowObject as ScriptRule;
            r.Inflate( -2, -2 );
            GraphicsPath path = ChangeTracker.RoundedRectangle( (RectangleF) r, 20.0F );
            // Playing wins over queued, and queued wins over the default fill.
            g.FillPath( rs.IsPlaying ? PlayingFillBrush : (rs.IsQueued ? QueuedFillBrush : DefaultFillBrush), path );
            g.DrawPath( item.Selected ? SelectedBorderPen : DarkBorderPen, path );
            // Two red outlines, 1 and 2 pixels inside the border, mark an endless-margin rule.
            if( rs.EndlessMargin )
            {
                Rectangle margin = r;
                margin.Inflate( -1, -1 );
                g.DrawPath( EndlessMarginPen, ChangeTracker.RoundedRectangle( (RectangleF) margin, 20.0F ) );
                margin.Inflate( -1, -1 );
                g.DrawPath( EndlessMarginPen, ChangeTracker.RoundedRectangle( (RectangleF) margin, 20.0F ) );
            }

            // Clips to the tile so text cannot spill into neighbouring items.
            g.Clip = new Region( r );
            r.Inflate( -8, -8 );

            //Rank value
            var measure = new SizeF();
            var sf = new StringFormat( StringFormatFlags.NoWrap );
            sf.Trimming = StringTrimming.EllipsisCharacter;

            sf.Alignment = StringAlignment.Center;
            sf.LineAlignment = StringAlignment.Center;

            var rank = rs.Rank.ToString();
            var r_0 = r;
            // The rank badge is 60 pixels wide; its height follows the measured rank text.
            r_0.Width = 60;
            
            using( Font f_0 = new Font( olv.Font.FontFamily, olv.Font.Size + 3 ) )
            {
                measure = g.MeasureString( rank, f_0, r_0.Width, sf );
                r_0.Height = (int) measure.Height;
                path = ChangeTracker.RoundedRectangle( (RectangleF) r_0, 15.0F );
                g.FillPath( item.Selected ? SelectedRankFillBrush : RankFillBrush, path );
                g.DrawString( rank, f_0, RankTextBrush, r_0, sf );
            }

            //Status
            sf.Alignment = StringAlignment.Far;
            // Status priority: error, then playing percent, then queued, then played or loaded;
            // with none of these nothing is drawn.
            rank = null;
            if( rs.TempEx != null )
            { rank = LangManager.Current.OlvScriptRules_Error; }
            else if( rs.IsPlaying )
            { rank = rs.ProgressPercentage.ToString( ListFormats.PercentFormat ) + ListFormats.PercentSign; }
            else if( rs.IsQueued )
            { rank = LangManager.Current.OlvScriptRules_OnQueue; }
            else if( rs.LastScriptPlay != null )
            { rank = rs.LastScriptPlay.IsNewPlayed ? LangManager.Current.OlvScriptRules_Played : LangManager.Current.OlvScriptRules_Loaded; }
            if( !string.IsNullOrEmpty( rank ) )
            {
                // Status and category share the row right of the badge; status is right-aligned
                // and category left-aligned.
                var r_1 = r_0;
                r_1.X += r_0.Width + 5;
                ExpandH( ref r_1, r );
                g.DrawString( rank, olv.Font, DetailTextBrush, r_1, sf );
            }

            //Category
            sf.Alignment = StringAlignment.Near;
            rank = rs.Category;
            var r_2 = r_0;
            r_2.X += r_0.Width + 5;
            ExpandH( ref r_2, r );
            g.DrawString( rank, olv.Font, CategoryTextBrush, r_2, sf );

            //Equity
            sf.LineAlignment = StringAlignment.Near;
            sf.Alignment = StringAlignment.Far;

            // Tracks the widest right-column value so the indicator text to the left never
            // overlaps it.
            var extraWidth = 0;
            rank = StringExtensions.RemoveLineBreaksWithSpace( ScriptRuleListView.EquityColumn.GetStringValue( rs ) );
            var r_3 = r_2;
            using( var f_0 = new Font( olv.Font, FontStyle.Bold ) )
            {
                measure = g.MeasureString( rank, f_0, r.Width, sf );

                // Equity sits 5 pixels below the first row and is right-aligned to the tile edge;
                // favorites get a highlighted background.
                r_3.Y += r_2.Height + 5;
                r_3.Height = (int) measure.Height;
                r_3.Width = (int) measure.Width + 5;
                r_3.X = r.Width + r.X - r_3.Width;
                extraWidth = Math.Max( extraWidth, r_3.Width );
                if( rs.IsFavorite )
                {
                    using( var b_1 = new SolidBrush( HighlightPalette.GetFavoriteColor() ) )
                    {
                        g.FillRectangle( b_1, r_3 );
                    }
                }
                g.DrawString( rank, f_0, DetailTextBrush, r_3, sf );
            }
           
            //Maximum Dd
            rank = StringExtensions.RemoveLineBreaksWithSpace( ScriptRuleListView.DrawdownColumn.GetStringValue( rs ) );
            var r_4 = r_3;
            
            measure = g.MeasureString( rank, olv.Font, r.Width, sf );

            // Each right-column line moves down by its own measured height plus 5 pixels and runs
            // to the bottom of the tile.
            r_4.Y += (int) measure.Height + 5;
            r_4.Height = r.Height - r_4.Y + r.Y;
            r_4.Width = (int) measure.Width + 5;
            r_4.X = r.Width + r.X - r_4.Width;
            extraWidth = Math.Max( extraWidth, r_4.Width );
            g.DrawString( rank, olv.Font, DetailTextBrush, r_4, sf );

            //Duration
            rank = ScriptRuleListView.DurationColumn.GetStringValue( rs );
            var r_5 = r_4;

            measure = g.MeasureString( rank, olv.Font, r.Width, sf );

            r_5.Y += (int) measure.Height + 5;
            r_5.Height = r.Height - r_5.Y + r.Y;
            r_5.Width = (int) measure.Width + 5;
            r_5.X = r.Width + r.X - r_5.Width;
            extraWidth = Math.Max( extraWidth, r_5.Width );
            g.DrawString( rank, olv.Font, DetailTextBrush, r_5, sf );

            //AverageProfitPerDay
            using( var b_0 = new SolidBrush( HighlightPalette.GetProfitColor( rs.ProfitPerDay ) ) )
            {
                rank = ScriptRuleListView.DailyProfitColumn.GetStringValue( rs );
                var r_6 = r_5;
                using( var f_0 = new Font( olv.Font.FontFamily, olv.Font.Size + 3, FontStyle.Bold ) )
                {
                    measure = g.MeasureString( rank, f_0, r.Width, sf );

                    r_6.Y += (int) measure.Height + 5;
                    r_6.Height = r.Height - r_6.Y + r.Y;
                    r_6.Width = (int) measure.Width + 5;
                    r_6.X = r.Width + r.X - r_6.Width;
                    extraWidth = Math.Max( extraWidth, r_6.Width );
                    g.DrawString( rank, f_0, b_0, r_6, sf );
                }
            }

            //Entry/exit indicator
            sf.Alignment = StringAlignment.Near;
            rank = rs.EAIndicators;
            var r_7 = r_3;
            r_7.X = r.X;
            // Indicators fill from the left edge to the widest right-column value and down to the
            // bottom.
            r_7.Width = r.Width - extraWidth;
            Expand( ref r_7, r );
            g.DrawString( rank, olv.Font, DetailTextBrush, r_7, sf );
        }

        /// <summary>
        /// Stretches r1 so its right edge meets r2's right edge.
        /// </summary>
        private void ExpandH( ref Rectangle r1, Rectangle r2 )
        {
            r1.Width = r2.Width - r1.X + r2.X;
        }

        /// <summary>
        /// Stretches r1 so its bottom edge meets r2's bottom edge.
        /// </summary>
        private void Expand( ref Rectangle r1, Rectangle r2 )
        {
            r1.Height = r2.Height - r1.Y + r2.Y;
        }
        #endregion


    }
}
