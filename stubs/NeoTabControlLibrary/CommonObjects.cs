// Stand-in: part of a small working replacement for the NeoTabControlLibrary tab control, which NuGet
// does not serve. Written for DrasaVo from its callers (the two add-in renderers in Charting);
// only the members they use.
using System;
using System.Drawing;

namespace NeoTabControlLibrary.CommonObjects
{
    /// <summary>
    /// Draws a TabWindow: its background, the page area and each tab item. The window lays the
    /// items out from the sizes, offsets, font and side given here. A subclass marked with
    /// [AddInRenderer] is found by its name through TabWindow.RendererName.
    /// </summary>
    public abstract class RendererBase : IDisposable
    {
        /// <summary>Opens the renderer's own settings editor, where it has one.</summary>
        public abstract void InvokeEditor();
        public abstract void OnRendererBackground(Graphics g, Rectangle rect);
        public abstract void OnRendererTabPageArea(Graphics g, Rectangle rect);
        public abstract void OnRendererTabPageItem(Graphics g, Rectangle rect, string text, int index, ButtonState state);

        /// <summary>Space around the text inside an item.</summary>
        public abstract int ItemObjectsDrawingMargin { get; }
        public abstract int TabPageItemsBetweenSpacing { get; }
        public abstract Color BackColor { get; }
        public abstract Color TabPageItemForeColor { get; }
        public abstract Color SelectedTabPageItemForeColor { get; }
        public abstract Color DisabledTabPageItemForeColor { get; }
        public abstract Color MouseOverTabPageItemForeColor { get; }
        public abstract Font NeoTabPageItemsFont { get; }
        /// <summary>Inset of the pages from the page area's edges.</summary>
        public abstract DrawingOffset TabPageAreaCornerOffset { get; }
        /// <summary>Along the strip: Left before the first item, Right after the last; across it: Top from
        /// the window's edge, Bottom to the page area.</summary>
        public abstract DrawingOffset TabPageItemsAreaOffset { get; }
        public abstract TabPageLayout NeoTabPageItemsSide { get; }
        public abstract TabPageItemStyle NeoTabPageItemsStyle { get; }
        public abstract void Dispose();
    }

    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class AddInRendererAttribute : Attribute
    {
        public AddInRendererAttribute(string name, string description)
        {
            Name = name;
            Description = description;
        }

        public string Name { get; private set; }
        public string Description { get; private set; }
        public string DeveloperName { get; set; }
        public string VersionNumber { get; set; }
    }

    public struct DrawingOffset
    {
        public DrawingOffset(int left, int top, int right, int bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        public int Left { get; }
        public int Top { get; }
        public int Right { get; }
        public int Bottom { get; }
    }

    /// <summary>The side of the window that holds the tab items.</summary>
    public enum TabPageLayout
    {
        Top,
        Left
    }

    public enum TabPageItemStyle
    {
        OnlyText
    }

    /// <summary>The state a tab item is drawn in. The window gives Selected for the selected page.</summary>
    public enum ButtonState
    {
        Normal,
        MouseOver,
        Selected,
        Checked,
        Disabled
    }
}
