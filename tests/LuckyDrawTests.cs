/*
 * Tests the lucky draw against the shared database. Each test makes a new player through TestData,
 * drives a LuckyDrawProcessor through GenerateCoupon or Generate, and then reads back through
 * UserRepository and PrizeRedeemRepository to check the stored redeems and the coupon and point
 * balances. A private field of PrizeGenerator is read by reflection to check the summed win rates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using BrazilFootballGameDomainModel.Helper;
using BrazilFootballGameDomainModel.Models;
using BrazilFootballGameDomainModel.Services;
using BrazilFootballGameDomainModel.Values.Generator;
using Xunit;

namespace BrazilFootballGameDomainModel.Tests
{
    public class LuckyDrawTests
    {
        /// <summary>
        /// xUnit builds a new instance of the test class for each test, so every test gets fresh
        /// repositories.
        /// </summary>
        readonly UserRepository _users = new UserRepository();
        readonly PrizeRedeemRepository _redeems = new PrizeRedeemRepository();

        /// <summary>
        /// Each call builds its own rule repository, but every processor shares _redeems. The
        /// concurrency test calls this once per task.
        /// </summary>
        LuckyDrawProcessor Processor(int userId)
        {
            return new LuckyDrawProcessor(new LuckyDrawRuleRepository(), _redeems, userId);
        }

        [Fact]
        public void ShareStoresACouponAndCreditsThePrizesCouponsAndPointsUntilTheDailyUserLimit()
        {
            int userId = TestData.NewPlayer();
            var processor = Processor(userId);

            var coupon = processor.GenerateCoupon();

            Assert.NotNull(coupon);
            Assert.Equal(PrizeHelper.抽奖券, coupon.prizeId);
            // Single fails unless exactly one redeem row exists for the player, and that row must
            // be the one returned.
            Assert.Equal(coupon.prizeRedeemId, _redeems.FetchByUserId(userId).Single().prizeRedeemId);
            var details = _users.FetchUserDetails(userId);
            // Expected balance is the new-player coupons plus the coupons the shared prize grants.
            Assert.Equal(PrizeHelper.新用户注册获得奖券数量 + coupon.prize.coupons, details.numOfCoupons);
            Assert.Equal(coupon.prize.points, details.accumulatePoints);

            // The database's UserLimit rule allows three shares a day.
            Assert.NotNull(processor.GenerateCoupon());
            Assert.NotNull(processor.GenerateCoupon());
            // The fourth share of the day returns null and stores nothing.
            Assert.Null(processor.GenerateCoupon());
            Assert.Equal(3, _redeems.FetchByUserId(userId).Count());
            // The balance read after the first share already includes that share's coupons, so
            // only the two later shares add more: start + 3c in all.
            Assert.Equal(details.numOfCoupons + 2 * coupon.prize.coupons, _users.FetchUserDetails(userId).numOfCoupons);
        }

        [Fact]
        public void DrawSpendsTenCouponsAndStoresTheDrawnPrize()
        {
            int userId = TestData.NewPlayer();

            // No filler for "no prize": a prize is always drawn.
            var redeem = Processor(userId).Generate(0);

            Assert.NotNull(redeem);
            Assert.Contains(redeem.prizeId, new[] { PrizeHelper.梅西球衣, PrizeHelper.洗发水, PrizeHelper.笔记本 });
            Assert.Equal(redeem.prizeRedeemId, _redeems.FetchByUserId(userId).Single().prizeRedeemId);
            // The balance falls by exactly one draw cost.
            Assert.Equal(PrizeHelper.新用户注册获得奖券数量 - PrizeHelper.抽奖消耗奖券数量, _users.FetchUserDetails(userId).numOfCoupons);
        }

        [Fact]
        public void DrawStoresWhatItReturnsAndSpendsTenCouponsEachTime()
        {
            int userId = TestData.NewPlayer();
            var processor = Processor(userId);

            // Null results are filtered out, so the stored redeems must match exactly the draws
            // that succeeded.
            var drawn = new[] { processor.Generate(), processor.Generate(), processor.Generate() }.Where(i => i != null);

            Assert.Equal(drawn.Select(i => i.prizeRedeemId).OrderBy(i => i), _redeems.FetchByUserId(userId).Select(i => i.prizeRedeemId).OrderBy(i => i));
            // A zero balance after three draws relies on the new-player coupons covering exactly
            // three draw costs.
            Assert.Equal(0, _users.FetchUserDetails(userId).numOfCoupons);
        }

        [Fact]
        public void ConcurrentDrawsForOnePlayerSpendTenCouponsForEachPrize()
        {
            int userId = TestData.NewPlayer();

            // LongRunning gives each of the six tasks its own thread so the draws overlap. The
            // coupons cover only three draws.
            Task.WaitAll(Enumerable.Range(0, 6).Select(i => Task.Factory.StartNew(() => Processor(userId).Generate(0), TaskCreationOptions.LongRunning)).ToArray());

            // Exactly three draws may succeed, and the balance must end at zero, never below.
            Assert.Equal(3, _redeems.FetchByUserId(userId).Count());
            Assert.Equal(0, _users.FetchUserDetails(userId).numOfCoupons);
        }

        [Fact]
        public void TheNoPrizeFillerTopsTheWinRatesUpToOneTenth()
        {
            // Reads the private instance field named prizes by reflection. Renaming that field
            // breaks this test.
            var placeHolders = (IEnumerable<IPrizePlaceHolder>)typeof(PrizeGenerator).GetField("prizes", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(new PrizeGenerator());

            Assert.Equal(0.1m, placeHolders.Sum(i => i.WonPrizeRate));
        }

        [Fact]
        public void DrawWithFewerThanTenCouponsGivesNothingAndKeepsThem()
        {
            int userId = TestData.NewPlayer();
            var player = _users.FetchAll().Single(i => i.userId == userId);
            // One coupon short of a draw.
            player.availableCoupons = 9;
            _users.Update(player);

            Assert.Null(Processor(userId).Generate(0));
            Assert.Equal(9, _users.FetchUserDetails(userId).numOfCoupons);
            Assert.Empty(_redeems.FetchByUserId(userId));
        }

        [Fact]
        public void RedeemsAreStoredWithShippingDetailsAndDeleted()
        {
            int userId = TestData.NewPlayer();
            var redeem = TestData.Redeem(userId, PrizeHelper.洗发水, DateTime.Now);
            // A positive id shows that Insert wrote the generated key back onto the object.
            Assert.True(redeem.prizeRedeemId > 0);

            redeem.shipTo = "Zico";
            redeem.phoneNumber = "021 5555 0100";
            redeem.shippingAddress = "Rua do Maracanã 1";
            _redeems.Update(redeem);

            var stored = _redeems.FetchByUserId(userId).Single();
            Assert.Equal(new[] { "Zico", "021 5555 0100", "Rua do Maracanã 1" }, new[] { stored.shipTo, stored.phoneNumber, stored.shippingAddress });
            Assert.Contains(_redeems.FetchAll(), i => i.prizeRedeemId == redeem.prizeRedeemId);

            // Delete takes the fetched entity, not the one inserted above.
            _redeems.Delete(stored);

            Assert.Empty(_redeems.FetchByUserId(userId));
        }
    }
}
