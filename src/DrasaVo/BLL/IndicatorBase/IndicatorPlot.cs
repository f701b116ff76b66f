/*
 * Describes how one indicator line is drawn: label, color, dash style and width. Label and Color
 * are marked XmlIgnore, so XML serialization carries only Style and Width. After an XML round
 * trip, Label is null and Color is the default value, while binary serialization under
 * Serializable still includes the private fields.
 */
namespace DrasaVo.BLL.IndicatorBase
{
    using DrasaVo.BLL.MQLConstants;
    using DrasaVo.Core.Models;
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Xml.Serialization;

    [Serializable]
    public class IndicatorPlot
    {
        private string m_Label;
        private Color m_Color;
        private DashStyle m_Style;

        [XmlIgnore]
        public string Label
        {
            get
            {
                return m_Label;
            }
            set
            {
                m_Label = value;
            }
        }

        [XmlIgnore]
        public Color Color
        {
            get
            {
                return m_Color;
            }
            set
            {
                m_Color = value;
            }
        }

        public DashStyle Style
        {
            get
            {
                return m_Style;
            }
            set
            {
                m_Style = value;
            }
        }

        public int Width { get; set; }
    }
}
