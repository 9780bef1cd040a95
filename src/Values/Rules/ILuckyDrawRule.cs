/*
 * Contract for the rules that PrizeLimitService loads from prizeLimits rows. Each rule gives its
 * kind, description and id, plus a bool-returning PreProcess step over a prizeRedeem with access
 * to the repository. TimePeriod lists day and month spans, each with a description.
 */
using System.ComponentModel;
using BrazilFootballGameDomainModel.Models;
using BrazilFootballGameDomainModel.Services;

namespace BrazilFootballGameDomainModel.Values.Rules
{
    public interface ILuckyDrawRule
    {
        LuckyDrawRuleType TheLuckyDrawRuleType { get; }
        string LuckyDrawRuleDescription { get; }

        bool PreProcess(prizeRedeem prizeRedeem, PrizeRedeemRepository prizeRepo);

        int 限额 { get; }

        string 有效时间间隔 { get; }

        string 奖品 { get; }

        int PrizeLimitId { get; }
    }

    public enum TimePeriod
    {
        [Description("每日")]
        OneDay = 1,
        [Description("每月")]
        OneMonth
    };
}
