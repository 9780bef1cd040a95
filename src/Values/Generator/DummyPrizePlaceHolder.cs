/*
 * Pads a draw pool with dummy prize ids. The number added depends on a win rate, on
 * PrizeLimitService.PrizeSet, and on a variation factor that the one-argument constructor picks
 * from the current hour.
 */
using System;
using System.Collections.Generic;
using BrazilFootballGameDomainModel.Helper;
using BrazilFootballGameDomainModel.Services;
using System.Linq;

namespace BrazilFootballGameDomainModel.Values.Generator
{
    public class DummyPrizePlaceHolder : IPrizePlaceHolder
    {
        private decimal _wonPrizeRate;
        private decimal _variation;
        public decimal WonPrizeRate
        {
            get { return _wonPrizeRate; }
        }

        private int _prizeId = PrizeHelper.DummyPrizeId; //no prizeId for ordinary prizes

        public DummyPrizePlaceHolder(decimal wonPrizeRate, decimal variation)
        {
            _wonPrizeRate = wonPrizeRate;
            _variation = variation;
        }

        //扩大中牌比例，使得用户更容易中奖，从而鼓励用户玩游戏，带来更多的参与
        public DummyPrizePlaceHolder(decimal wonPrizeRate)
        {
            _wonPrizeRate = wonPrizeRate;
            int hourOfNow = DateTime.Now.Hour;
            //如果是凌晨至早上6点之间的时段，一般流量不大，因此规定Variation为0.000001，这是抽奖最容易中的时段
            if (!(hourOfNow > 6))
            {
                _variation = 0.000001m;
            }
            else if (hourOfNow < 22)
            {
                //如果是一天中的忙碌时段，即早上6点到晚上10点这段时间，Variation为3，这样抽奖会相对困难
                _variation = 3;
            }
            else
            {
                //晚上10点之后的时段，抽奖会相对容易
                _variation = 0.000001m;
            }
        }

        public IEnumerable<int> Execute(IEnumerable<int> currentPrizeSet)
        {
            //need to cover the case where the number is floating point number
            List<int> wonPrizes = new List<int>();
            decimal limit = WonPrizeRate * PrizeLimitService.Instance.PrizeSet * _variation;
            // j counts in whole numbers while limit can be fractional, so the number of entries
            // added is limit rounded up. Rate 0.05 with variation 3 gives 1500 entries, and with
            // variation 0.000001 it gives 0.0005, which still adds one entry.
            for (int j = 0; j < limit; j++)
            {
                wonPrizes.Add(_prizeId);
            }

            return currentPrizeSet.Concat(wonPrizes);
        }
    }
}
