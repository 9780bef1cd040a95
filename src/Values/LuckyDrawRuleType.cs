/*
 * Lucky-draw rule kinds, whose Description texts are read by ReflectionHelpers.Description. The
 * PrizeLimit value 1 filters prizeLimits#fetch.
 */
using System.ComponentModel;

namespace BrazilFootballGameDomainModel.Values
{
    public enum LuckyDrawRuleType
    {
        [Description("奖品数量限制")]
        PrizeLimit = 1,
        [Description("用户获奖数量限制")]
        UserLimit = 2
    }
}
