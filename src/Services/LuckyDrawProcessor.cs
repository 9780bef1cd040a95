/*
 * Runs lucky draws for one user: a share coupon through GenerateCoupon, or a prize through
 * Generate, which first spends coupons. Each candidate redeem must pass every rule in
 * LuckyDrawRuleRepository before PrizeRedeemRepository stores it, and balance changes go through
 * UserRepository under a shared lock.
 */
using System;
using System.Linq;
using BrazilFootballGameDomainModel.Helper;
using BrazilFootballGameDomainModel.Models;
using BrazilFootballGameDomainModel.Values.Rules;
using BrazilFootballGameDomainModel.Values.Generator;
using BrazilFootballGameDomainModel.Values.Redeems;

namespace BrazilFootballGameDomainModel.Services
{
    public class LuckyDrawProcessor
    {
        LuckyDrawRuleRepository _luckyDrawRuleRepository;
        PrizeRedeemRepository _prizeRepository;
        int _userId;

        // Every change of a balance in this process takes this lock, so a coupon check and its
        // deduction, or a credit, cannot interleave with another for the same user.
        static readonly object _couponLock = new object();
        
        public LuckyDrawProcessor(LuckyDrawRuleRepository repo,PrizeRedeemRepository prizeRepo,int userId)
        {
            _luckyDrawRuleRepository = repo;
            _prizeRepository = prizeRepo;
            _userId = userId;
        }

        /// <summary>
        /// Checks the rules in repository order and stops at the first one that rejects; with no
        /// rules every redeem passes.
        /// </summary>
        public bool IsValid(prizeRedeem prizeRedeem)
        {
            var luckyDrawRules = _luckyDrawRuleRepository.LuckyDrawRules;

            foreach(var luckyDrawRule in luckyDrawRules)
            {
                if (!luckyDrawRule.PreProcess(prizeRedeem,_prizeRepository))
                {
                    return false;
                }
            }

            return true;
        }

        //抽奖券
        public prizeRedeem GenerateCoupon()
        {
            // After the insert, PostRedeem credits the redeem's prize coupons and points to the
            // user, so the factory's redeem must carry its prize.
            var prizeRedeem = PrizeRedeemFactory.CreateCouponForShare(_userId);
            if (IsValid(prizeRedeem))
            {
                _prizeRepository.Insert(prizeRedeem);

                PostRedeem(prizeRedeem);

                return prizeRedeem;
            }

            return null;
        }

        //奖品
        public prizeRedeem Generate()
        {
            return GeneratePrize(new PrizeGenerator());
        }

        public prizeRedeem Generate(int variation)
        {
            return GeneratePrize(new PrizeGenerator(variation));
        }

        prizeRedeem GeneratePrize(PrizeGenerator prizeGenerator)
        {
            // Only the check and the deduction are locked; with a balance of 25 the check passes
            // (25 >= 10) and 15 remain, while with 9 the draw returns null and nothing changes.
            lock (_couponLock)
            {
                if (!HasEnoughCoupons())
                {
                    return null;
                }

                //消耗抽奖券
                ConsumeCoupon();
            }

            // The coupons are already spent at this point and are not given back when the
            // generator returns null or a rule rejects the redeem.
            var prizeRedeem = prizeGenerator.Generate();

            if (prizeRedeem != null)
            {
                // The user id must be set before IsValid, because UserLuckyDrawRule counts the
                // redeems of prizeRedeem.userId; unlike GenerateCoupon, no PostRedeem follows the
                // insert.
                prizeRedeem.userId = _userId;

                if (IsValid(prizeRedeem))
                {
                    _prizeRepository.Insert(prizeRedeem);

                    return prizeRedeem;
                }
            }

            return null;
        }

        void PostRedeem(prizeRedeem prizeRedeem)
        {
            lock (_couponLock)
            {
                var userRepository = new UserRepository();
                // Single throws unless exactly one user has this id, so a missing user raises an
                // exception inside the lock.
                var user = userRepository.FetchAll().Single(i => i.userId == _userId);

                user.availableCoupons += prizeRedeem.prize.coupons;
                user.points += prizeRedeem.prize.points;

                userRepository.Update(user);
            }
        }

        bool HasEnoughCoupons()
        {
            var userRepository = new UserRepository();
            var user = userRepository.FetchAll().Single(i => i.userId == _userId);

            return user.availableCoupons >= PrizeHelper.抽奖消耗奖券数量;
        }

        void ConsumeCoupon()
        {
            var userRepository = new UserRepository();
            var user = userRepository.FetchAll().Single(i => i.userId == _userId);

            // Read and write go through separate contexts; the caller holds _couponLock, so no
            // other change of the balance comes between them.
            user.availableCoupons -= PrizeHelper.抽奖消耗奖券数量;

            userRepository.Update(user);
        }
    }
}
