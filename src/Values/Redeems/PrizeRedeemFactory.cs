using System;
using BrazilFootballGameDomainModel.Models;

namespace BrazilFootballGameDomainModel.Values.Redeems
{
    public class PrizeRedeemFactory
    {
        public static prizeRedeem CreateCouponForShare(int userId)
        {
            // prizeId 6 is the prize recorded when a user earns a coupon by sharing.
            return new prizeRedeem { prizeId = 6, prizeRedeemedAt = DateTime.Now, userId = userId };
        }
    }
}
