/*
 * Tests the lucky-draw rules. The rules are loaded from the database and through the
 * PrizeLimitService singleton. A limit is changed and reloaded. PrizeLuckyDrawRule and
 * UserLuckyDrawRule are run with PreProcess against redeems that TestData inserts just inside and
 * just outside the day and month windows from CalendarHelper. An unknown rule type is checked at
 * the factory.
 */
using System;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using BrazilFootballGameDomainModel.Helper;
using BrazilFootballGameDomainModel.Models;
using BrazilFootballGameDomainModel.Services;
using BrazilFootballGameDomainModel.Values;
using BrazilFootballGameDomainModel.Values.Rules;
using Xunit;

namespace BrazilFootballGameDomainModel.Tests
{
    public class RuleTests
    {
        readonly PrizeRedeemRepository _redeems = new PrizeRedeemRepository();
        readonly CalendarHelper _calendar = new CalendarHelper();

        /// <summary>
        /// The candidate is never inserted, so PreProcess counts only the rows already stored.
        /// </summary>
        prizeRedeem Candidate(int userId, int prizeId)
        {
            return new prizeRedeem { userId = userId, prizeId = prizeId, prizeRedeemedAt = DateTime.Now };
        }

        [Fact]
        public void RulesAndWinRatesAreReadFromTheDatabaseInTheirOwnWords()
        {
            var rules = new LuckyDrawRuleRepository().LuckyDrawRules;

            var jersey = rules.Single(i => i.TheLuckyDrawRuleType == LuckyDrawRuleType.PrizeLimit && i.奖品 == "梅西球衣");
            // The object arrays are compared element by element through Equals, so 限额 must be an
            // int for the boxed 1000 to match.
            Assert.Equal(new object[] { "奖品数量限制", 1000, "每月" }, new object[] { jersey.LuckyDrawRuleDescription, jersey.限额, jersey.有效时间间隔 });
            var shares = rules.Single(i => i.TheLuckyDrawRuleType == LuckyDrawRuleType.UserLimit);
            Assert.Equal(new object[] { "用户获奖数量限制", "抽奖券", 3, "每日" }, new object[] { shares.LuckyDrawRuleDescription, shares.奖品, shares.限额, shares.有效时间间隔 });
            // WonPrizeRateDict is keyed by prize id. Ids 1, 2 and 3 are expected to map to the
            // three rates in this order.
            Assert.Equal(new[] { 0.001m, 0.01m, 0.02m }, new[] { 1, 2, 3 }.Select(i => PrizeLimitService.Instance.WonPrizeRateDict[i]));
        }

        [Fact]
        public void AChangedLimitIsStoredAndSeenAfterReLoad()
        {
            var service = PrizeLimitService.Instance;
            var rule = service.LuckyDrawRules.Single(i => i.奖品 == "笔记本");
            try
            {
                PrizeLimitService.UpdateLuckyDrawRule(rule.PrizeLimitId, 7);
                // The cached list keeps the old limit after the database write until ReLoad runs.
                Assert.Equal(rule.限额, service.LuckyDrawRules.Single(i => i.PrizeLimitId == rule.PrizeLimitId).限额);

                service.ReLoad();

                Assert.Equal(7, service.LuckyDrawRules.Single(i => i.PrizeLimitId == rule.PrizeLimitId).限额);
            }
            finally
            {
                // Restores the stored limit and the cache even when an assertion fails. Other
                // tests read the same singleton, which works only because parallel test runs are
                // disabled in TestData.
                PrizeLimitService.UpdateLuckyDrawRule(rule.PrizeLimitId, rule.限额);
                service.ReLoad();
            }
        }

        [Fact]
        public void ReLoadNeverShowsAnEmptyOrPartialRuleList()
        {
            var service = PrizeLimitService.Instance;
            int rules = service.LuckyDrawRules.Count, rates = service.WonPrizeRateDict.Count;

            // Five reloads run in the background while this thread keeps reading. The loop passes
            // only if ReLoad never exposes a cleared or half-filled collection.
            var reload = Task.Run(() => { for (int i = 0; i < 5; i++) service.ReLoad(); });
            while (!reload.IsCompleted)
            {
                Assert.Equal(rules, service.LuckyDrawRules.Count);
                Assert.Equal(rates, service.WonPrizeRateDict.Count);
            }
            reload.Wait();
        }

        [Fact]
        public void PrizeRuleCountsTheRedeemsOfItsDayAndMonthUpToTheLastInstant()
        {
            // The day window starts at Today and the next one starts a day later. The month window
            // is handled the same way.
            AssertCountsUpToTheLastInstant(TimePeriod.OneDay, _calendar.Today, _calendar.Today.AddDays(1));
            AssertCountsUpToTheLastInstant(TimePeriod.OneMonth, _calendar.BeginOfThisMonth, _calendar.BeginOfThisMonth.AddMonths(1));
        }

