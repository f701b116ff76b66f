using App.Security;

namespace AccountServices
{
    /// <summary>
    /// Stand-in: hands RijndaelCipher the program's stored key pair. That pair is a hidden resource
    /// of the program and is not in this project, so both halves stay empty here: every encryption
    /// and decryption with it fails, and no licence certificate validates.
    /// </summary>
    internal static class KeyProvider
    {
        public static BytePair Do()
        {
            return new BytePair();
        }
    }
}
