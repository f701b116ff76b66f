using System.Drawing;
using System.Reflection;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace DrasaVo.UI.Graph
{
    /// <summary>
    /// The named set of colours a chart is drawn with. ColorSchemeSettings stores lists of these
    /// as XML; each colour is written as its HTML name or #RRGGBB value, since XmlSerializer
    /// cannot write a Color itself.
    /// </summary>
    public class ChartColorScheme : IXmlSerializable
    {
        public string Name { get; set; }
        public Color Canvas { get; set; }
        public Color Background { get; set; }
        public Color Foreground { get; set; }
        public Color Grid { get; set; }
        public Color BarUp { get; set; }
        public Color BarDown { get; set; }
        public Color BullCandle { get; set; }
        public Color BearCandle { get; set; }
        public Color LineGraph { get; set; }
        public Color ProfitOrder { get; set; }
        public Color LossOrder { get; set; }

        XmlSchema IXmlSerializable.GetSchema()
        {
            return null;
        }

        void IXmlSerializable.ReadXml(XmlReader reader)
        {
            bool empty = reader.IsEmptyElement;
            reader.ReadStartElement();
            if (empty)
                return;
            // Elements that name no property are skipped.
            while (reader.MoveToContent() == XmlNodeType.Element)
            {
                PropertyInfo property = GetType().GetProperty(reader.LocalName);
                string value = reader.ReadElementContentAsString();
                if (property != null)
                    property.SetValue(this, property.PropertyType == typeof(Color) ? (object)ColorTranslator.FromHtml(value) : value, null);
            }
            reader.ReadEndElement();
        }

        void IXmlSerializable.WriteXml(XmlWriter writer)
        {
            foreach (PropertyInfo property in GetType().GetProperties())
            {
                object value = property.GetValue(this, null);
                if (value != null)
                    writer.WriteElementString(property.Name, value is Color ? ColorTranslator.ToHtml((Color)value) : (string)value);
            }
        }
    }
}
