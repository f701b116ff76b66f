/*
 * Holds a process-wide MainForm and the current ScriptRule in static fields that any code can read
 * or replace.
 */
namespace Dialogs
{
    using App;
    using DrasaVo.Core.Models;

    internal static class ScriptRuleSelection
    {
        private static MainForm _mainForm = null;
        private static ScriptRule _currentScriptRule = null;

        public static MainForm CurrentPreset
        {
            get
            {
                return _mainForm;
            }
            set
            {
                _mainForm = value;
            }
        }

        public static ScriptRule CurrentScriptRule
        {
            get
            {
                return _currentScriptRule;
            }
            set
            {
                _currentScriptRule = value;
            }
        }

        public static bool IsEnabled()
        {
            var result = false;

            result = true;

            // Returns whatever DataCenterDialog.ShowAndCheckChanges returns, and that call runs on
            // every check.
            return result && DataCenterDialog.ShowAndCheckChanges();
        }
    }
}
