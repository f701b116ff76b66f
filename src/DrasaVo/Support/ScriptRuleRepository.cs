using System.Collections.Generic;
using System.IO;
using DrasaVo.Core.Models;
using Dortavik.Library.Utils;

namespace DrasaVo.Support
{
    /// <summary>
    /// Keeps the script rules as one XML list in a single file under the root folder; Initialize
    /// must run before the other members.
    /// </summary>
    static class ScriptRuleRepository
    {
        private static string filePath;

        public static void Initialize()
        {
            filePath = AppPaths.GetRootFilePath(Text.StringTable.GetString581());
        }

        /// <summary>
        /// A missing file gives an empty list.
        /// </summary>
        public static List<ScriptRule> LoadRules()
        {
            if (File.Exists(filePath))
                return SerializeUtils.XmlDeserialize<List<ScriptRule>>(File.ReadAllText(filePath));
            return new List<ScriptRule>();
        }

        /// <summary>
        /// Replaces the saved rule with the same ID, or adds the rule at the end.
        /// </summary>
        public static void Save(ScriptRule rule)
        {
            List<ScriptRule> rules = LoadRules();
            int index = rules.FindIndex(r => r.ScriptRuleID == rule.ScriptRuleID);
            if (index < 0)
                rules.Add(rule);
            else
                rules[index] = rule;
            File.WriteAllText(filePath, SerializeUtils.XmlSerialize(rules));
        }

        public static void Delete(ScriptRule rule)
        {
            List<ScriptRule> rules = LoadRules();
            rules.RemoveAll(r => r.ScriptRuleID == rule.ScriptRuleID);
            File.WriteAllText(filePath, SerializeUtils.XmlSerialize(rules));
        }
    }
}
