using System;
using BrazilFootballGameDomainModel.Helper;
using BrazilFootballGameDomainModel.Models;
using BrazilFootballGameDomainModel.Services;
using BrazilFootballGameDomainModel.Values;
using Xunit;

// The tests share the database and PrizeLimitService's rules, and some change a rule for a while.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BrazilFootballGameDomainModel.Tests
{
    /// <summary>Rows of the tests' own, so that every run starts from new players and prizes.</summary>
    static class TestData
    {
        public static int NewPlayer(string name = null)
        {
            return new UserRepository().Insert(new user
            {
                userName = name ?? "player " + Guid.NewGuid().ToString("N").Substring(0, 8),
                availableCoupons = PrizeHelper.新用户注册获得奖券数量
            }).Value;
        }

        public static int NewActualPrize()
        {
            using (var ctx = new brazilFootballGameEntities())
            {
                var prize = new prize { prizeName = "prize " + Guid.NewGuid().ToString("N").Substring(0, 8), prizeTypeId = (int)PrizeType.ActualPrize };
                ctx.prizes.AddObject(prize);
                ctx.SaveChanges();
                return prize.prizeId;
            }
        }

        public static prizeRedeem Redeem(int userId, int prizeId, DateTime at)
        {
            var redeem = new prizeRedeem { userId = userId, prizeId = prizeId, prizeRedeemedAt = at };
            new PrizeRedeemRepository().Insert(redeem);
            return redeem;
        }
    }
}
