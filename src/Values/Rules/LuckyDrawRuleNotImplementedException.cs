using System;

namespace BrazilFootballGameDomainModel.Values.Rules
{
    public class LuckyDrawRuleNotImplementedException : Exception
    {
        /// <summary>
        /// The message carries only the numeric rule type id that had no matching rule class.
        /// </summary>
        public LuckyDrawRuleNotImplementedException(int luckyDrawRuleId) : base(ModifyMessage(luckyDrawRuleId))
        {

        }
        static string ModifyMessage(int luckyDrawRuleId)
        {
            return string.Format("{0} was not implemented as a lucky draw rule", luckyDrawRuleId);
        }
    }
}
