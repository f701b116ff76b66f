using System.IO;
using DrasaVo.Support;

namespace AccountServices
{
    /// <summary>
    /// Start-up step that creates the root folder just set, so the stores can write their files
    /// under it.
    /// </summary>
    public static class RootFolder
    {
        public static void Create()
        {
            Directory.CreateDirectory(AppPaths.GetRootFilePath(null));
        }
    }
}
