/*
 * Draws a prize at random. It builds one placeholder per configured prize rate plus a dummy
 * placeholder for whatever is left of a 0.1 total. Each placeholder in turn transforms a list of
 * candidate prize ids, and one id is then picked from the final list. Picking the dummy id returns
 * null; any other id returns an unsaved prizeRedeem stamped with the local time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrazilFootballGameDomainModel.Helper;
using BrazilFootballGameDomainModel.Models;
using BrazilFootballGameDomainModel.Services;
using System.Security.Cryptography;

namespace  BrazilFootballGameDomainModel.Values.Generator
{
    public class PrizeGenerator
    {
        List<IPrizePlaceHolder> prizes;

        private RNGCryptoServiceProvider rngCsp = new RNGCryptoServiceProvider();

        public PrizeGenerator(decimal variation)
        {
            InitPrizes();

            decimal rateSum = prizes.Sum(i => i.WonPrizeRate);
            // For example, configured rates of 0.03 and 0.02 give a dummy rate of 0.05; rates
            // summing above 0.1 give a negative value.
            decimal dummyRate = 0.1m - rateSum;

            // The dummy is added last, after all configured prizes, and this overload passes
            // variation on to it.
            prizes.Add(new DummyPrizePlaceHolder(dummyRate, variation));
        }

        public PrizeGenerator()
        {
            InitPrizes();

            decimal rateSum = prizes.Sum(i => i.WonPrizeRate);
            decimal dummyRate = 0.1m - rateSum;

            prizes.Add(new DummyPrizePlaceHolder(dummyRate));

        }

        private void InitPrizes()
        {
            prizes = new List<IPrizePlaceHolder>();

            foreach (KeyValuePair<int, decimal> kv in PrizeLimitService.Instance.WonPrizeRateDict)
            {
                prizes.Add(new PrizePlaceHolder(kv.Key, kv.Value));
            }
        }

        public prizeRedeem Generate()
        {
            IEnumerable<int> initPrizeIds = new List<int>();
            foreach (var prize in prizes)
            {
                // Each placeholder receives the list returned by the one before it, so the final
                // candidates depend on every placeholder, taken in list order.
                initPrizeIds = prize.Execute(initPrizeIds);
            }

            int count = initPrizeIds.Count();
            // The cast truncates: with 4 candidates and a draw of 0.6, 0.6 × 4 = 2.4, so randomPos
            // is 2.
            int randomPos = (int)(NextDouble() * count);
            int prizeId = initPrizeIds.ElementAt(randomPos);

            // The no-prize id means no prize was won, which is reported as null.
            if (prizeId == PrizeHelper.DummyPrizeId)
            {
                return null;
            }

            return new prizeRedeem() { prizeId = prizeId, prizeRedeemedAt = DateTime.Now };
        }

        private double NextDouble()
        {
            byte[] b = new byte[8];
            rngCsp.GetBytes(b);
            // Turns eight bytes from the cryptographic generator into an unsigned 64-bit value and
            // scales it by 2^64.
            return BitConverter.ToUInt64(b, 0) / ((double)UInt64.MaxValue + 1);
        }
    }
    
}
