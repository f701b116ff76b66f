using System.Runtime.Serialization;

namespace Dortavik.Library.Utils
{
    /// <summary>
    /// How SerializeUtils.Clone copies: the streaming context the objects see while copied.
    /// </summary>
    public class CloneSettings
    {
        public StreamingContextStates Context { get; set; }

        public static CloneSettings GetDefault()
        {
            return new CloneSettings() { Context = StreamingContextStates.Clone };
        }
    }
}
