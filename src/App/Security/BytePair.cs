/*
 * Pairs two byte arrays in public fields and has no logic of its own.
 */
namespace App.Security
{
    public class BytePair
    {
        public BytePair()
        {
        }

        public byte[] FirstBytes;
        public byte[] SecondBytes;
    }
}
