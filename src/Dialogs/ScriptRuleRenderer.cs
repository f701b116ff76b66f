/*
 * Draws each script rule as a rounded card when an ObjectListView is in tile view. RenderItem
 * draws into an off-screen buffer and hands the work to DrawScriptRule. That method fills the card
 * according to the rule's play state, then lays out the parts: a rank badge at the top left with
 * the category beside it and the status at the far right of that row, a right-aligned column of
 * equity, drawdown, duration and daily profit, and the indicators text in the space left of that
 * column. The right-column texts come from the ScriptRuleListView columns, so the card shows the
 * same strings as the list's columns.
 */
namespace Dialogs
{
    using App;
    using BrightIdeasSoftware;
    using DrasaVo.Core;
    using DrasaVo.Core.Languages;
    using DrasaVo.Core.Models;
    using Dortavik.Library.Extensions;
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    internal class ScriptRuleRenderer : AbstractRenderer
    {
        /// <summary>
        /// These pens and brushes are static and shared by every renderer. The gray and near-black
        /// ones are created here; the rest are stock system objects.
        /// </summary>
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
        /// Because the brushes are static, each new renderer replaces the playing and queued
        /// brushes used by all renderers with the HighlightPalette colors read at that moment.
        /// </summary>
        public ScriptRuleRenderer()
        {
            DefaultFillBrush = Brushes.LemonChiffon;
            PlayingFillBrush = new SolidBrush( HighlightPalette.GetPlayingColor() );
            QueuedFillBrush = new SolidBrush( HighlightPalette.GetQueuedColor() );
        }

        #region  ScriptRuleRenderer
        /// <summary>
        /// For lists that are not an ObjectListView or not in tile view, returns false and draws
        /// nothing. Otherwise it paints the whole tile and returns true.
        /// </summary>
        public override bool RenderItem( DrawListViewItemEventArgs e, Graphics g, Rectangle r, Object rowObject )
        {
            BrightIdeasSoftware.ObjectListView olv = e.Item.ListView as BrightIdeasSoftware.ObjectListView;
            if( olv == null || olv.View != System.Windows.Forms.View.Tile )
            {
                return false;
            }

            // Drawing goes to an off-screen buffer the size of r and reaches the real surface in
            // one step through Render, which avoids flicker. The buffer is cleared to the list's
            // background first because the card leaves its rounded corners unfilled.
            BufferedGraphics bg = BufferedGraphicsManager.Current.Allocate( g, r );
            g = bg.Graphics;
            g.Clear( olv.BackColor );
            g.SmoothingMode = ObjectListView.SmoothingMode;
            g.TextRenderingHint = ObjectListView.TextRenderingHint;

            this.DrawScriptRule( g, r, rowObject, olv, (e.Item as OLVListItem) );

            // Render must come before Dispose, or nothing reaches the screen.
            bg.Render();
            bg.Dispose();

            return true;
        }

        public void DrawScriptRule( Graphics g, Rectangle r, Object rowObject, ObjectListView olv, OLVListItem item )
        {
            // Assumes every row is a ScriptRule; any other row object makes rule null and the fill
            // below throws.
            ScriptRule rule = rowObject as ScriptRule;
            // Layout example for a tile r of (0, 0, 300, 56): the card is drawn in (2, 2, 296,
            // 52), and after clipping to the card, the text areas use the inner box (10, 10, 280,
            // 36).
            r.Inflate( -2, -2 );
            GraphicsPath path = ChangeTracker.RoundedRectangle( r, 20.0F );
            // Playing takes precedence over queued, which takes precedence over the default fill.
            // The border turns blue when the item is selected.
            g.FillPath( rule.IsPlaying ? PlayingFillBrush : (rule.IsQueued ? QueuedFillBrush : DefaultFillBrush), path );
            g.DrawPath( item.Selected ? SelectedBorderPen : DarkBorderPen, path );
            // Endless-margin rules get two extra red outlines, one and two pixels inside the card
            // border.
            if( rule.EndlessMargin )
            {
                Rectangle margin = r;
                margin.Inflate( -1, -1 );
                g.DrawPath( EndlessMarginPen, ChangeTracker.RoundedRectangle( margin, 20.0F ) );
                margin.Inflate( -1, -1 );
                g.DrawPath( EndlessMarginPen, ChangeTracker.RoundedRectangle( margin, 20.0F ) );
            }

            // All later text is clipped to the card, so long strings cannot paint outside it.
            g.Clip = new Region( r );
            r.Inflate( -8, -8 );

            //Rank value
            var measure = new SizeF();
            var sf = new StringFormat( StringFormatFlags.NoWrap );
            sf.Trimming = StringTrimming.EllipsisCharacter;

            sf.Alignment = StringAlignment.Center;
            sf.LineAlignment = StringAlignment.Center;

            var text = rule.Rank.ToString();
            var rankRect = r;
            // The rank badge is a fixed 60 pixels wide at the top left. Its height comes from the
            // rank text measured in a font 3 points larger than the list's, and the status and
            // category areas reuse that height.
            rankRect.Width = 60;
            
            using( Font font = new Font( olv.Font.FontFamily, olv.Font.Size + 3 ) )
            {
                measure = g.MeasureString( text, font, rankRect.Width, sf );
                rankRect.Height = (int) measure.Height;
                path = ChangeTracker.RoundedRectangle( rankRect, 15.0F );
                g.FillPath( item.Selected ? SelectedRankFillBrush : RankFillBrush, path );
                g.DrawString( text, font, RankTextBrush, rankRect, sf );
            }

            //Status
            sf.Alignment = StringAlignment.Far;
            text = null;
            // Status text is chosen in this order: error, then the playing percentage, then
            // queued, then played or loaded from the last play. If none of these applies, no
            // status is drawn.
            if( rule.PlayError != null )
            { text = LangManager.Current.OlvScriptRules_Error; }
            else if( rule.IsPlaying )
            { text = rule.ProgressPercentage.ToString( ListFormats.PercentFormat ) + ListFormats.PercentSign; }
            else if( rule.IsQueued )
            { text = LangManager.Current.OlvScriptRules_OnQueue; }
            else if( rule.LastScriptPlay != null )
            { text = rule.LastScriptPlay.IsNewPlayed ? LangManager.Current.OlvScriptRules_Played : LangManager.Current.OlvScriptRules_Loaded; }
            if( !string.IsNullOrEmpty( text ) )
            {
                var statusRect = rankRect;
                // With the example inner box, the status area starts at X 10 + 60 + 5 = 75, and
                // ExpandRight widens it to 280 - 75 + 10 = 215, ending at the inner box's right
                // edge of 290. Far alignment puts the text against that edge.
                statusRect.X += rankRect.Width + 5;
                ExpandRight( ref statusRect, r );
                g.DrawString( text, olv.Font, DetailTextBrush, statusRect, sf );
            }

            //Category
            sf.Alignment = StringAlignment.Near;
            // The category uses the same area as the status but is near-aligned, so it sits at the
            // left of the row and the status at the right.
            text = rule.Category;
            var categoryRect = rankRect;
            categoryRect.X += rankRect.Width + 5;
            ExpandRight( ref categoryRect, r );
            g.DrawString( text, olv.Font, CategoryTextBrush, categoryRect, sf );

            //Equity
            sf.LineAlignment = StringAlignment.Near;
            sf.Alignment = StringAlignment.Far;

            // extraWidth ends up as the width of the widest right-column block, and that width is
            // reserved away from the indicators text.
            var extraWidth = 0;
            text = StringExtensions.RemoveLineBreaksWithSpace( ScriptRuleListView.EquityColumn.GetStringValue( rule ) );
            var equityRect = categoryRect;
            using( var font = new Font( olv.Font, FontStyle.Bold ) )
            {
                measure = g.MeasureString( text, font, r.Width, sf );

                // The equity block starts 5 pixels below the rank row and is sized to its measured
                // text plus 5. Setting X to the right edge minus the width right-aligns it: for
                // example, a 50-pixel text gives width 55 and X = 290 - 55 = 235.
                equityRect.Y += categoryRect.Height + 5;
                equityRect.Height = (int) measure.Height;
                equityRect.Width = (int) measure.Width + 5;
                equityRect.X = r.Width + r.X - equityRect.Width;
                extraWidth = Math.Max( extraWidth, equityRect.Width );
                // Favorite rules get a colored background behind the equity text only.
                if( rule.IsFavorite )
                {
                    using( var favoriteBrush = new SolidBrush( HighlightPalette.GetFavoriteColor() ) )
                    {
                        g.FillRectangle( favoriteBrush, equityRect );
                    }
                }
                g.DrawString( text, font, DetailTextBrush, equityRect, sf );
            }
           
            //Maximum Dd
            text = StringExtensions.RemoveLineBreaksWithSpace( ScriptRuleListView.DrawdownColumn.GetStringValue( rule ) );
            var drawdownRect = equityRect;
            
            measure = g.MeasureString( text, olv.Font, r.Width, sf );

            // Each following block moves down by its own measured text height plus 5 and stretches
            // to the bottom of the inner box, so text below that box is cut off by the clip.
            drawdownRect.Y += (int) measure.Height + 5;
            drawdownRect.Height = r.Height - drawdownRect.Y + r.Y;
            drawdownRect.Width = (int) measure.Width + 5;
            drawdownRect.X = r.Width + r.X - drawdownRect.Width;
            extraWidth = Math.Max( extraWidth, drawdownRect.Width );
            g.DrawString( text, olv.Font, DetailTextBrush, drawdownRect, sf );

            //Duration
            text = ScriptRuleListView.DurationColumn.GetStringValue( rule );
            var durationRect = drawdownRect;

            measure = g.MeasureString( text, olv.Font, r.Width, sf );

            durationRect.Y += (int) measure.Height + 5;
            durationRect.Height = r.Height - durationRect.Y + r.Y;
            durationRect.Width = (int) measure.Width + 5;
            durationRect.X = r.Width + r.X - durationRect.Width;
            extraWidth = Math.Max( extraWidth, durationRect.Width );
            g.DrawString( text, olv.Font, DetailTextBrush, durationRect, sf );

            //AverageProfitPerDay
            using( var profitBrush = new SolidBrush( HighlightPalette.GetProfitColor( rule.ProfitPerDay ) ) )
            {
                text = ScriptRuleListView.DailyProfitColumn.GetStringValue( rule );
                var profitRect = durationRect;
                using( var font = new Font( olv.Font.FontFamily, olv.Font.Size + 3, FontStyle.Bold ) )
                {
                    measure = g.MeasureString( text, font, r.Width, sf );

                    profitRect.Y += (int) measure.Height + 5;
                    profitRect.Height = r.Height - profitRect.Y + r.Y;
                    profitRect.Width = (int) measure.Width + 5;
                    profitRect.X = r.Width + r.X - profitRect.Width;
                    extraWidth = Math.Max( extraWidth, profitRect.Width );
                    g.DrawString( text, font, profitBrush, profitRect, sf );
                }
            }

            //Entry/exit indicator
            sf.Alignment = StringAlignment.Near;
            text = rule.EAIndicators;
            // The indicators start at the left edge on the equity row and extend to the bottom.
            // Their width is the inner box minus the widest right block: with a width of 280 and
            // extraWidth of 55 they get 225 pixels.
            var indicatorsRect = equityRect;
            indicatorsRect.X = r.X;
            indicatorsRect.Width = r.Width - extraWidth;
            ExpandDown( ref indicatorsRect, r );
            g.DrawString( text, olv.Font, DetailTextBrush, indicatorsRect, sf );
        }

        /// <summary>
        /// Sets r1's width so its right edge lines up with r2's, keeping r1's X.
        /// </summary>
        private void ExpandRight( ref Rectangle r1, Rectangle r2 )
        {
            r1.Width = r2.Width - r1.X + r2.X;
        }

        /// <summary>
        /// Sets r1's height so its bottom edge lines up with r2's, keeping r1's Y.
        /// </summary>
        private void ExpandDown( ref Rectangle r1, Rectangle r2 )
        {
            r1.Height = r2.Height - r1.Y + r2.Y;
        }
        #endregion


    }
}
