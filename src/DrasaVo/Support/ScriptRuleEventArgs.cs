/*
 * Event arguments that carry a ScriptRule, read through GetRule and replaced through SetRule. The
 * constructor stores the rule through SetRule.
 */
namespace DrasaVo.Support
{
    public class ScriptRuleEventArgs : System.EventArgs
    {
        private DrasaVo.Core.Models.ScriptRule rule;

        public DrasaVo.Core.Models.ScriptRule GetRule()
        {
            return this.rule;
        }

        public void SetRule(DrasaVo.Core.Models.ScriptRule rule)
        {
            this.rule = rule;
        }

        public ScriptRuleEventArgs(DrasaVo.Core.Models.ScriptRule rule)
        {
            this.SetRule(rule);
        }
    }
}
