/*
 * Counts the user's stored redeems that match and compares the count with the limit;
 * LuckyDrawProcessor.IsValid calls PreProcess before inserting the new redeem, so the new one is
 * not in the count. Settings come either from a rule row read by LuckyDrawRuleFactory or from the
 * two-argument constructor.
 */
using System;
using System.Linq;
using BrazilFootballGameDomainModel.Helper;
using BrazilFootballGameDomainModel.Services;
using BrazilFootballGameDomainModel.Models;
using System.Data;

namespace BrazilFootballGameDomainModel.Values.Rules
{
    /// <summary>
    /// Caps how many redeems one user may get in a time period, for one prize or for all actual
    /// prizes.
    /// </summary>
    public class UserLuckyDrawRule:ILuckyDrawRule
    {
        TimePeriod _timePeriod;
        int _prizeLimitCount;
        int? _prizeId;
        string _prizeName;
        int _prizeLimitId;

        public LuckyDrawRuleType TheLuckyDrawRuleType
        {
            get { return LuckyDrawRuleType.UserLimit; }
        }

        public int 限额
        {
            get { return _prizeLimitCount; }
        }


        public string 有效时间间隔
        {
            get { return _timePeriod.Description(); }
        }

        public string 奖品
        {
            get { return _prizeName; }
        }

        public string LuckyDrawRuleDescription
        {
            get { return TheLuckyDrawRuleType.Description(); }
        }

        public int PrizeLimitId
        {
            get { return _prizeLimitId; }
        }

        public UserLuckyDrawRule(IDataReader reader)
        {
            // timePeriodTypeId is cast without a range check; a value other than OneDay or
            // OneMonth leaves PreProcess with no date filter, so all past matching redeems are
            // counted.
            _timePeriod = (TimePeriod)reader.GetInt32(reader.GetOrdinal("timePeriodTypeId"));
            _prizeLimitCount = reader.GetInt32(reader.GetOrdinal("prizeLimitCount"));
            // A null prizeId makes this rule count actual prizes of any id instead of one prize.
            _prizeId = DatabaseHelper.getNullableInt(reader, "prizeId");
            _prizeName = DatabaseHelper.getNullableString(reader, "prizeName");
            _prizeLimitId = reader.GetInt32(reader.GetOrdinal("prizeLimitId"));
        }

        /// <summary>
        /// Leaves the prize id empty, so this rule counts actual prizes across all redeems.
        /// </summary>
        public UserLuckyDrawRule(TimePeriod timePeriod, int prizeLimitCount)
        {
            // Here 奖品 stays null and PrizeLimitId stays 0, since only the reader constructor sets
            // them.
            _timePeriod = timePeriod;
            _prizeLimitCount = prizeLimitCount;
        }

        public bool PreProcess(prizeRedeem prizeRedeem, PrizeRedeemRepository prizeRepo)
        {
            var prizeRedeems = prizeRepo.FetchByUserId(prizeRedeem.userId);
            if (_prizeId.HasValue)
            {
                prizeRedeems = prizeRedeems.Where(i => i.prizeId == _prizeId);
            }
            else
            {
                prizeRedeems = prizeRedeems.Where(i => !_prizeId.HasValue && i.prize.prizeTypeId == (int)PrizeType.ActualPrize);
            }
            var calendarHelper=new CalendarHelper();
            switch (_timePeriod)
            {
                case TimePeriod.OneDay:
                    // Both ends inclusive; EndOfToday is the last tick before midnight.
                    prizeRedeems = prizeRedeems.Where(i => i.prizeRedeemedAt >= calendarHelper.Today && i.prizeRedeemedAt <= calendarHelper.EndOfToday);
                    break;
                case TimePeriod.OneMonth:
                    prizeRedeems = prizeRedeems.Where(i => i.prizeRedeemedAt >= calendarHelper.BeginOfThisMonth && i.prizeRedeemedAt <= calendarHelper.EndOfThisMonth);
                    break;
            }

            // Strict less-than because the new redeem is not yet stored: with a limit of 1 and one
            // redeem already today, the count is 1 and the draw is refused; a limit of 0 refuses
            // every redeem.
            return prizeRedeems.Count() < _prizeLimitCount;
        }
    }

}
