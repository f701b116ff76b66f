/*
 * Small read-only pairs of a text and a key for list controls and lookups. Each interface names a
 * text and one kind of key: an object value, an int id, a nullable Guid or a decimal value. Each
 * class fills both from its constructor, and private setters keep them unchanged after that.
 */
using System;

namespace Dortavik.Library.DbEntity.DTV
{
    /// <summary>
    /// A text to show and the value it stands for, as bound to list controls.
    /// </summary>
    public interface IDisplayTextValue
    {
        string TEXT { get; }
        object VALUE { get; }
    }

    public class EmptyDisplayObject : IDisplayTextValue
    {
        public EmptyDisplayObject(string text, int value)
        {
            TEXT = text;
            // VALUE boxes the int, so comparing two VALUEs with == compares references, not
            // numbers; Equals compares the numbers.
            VALUE = value;
        }

        public string TEXT { get; private set; }
        public object VALUE { get; private set; }
    }

    public interface INamedItem
    {
        int ID { get; }
        string TEXT { get; }
    }

    public class NamedItem : INamedItem
    {
        public NamedItem(string text, int id)
        {
            TEXT = text;
            ID = id;
        }

        public int ID { get; private set; }
        public string TEXT { get; private set; }
    }

    public interface IGuidItem
    {
        Guid? ID { get; }
        string TEXT { get; }
    }

    public class GuidItem : IGuidItem
    {
        public GuidItem(string text, Guid? id)
        {
            TEXT = text;
            // A null id is kept as it is, so one GuidItem can stand for no Guid at all.
            ID = id;
        }

        public Guid? ID { get; private set; }
        public string TEXT { get; private set; }
    }

    public interface ILabelItem
    {
        decimal VALUE { get; }
        string TEXT { get; }
    }

    public class LabelItem : ILabelItem
    {
        public LabelItem(string text, decimal value)
        {
            TEXT = text;
            VALUE = value;
        }

        public decimal VALUE { get; private set; }
        public string TEXT { get; private set; }
    }
}
