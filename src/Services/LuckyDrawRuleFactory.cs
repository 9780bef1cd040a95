/*
 * Builds a lucky-draw rule from the current row of a reader, choosing the class by the
 * prizeLimitTypeId column; each rule constructor then reads its own columns from the same row. Any
 * other type id reaches the default branch and throws LuckyDrawRuleNotImplementedException
 * carrying that id.
 */
using BrazilFootballGameDomainModel.Values.Rules;
using BrazilFootballGameDomainModel.Values;
using System.Data;
using BrazilFootballGameDomainModel.Helper;

namespace BrazilFootballGameDomainModel.Services
{
    public class LuckyDrawRuleFactory
    {
        public static ILuckyDrawRule Create(IDataReader reader)
        {
            var luckyDrawType = (LuckyDrawRuleType)reader.GetInt32(reader.GetOrdinal("prizeLimitTypeId"));
            switch (luckyDrawType)
            {
                case LuckyDrawRuleType.PrizeLimit: return new PrizeLuckyDrawRule(reader);
                case LuckyDrawRuleType.UserLimit: return new UserLuckyDrawRule(reader);
                default: throw new LuckyDrawRuleNotImplementedException((int)luckyDrawType);
            }
        }
    }
}
