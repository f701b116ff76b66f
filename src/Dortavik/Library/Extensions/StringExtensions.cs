namespace Dortavik.Library.Extensions
{
    public static class StringExtensions
    {
        /// <summary>
        /// Each line break (CR LF, CR or LF) becomes one space.
        /// </summary>
        public static string RemoveLineBreaksWithSpace(this string text)
        {
            return text.Replace("\r\n", " ").Replace('\r', ' ').Replace('\n', ' ');
        }
    }
}
