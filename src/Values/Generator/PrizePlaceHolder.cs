/*
 * Adds one prize id to a pool of prize ids, as many times as its win rate of
 * PrizeLimitService.Instance.PrizeSet gives.
 */
using System.Collections.Generic;
using System.Linq;
using BrazilFootballGameDomainModel.Services;
using BrazilFootballGameDomainModel.Models;

namespace BrazilFootballGameDomainModel.Values.Generator
{
    public class PrizePlaceHolder:IPrizePlaceHolder
    {
        int _prizeId;
        decimal _wonPrizeRate;
        
        public decimal WonPrizeRate
        {
            get
            {
                return _wonPrizeRate;
            }
        }

        public PrizePlaceHolder(int prizeId,decimal wonPrizeRate)
        {
            _prizeId = prizeId;
            _wonPrizeRate = wonPrizeRate;   
        }

        #region IPrizePlaceHolder 成员

        public IEnumerable<int> Execute(IEnumerable<int> currentPrizeSet)
        {
            var prizeList = new List<int>();

            // The loop runs while i is below the product, so a fraction rounds up: PrizeSet 100 at
            // rate 0.025 gives 2.5 and adds 3 copies, and rate 0 adds none.
            decimal prizeNum =  PrizeLimitService.Instance.PrizeSet * _wonPrizeRate;
            for (int i = 0; i < prizeNum; i++)
            {
                prizeList.Add(_prizeId);
            }
            return currentPrizeSet.Concat(prizeList);
        }

        #endregion
    }
}
