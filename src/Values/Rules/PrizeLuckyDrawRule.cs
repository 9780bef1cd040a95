/*
 * Limits how often one prize can be redeemed within a time window. A rule is built either from a
 * data reader row or from explicit values. PreProcess counts the prize's past redemptions within
 * the current day or month. It allows the draw while that count is below the limit, and always
 * when the limit is -1. The display properties return the limit, the window's description and the
 * prize name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrazilFootballGameDomainModel.Models;
using BrazilFootballGameDomainModel.Services;
using BrazilFootballGameDomainModel.Helper;

namespace  BrazilFootballGameDomainModel.Values.Rules
{
	public class PrizeLuckyDrawRule: ILuckyDrawRule
	{
	    /// <summary>
	    /// A limit of -1 makes PreProcess allow every draw without counting.
	    /// </summary>
	    private const int Unlimited = -1;

	    private TimePeriod _timePeriod;
		private int _prizeLimitCount;
		private int _prizeLimitId;
		private int _prizeId;
        private string _prizeName;

		public LuckyDrawRuleType TheLuckyDrawRuleType
		{
			get {return LuckyDrawRuleType.PrizeLimit;}
		}

		/// <summary>
		/// Returns the configured limit count, where -1 stands for no limit.
		/// </summary>
		public int 限额
		{
			get { return _prizeLimitCount; }
		}

		public string 有效时间间隔
		{
			// Returns the description text that ReflectionHelpers reads for the TimePeriod value.
			get { return ReflectionHelpers.Description(_timePeriod);}
		}
		
		public string 奖品
		{
			get { return _prizeName; }
		}

		public string LuckyDrawRuleDescription
		{
			get { return ReflectionHelpers.Description(TheLuckyDrawRuleType); }
		}

	    public int PrizeLimitId
	    {
	        get { return _prizeLimitId; }
	    }

        /// <summary>
        /// Reads one row by column name. Each column must exist and hold a non-null value, or the
        /// lookup or Get call throws. timePeriodTypeId is cast to TimePeriod without checking that
        /// it is a defined value.
        /// </summary>
        public PrizeLuckyDrawRule(System.Data.IDataReader reader)
        {
            _timePeriod = (TimePeriod)reader.GetInt32(reader.GetOrdinal("timePeriodTypeId"));
            _prizeLimitCount = reader.GetInt32(reader.GetOrdinal("prizeLimitCount"));
            _prizeId  = reader.GetInt32(reader.GetOrdinal("prizeId"));
	        _prizeName = reader.GetString(reader.GetOrdinal("prizeName"));
	        _prizeLimitId = reader.GetInt32(reader.GetOrdinal("prizeLimitId"));
        }
	    /// <summary>
	    /// Leaves _prizeName and _prizeLimitId unset, so 奖品 returns null and PrizeLimitId returns 0
	    /// for rules built this way.
	    /// </summary>
	    public PrizeLuckyDrawRule(int prizeId, TimePeriod timePeriod, int prizeLimitCount)
		{
			_timePeriod = timePeriod;
			_prizeLimitCount = prizeLimitCount;
			_prizeId = prizeId;
		}

        public bool PreProcess(prizeRedeem prizeRedeem, PrizeRedeemRepository prizeRepo)
		{
            // Keeps only redemptions of this rule's prize from everything FetchAll returns.
            IEnumerable<prizeRedeem> prizeRedeems = prizeRepo.FetchAll().Where(i => i.prizeId == _prizeId);

			var calendarHelper = new CalendarHelper();
			// Any period other than OneDay or OneMonth adds no date filter, so every redemption of
			// the prize counts toward the limit.
			switch (_timePeriod)
			{

				case TimePeriod.OneDay:
					// Both bounds are inclusive. The query is deferred, so calendarHelper's values
					// are read when Count enumerates it below.
					prizeRedeems = prizeRedeems.Where(i => i.prizeRedeemedAt >= calendarHelper.Today && i.prizeRedeemedAt <= calendarHelper.EndOfToday);
					break;
				case TimePeriod.OneMonth:
					prizeRedeems = prizeRedeems.Where(i => i.prizeRedeemedAt >= calendarHelper.BeginOfThisMonth && i.prizeRedeemedAt <= calendarHelper.EndOfThisMonth);
					break;
			}
			// With a limit of 3, two redemptions in the period allow the draw and three refuse it.
			return _prizeLimitCount == Unlimited || prizeRedeems.Count() < _prizeLimitCount;
		}
	}
}
