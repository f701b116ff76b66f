using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using NeoTabControlLibrary.CommonObjects;
using Localization;

namespace Charting
{
    [AddInRenderer("Avast", "Avast renderer class, TabPageLayout: Left(top margin 8px), TabPageItemsBetweenSpacing: 2px, TabPageItemStyle: OnlyText.", DeveloperName = "Alex Morgan", VersionNumber = "1.2.0.0")]
    public sealed class AvastRenderer : RendererBase
    {
        /// <summary>
        /// These static fields are shared by every instance, and the override properties below read
        /// them by fixed index.
        /// </summary>
        static readonly Font NeotabpageitemFont;
        static readonly DrawingOffset[] DrawOff;

        // Sırasıyla BackColor, TabPageItemForeColor, SelectedTabPageItemForeColor, DisabledTabPageItemForeColor ve MouseOverTabPageItemForeColor
        static readonly Color[] Colors;
        /// <summary>
        /// Index 0 is ItemObjectsDrawingMargin and index 1 is TabPageItemsBetweenSpacing.
        /// </summary>
        static readonly int[] Spacings;

        static AvastRenderer()
        {
            NeotabpageitemFont = new Font(StringTable.StringAt105(), 9.25F);

            // Index 0 feeds TabPageAreaCornerOffset and index 1 feeds TabPageItemsAreaOffset.
            DrawOff = new DrawingOffset[]
            {
				// İlk üye TabPageAreaCornerOffset offset İkinci üye TabPageItemsAreaOffset offset değeridir.
				// Sırasıyla TabPageAreaCornerOffset için LEFT-TOP-RIGHT-DOWN girdileri ve TabPageItemsAreaOffset için de LEFT-TOP-RIGHT-DOWN girdileri belirlenmektedir.
				new DrawingOffset(8, 8, 8, 8),
                new DrawingOffset(8, 0, 0, 0)
            };

            Colors = new Color[]
            {
                SystemColors.Control, // BackColor
                Color.Black, // TabPageItemForeColor
                Color.Black, // SelectedTabPageItemForeColor
				SystemColors.GrayText, // DisabledTabPageItemForeColor
				Color.Black, // MouseOverTabPageItemForeColor 
            };

            Spacings = new int[]
            {
                6, // ItemObjectsDrawingMargin
				2 // TabPageItemsBetweenSpacing
            };
        }

        #region Çizim Metotları

        // Köşeleri yuvarlatılmış yolu oluştur
        private GraphicsPath CreateRoundedPath(Rectangle rect, int radius)
        {
            return App.ChangeTracker.RoundedRectangle(rect, radius);
        }

		#endregion

		public override void InvokeEditor()
        {
		}

		public override void OnRendererBackground(Graphics g, Rectangle rect)
        {
		}

		public override void OnRendererTabPageArea(Graphics g, Rectangle rect)
        {
            // A one-pixel pen drawn along X + Width or Y + Height lands just outside the
            // rectangle, so shrink it to keep the right and bottom border visible.
            rect.Width -= 1;
            rect.Height -= 1;

			// İlgili rect'imizin kırpma işlemlerinden sonra hazırlanmış hali.
			using (var _graph = CreateRoundedPath(rect, 8))
            {
				// Alanın arka planının çizilmesi.
				using (Brush _brush = new SolidBrush(Color.White))
                {
                    // Fill before stroking so the white background does not cover the orange
                    // border.
                    g.FillPath(_brush, _graph);
                }

				// Kenarlığın çizilmesi.
				using (Pen _pen = new Pen(Color.FromArgb(0xFD, 0x98, 0x00)))
				{
					g.DrawPath(_pen, _graph);
				}
            }
        }

