using System;
using BrazilFootballGameDomainModel.Helper;
using BrazilFootballGameDomainModel.Models;

namespace BrazilFootballGameDomainModel.Values.Redeems
{
    public class PrizeRedeemFactory
    {
        public static prizeRedeem CreateCouponForShare(int userId)
        {
            // The coupon prize is the one recorded when a user earns a coupon by sharing.
            return new prizeRedeem { prizeId = PrizeHelper.抽奖券, prizeRedeemedAt = DateTime.Now, userId = userId };
        }
    }
}