        void AssertCountsUpToTheLastInstant(TimePeriod period, DateTime begin, DateTime next)
        {
            int userId = TestData.NewPlayer(), prizeId = TestData.NewActualPrize();
            // This redeem is 500 ms before the window, and the next one is exactly at the next
            // window's start. Both lie outside, so the count is 0 and a limit of 1 allows the
            // candidate.
            TestData.Redeem(userId, prizeId, begin.AddMilliseconds(-500));
            TestData.Redeem(userId, prizeId, next);
            var rule = new PrizeLuckyDrawRule(prizeId, period, 1);
            Assert.True(rule.PreProcess(Candidate(userId, prizeId), _redeems));

            // This redeem is 500 ms before the next window starts, so it is inside. The count
            // becomes 1, reaches the limit of 1, and the rule refuses.
            TestData.Redeem(userId, prizeId, next.AddMilliseconds(-500));

            Assert.False(rule.PreProcess(Candidate(userId, prizeId), _redeems));
        }

        [Fact]
        public void PrizeRuleRefusesAtALimitOfZeroAndMinusOneIsUnlimited()
        {
            int userId = TestData.NewPlayer(), prizeId = TestData.NewActualPrize();

            // A limit of 0 refuses even with no stored redeems.
            Assert.False(new PrizeLuckyDrawRule(prizeId, TimePeriod.OneDay, 0).PreProcess(Candidate(userId, prizeId), _redeems));

            TestData.Redeem(userId, prizeId, DateTime.Now);
            Assert.True(new PrizeLuckyDrawRule(prizeId, TimePeriod.OneDay, -1).PreProcess(Candidate(userId, prizeId), _redeems));
            // With one redeem stored, a limit of 1 refuses, so the rule refuses once the count
            // reaches the limit.
            Assert.False(new PrizeLuckyDrawRule(prizeId, TimePeriod.OneDay, 1).PreProcess(Candidate(userId, prizeId), _redeems));
        }

        [Fact]
        public void UserRuleForOnePrizeCountsOnlyThatPrize()
        {
            int userId = TestData.NewPlayer();
            var processor = new LuckyDrawProcessor(new LuckyDrawRuleRepository(), _redeems, userId);
            for (int i = 0; i < 3; i++) TestData.Redeem(userId, PrizeHelper.笔记本, DateTime.Now);

            // The three-shares-a-day rule does not count notebooks, so a fourth notebook is allowed.
            Assert.True(processor.IsValid(Candidate(userId, PrizeHelper.笔记本)));

            for (int i = 0; i < 3; i++) TestData.Redeem(userId, PrizeHelper.抽奖券, DateTime.Now);
            // Three coupon redeems today reach the daily UserLimit of 3.
            Assert.False(processor.IsValid(Candidate(userId, PrizeHelper.抽奖券)));
        }

        [Fact]
        public void UserRuleWithoutAPrizeCountsThePlayersActualPrizesOfThePeriod()
        {
            int userId = TestData.NewPlayer();
            TestData.Redeem(userId, PrizeHelper.洗发水, DateTime.Now);
            TestData.Redeem(userId, PrizeHelper.笔记本, DateTime.Now);
            TestData.Redeem(userId, PrizeHelper.抽奖券, DateTime.Now);
            // This redeem is 500 ms before this month begins, so it falls outside both the day and
            // the month window.
            TestData.Redeem(userId, PrizeHelper.洗发水, _calendar.BeginOfThisMonth.AddMilliseconds(-500));

            // Today's count is 2 because the 抽奖券 redeem is left out. A limit of 3 allows the
            // candidate.
            Assert.True(new UserLuckyDrawRule(TimePeriod.OneDay, 3).PreProcess(Candidate(userId, PrizeHelper.洗发水), _redeems));
            // A limit of 2 refuses at a count of 2.
            Assert.False(new UserLuckyDrawRule(TimePeriod.OneDay, 2).PreProcess(Candidate(userId, PrizeHelper.洗发水), _redeems));
            // The month count is also 2, because the redeem before the month begins is excluded.
            Assert.True(new UserLuckyDrawRule(TimePeriod.OneMonth, 3).PreProcess(Candidate(userId, PrizeHelper.洗发水), _redeems));
        }

        [Fact]
        public void FactoryThrowsForAnUnknownRuleType()
        {
            var table = new DataTable();
            table.Columns.Add("prizeLimitTypeId", typeof(int));
            table.Rows.Add(3);
            var reader = table.CreateDataReader();
            reader.Read();

            // The reader sits on a row whose prizeLimitTypeId is 3, a value the factory has no
            // rule for. The exception message must name it.
            var error = Assert.Throws<LuckyDrawRuleNotImplementedException>(() => LuckyDrawRuleFactory.Create(reader));
            Assert.Contains("3", error.Message);
        }
    }
}