		// Bu sınıf için öntanımlı TabPageLayout Left olarak veriliyor ve her bir Tab 2px aralıktadır.
		// Bu sınıf içerisinde çizilen Item'lar sadece yazıdan oluşmaktadır (TabPageItemStyle.OnlyText).
		public override void OnRendererTabPageItem(Graphics g, Rectangle rect, string text, int index, ButtonState state)
        {
            // rect: ilgili Item'ın sınırları.
            // text: Item için atanmış metin.
            // index: ilgili Item'ın indeks numarası.
            // state: state'ler ilgili Item sınıfında belirtilmiş olan ButtonState değerleridir.
            var r = rect;

			// rect, StringFormat sınıfı, text
			using (var _sf = new StringFormat(StringFormatFlags.LineLimit))
            {
				// Metnin sağa yaslanması.
				_sf.Alignment = StringAlignment.Far;

				// Metnin dikeyde ortalanması.
				_sf.LineAlignment = StringAlignment.Center;

				// & karakterinin kısayol altçizgisi olarak gösterilmesi.
				_sf.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;

				switch (state)
                {
                    case ButtonState.Normal:
                        // Leave 8 px on the right so the right-aligned caption does not touch the
                        // edge.
                        r.Width -= 8;

						// Normal metin Brush değeri.
						using (var _fobr = new SolidBrush(TabPageItemForeColor))
						{
							g.DrawString(text, NeoTabPageItemsFont, _fobr, r, _sf);
						}

                        break;
                    // A hovered item gets the same image and text color as the selected one, so
                    // MouseOverTabPageItemForeColor is not read here.
                    case ButtonState.Checked:
                    case ButtonState.MouseOver:
                        // Widen the image by one pixel; the later subtraction of 9 leaves a net 8
                        // px, so the text sits where it does in the normal state.
                        r.Width += 1;
						
						// Seçili ya da üzerine gelinen Item'ın arka plan resmi.
						using (var _ia = new ImageAttributes())
						{
							// Mirrored tiling stops the scaled image's edges from blending with
							// pixels outside it.
							_ia.SetWrapMode(WrapMode.TileFlipXY);

							    var _img = IconLibrary.TabHighlightImage();
								g.DrawImage(_img, r, 0, 0, _img.Width, _img.Height, GraphicsUnit.Pixel, _ia);
						}

                        r.Width -= 9;

						using (var _fobr = new SolidBrush(SelectedTabPageItemForeColor))
						{
							g.DrawString(text, NeoTabPageItemsFont, _fobr, r, _sf);
						}

                        break;
                    case ButtonState.Disabled:
                        r.Width -= 8;

						using (var _fobr = new SolidBrush(DisabledTabPageItemForeColor))
						{
							g.DrawString(text, NeoTabPageItemsFont, _fobr, r, _sf);
						}

                        break;
                }
            }
        }

		public override int ItemObjectsDrawingMargin => Spacings[0];

		public override int TabPageItemsBetweenSpacing => Spacings[1];

		public override Color BackColor => Colors[0];

		public override Color TabPageItemForeColor => Colors[1];

		public override Color SelectedTabPageItemForeColor => Colors[2];

		public override Color DisabledTabPageItemForeColor => Colors[3];

		public override Color MouseOverTabPageItemForeColor => Colors[4];

		public override Font NeoTabPageItemsFont => NeotabpageitemFont;

		public override DrawingOffset TabPageAreaCornerOffset => DrawOff[0];

		public override DrawingOffset TabPageItemsAreaOffset => DrawOff[1];

		/// <summary>
		/// This and the next property must match the layout and item style named in the
		/// AddInRenderer attribute.
		/// </summary>
		public override TabPageLayout NeoTabPageItemsSide => TabPageLayout.Left;

		public override TabPageItemStyle NeoTabPageItemsStyle => TabPageItemStyle.OnlyText;

		/// <summary>
		/// Nothing is released here, because the font and arrays are static and shared by all
		/// instances.
		/// </summary>
		public override void Dispose()
        {
			// Renderer temizleme işlevi.
			GC.SuppressFinalize(this);
        }
    }

}
