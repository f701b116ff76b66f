/*
 * Reads and writes a list of RefundRule objects as XML in one file under the application root;
 * InitializePath must set the path before either call.
 */
using System.Collections.Generic;
using DrasaVo.Core.Models;
using Dortavik.Library.Utils;

namespace DrasaVo.Support
{
    static class RefundRuleStorage
    {
        #region Declarations
        private static string cachedFilePath;
        #endregion Declarations

        #region Methods
        public static void InitializePath()
        {
            // Resolves a file name from the string table against the root path; call this once
            // before loading or saving.
            cachedFilePath = AppPaths.GetRootFilePath(Text.StringTable.GetString412());
        }

        public static List<RefundRule> LoadRefundRules()
        {
            List<RefundRule> rules;

            // File.Exists returns false for a null path, so loading before InitializePath yields
            // an empty list, as a missing file does.
            if (System.IO.File.Exists(cachedFilePath) == true)
                rules = SerializeUtils.XmlDeserialize<List<RefundRule>>(System.IO.File.ReadAllText(cachedFilePath));   // cache file contains XML
            else
                rules = new List<RefundRule>();

            return rules;
        }

        public static void SaveRefundRules(List<RefundRule> rules)
        {
            // Overwrites the whole file; a null path throws ArgumentNullException.
            System.IO.File.WriteAllText(cachedFilePath, SerializeUtils.XmlSerialize(rules));
        }
        #endregion Methods
    }
}
