/*
 * Process-wide cache of the lucky-draw rules and per-prize win rates, both loaded from the
 * prizeLimits#fetch procedure. One instance is built through a nested class's static initializer,
 * and its constructor loads the rules and then the rates. ReLoad repeats both loads so later
 * readers see new database values. Each load builds a fresh collection and only then swaps the
 * field, so callers holding the old list or dictionary keep it unchanged.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using BrazilFootballGameDomainModel.Models;
using BrazilFootballGameDomainModel.Helper;
using System.Data;
using BrazilFootballGameDomainModel.Values;
using BrazilFootballGameDomainModel.Values.Rules;
using System.Configuration;

namespace BrazilFootballGameDomainModel.Services
{
    public sealed class PrizeLimitService
    {
        #region Instance of the Singleton

        private class Nested
        {
            /// <summary>
            /// The CLR runs this static initializer once, so only one instance exists. If the
            /// database load in the constructor throws, the error surfaces as a
            /// TypeInitializationException, and Instance keeps failing for the life of the process.
            /// </summary>
            internal static readonly PrizeLimitService instance = new PrizeLimitService();
        }

        public static PrizeLimitService Instance
        {

            get { return Nested.instance; }
        }

        #endregion
        

        public Dictionary<int, decimal> WonPrizeRateDict
        {
            get { return _wonPrizeRateDict; }
        }
        private Dictionary<int, decimal> _wonPrizeRateDict;

        public List<ILuckyDrawRule> LuckyDrawRules
        {
            get { return _luckyDrawRules; }
        }
        private List<ILuckyDrawRule> _luckyDrawRules;

        /// <summary>
        /// Fixed scale for win rates: DummyPrizePlaceHolder multiplies a rate by this and by a
        /// variation, so rate 0.01 with variation 1 gives 100 slots.
        /// </summary>
        public int PrizeSet { get { return 10000; } }

        private PrizeLimitService()
        {
            InitLuckyDrawRules();
            InitWonPrizeRates();
        }

        public void ReLoad()
        {
            // Rules load before rates. If the rate load throws, the new rules are already in place
            // while the old rates remain.
            InitLuckyDrawRules();
            InitWonPrizeRates();
        }

        private void InitLuckyDrawRules()
        {
            // Without a prizeLimitTypeId parameter, one rule is built for each row the procedure
            // returns. The full list replaces the old one only once it is loaded.
            var luckyDrawRules = new List<ILuckyDrawRule>();

            using (var conn = new SqlConnection(ConfigurationManager.ConnectionStrings["brazilFootballGame"].ConnectionString))
            {
                using (SqlCommand command = conn.CreateCommand())
                {
                    command.CommandText = "prizeLimits#fetch";
                    command.CommandType = CommandType.StoredProcedure;

                    conn.Open();

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            luckyDrawRules.Add(LuckyDrawRuleFactory.Create(reader));
                        }
                    }
                }
            }

            _luckyDrawRules = luckyDrawRules;
        }

        private void InitWonPrizeRates()
        {
            // Dictionary.Add throws if the procedure returns the same prizeId twice, and the load
            // then stops, leaving the old rates in place.
            var wonPrizeRateDict = new Dictionary<int, decimal>();

            using (var conn = new SqlConnection(ConfigurationManager.ConnectionStrings["brazilFootballGame"].ConnectionString))
            {
                using (SqlCommand command = conn.CreateCommand())
                {
                    command.CommandText = "prizeLimits#fetch";
                    command.CommandType = CommandType.StoredProcedure;

                    // The prize-limit rows carry the wonPrizeRate.
                    DatabaseHelper.AddWithValue(command, "prizeLimitTypeId", (int)LuckyDrawRuleType.PrizeLimit, DbType.Int32);

                    conn.Open();

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Each row needs a non-null int prizeId and a decimal wonPrizeRate,
                            // because GetInt32 and GetDecimal throw on NULL or on another column
                            // type.
                            wonPrizeRateDict.Add(reader.GetInt32(reader.GetOrdinal("prizeId")), reader.GetDecimal(reader.GetOrdinal("wonPrizeRate")));
                        }
                    }
                }
            }

            _wonPrizeRateDict = wonPrizeRateDict;
        }

        /// <summary>
        /// Writes the new count straight to the database but does not touch the cached rules, so
        /// ReLoad must run before Instance reflects it. Single throws if no row, or more than one
        /// row, has that id.
        /// </summary>
        public static void UpdateLuckyDrawRule(int prizeLimitId, int prizeLimitCount)
        {
            using (var ctx = new brazilFootballGameEntities())
            {
                var prizeLimit = ctx.prizeLimits.Single(i => i.prizeLimitId == prizeLimitId);
                prizeLimit.prizeLimitCount = prizeLimitCount;
                ctx.ApplyCurrentValues("prizeLimits", prizeLimit);
                ctx.SaveChanges();
            }
        }
    }
}
