/*
 * Raised for a rule type id with no rule class; the message holds the id, so 7 gives "7 was not
 * implemented as a lucky draw rule".
 */
using System;

namespace BrazilFootballGameDomainModel.Values.Rules
{
    public class LuckyDrawRuleNotImplementedException : Exception
    {
        public LuckyDrawRuleNotImplementedException(int luckyDrawRuleTypeId) : base(BuildMessage(luckyDrawRuleTypeId))
        {

        }
        static string BuildMessage(int luckyDrawRuleTypeId)
        {
            return string.Format("{0} was not implemented as a lucky draw rule", luckyDrawRuleTypeId);
        }
    }
}
