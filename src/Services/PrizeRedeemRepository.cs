/*
 * Stores and reads prize redemption rows through the Entity Framework context. The read methods
 * return deferred queries on a context they leave open. Delete and Update look up the stored row
 * by prizeRedeemId inside a context that is disposed afterwards.
 */
using System.Collections.Generic;
using System.Linq;
using BrazilFootballGameDomainModel.Models;

namespace BrazilFootballGameDomainModel.Services
{
    public class PrizeRedeemRepository
    {
        /// <summary>
        /// 根据用户编号获取奖品
        /// </summary>
        /// <param name="userId">用户编号</param>
        /// <returns></returns>
        public IEnumerable<prizeRedeem> FetchByUserId(int userId)
        {
            var ctx = new brazilFootballGameEntities();
            // The filter runs in the database each time the result is enumerated.
            return ctx.prizeRedeems.Where(i => i.userId == userId);
        }

        public IEnumerable<prizeRedeem> FetchAll()
        {
            var ctx = new brazilFootballGameEntities();
            return ctx.prizeRedeems;
        }

        /// <summary>
        /// 兑奖
        /// </summary>
        /// <param name="prizeRedeem">奖品</param>
        public void Insert(prizeRedeem prizeRedeem)
        {
            var ctx = new brazilFootballGameEntities();
            ctx.prizeRedeems.AddObject(prizeRedeem);
            ctx.SaveChanges();
        }

        public void Delete(prizeRedeem prizeRedeem)
        {
            using (var ctx = new brazilFootballGameEntities())
            {
                // Only the argument's id is used, and Single throws if no stored row matches it.
                ctx.prizeRedeems.DeleteObject(ctx.prizeRedeems.Single(i => i.prizeRedeemId == prizeRedeem.prizeRedeemId));
                ctx.SaveChanges();
            }
        }

        public void Update(prizeRedeem prizeRedeem)
        {
            using (var ctx = new brazilFootballGameEntities())
            {
                // Only phoneNumber, shipTo and shippingAddress are copied over, so any other
                // changes on the argument are not saved.
                var redeem = ctx.prizeRedeems.Single(i => i.prizeRedeemId == prizeRedeem.prizeRedeemId);
                redeem.phoneNumber = prizeRedeem.phoneNumber;
                redeem.shipTo = prizeRedeem.shipTo;
                redeem.shippingAddress = prizeRedeem.shippingAddress;
                ctx.prizeRedeems.ApplyCurrentValues(redeem);
                ctx.SaveChanges();
            }
        }
    }
}
