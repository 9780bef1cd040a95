/*
 * Registers one player, plays one game of every GameType for that player with a random score, then
 * prints the Shoot leaderboard and the player's profile, both read after those games are stored. A
 * LuckyDrawProcessor built over the player's id and the same PrizeRedeemRepository instance that
 * is read later asks for a coupon and makes four draws. The first redeem fetched for the player
 * then gets shipping details, and all of that player's redeems are listed. The draw rules from the
 * PrizeLimitService singleton close the output.
 */
using System;
using System.Linq;
using BrazilFootballGameDomainModel.Helper;
using BrazilFootballGameDomainModel.Models;
using BrazilFootballGameDomainModel.Services;
using BrazilFootballGameDomainModel.Values;

namespace BrazilFootballGameDomainModel.Example
{
    /// <summary>
    /// Calls the library as the campaign's service would, on a player it registers, and prints what
    /// each call returned.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            var users = new UserRepository();
            // The new player starts with PrizeHelper.新用户注册获得奖券数量 coupons, and the id taken from
            // Insert is the key for every later call.
            var userId = users.Insert(new user { userName = "Ronaldinho", availableCoupons = PrizeHelper.新用户注册获得奖券数量 }).Value;
            Console.WriteLine("Registered player {0} with {1} coupons", userId, PrizeHelper.新用户注册获得奖券数量);

            var games = new GameRepository();
            var random = new Random();
            // Enum.GetValues walks each GameType value, so exactly one game is made per type.
            foreach (GameType gameType in Enum.GetValues(typeof(GameType)))
            {
                var game = new game { gameTypeId = (int)gameType, userId = userId, gameCreatedAt = DateTime.Now };
                // The game is inserted unfinished, then given a score of 10 to 99 (the upper bound
                // of Random.Next is exclusive) and a finish time, and those changes go in through
                // Update, whose result is printed.
                games.Insert(game);
                game.score = random.Next(10, 100);
                game.gameFinishedAt = DateTime.Now;
                Console.WriteLine("{0} game {1} finished with {2}: {3}", gameType, game.gameId, game.score, games.Update(game));
            }

            Console.WriteLine("Leaderboard of {0}:", GameType.Shoot);
            foreach (var rank in games.GetTopNByGameType(GameType.Shoot, 5))
            {
                Console.WriteLine("  {0}. {1} scored {2} in {3} games", rank.rankId, rank.name, rank.score, rank.gamePlayed);
            }

            var profile = users.FetchUserDetails(userId);
            Console.WriteLine("Profile: {0}, {1} coupons, {2} points (place {3}), {4} games; dribble {5}, pass {6}, shoot {7} (place {8})",
                profile.userName, profile.numOfCoupons, profile.accumulatePoints, profile.accumulatePointsRanking, profile.accumulateGamePlayed,
                profile.dribbleGameScore, profile.passGameScore, profile.shootGameScore, profile.shootGameRanking);

            var redeems = new PrizeRedeemRepository();
            var processor = new LuckyDrawProcessor(new LuckyDrawRuleRepository(), redeems, userId);
            var coupon = processor.GenerateCoupon();
            Console.WriteLine("Share for a coupon: {0}", coupon == null ? "refused" : "redeem " + coupon.prizeRedeemId + ", " + coupon.prize.prizeName);
            for (int i = 1; i <= 4; i++)
            {
                var prize = processor.Generate();
                Console.WriteLine("Lucky draw {0}: {1}", i, prize == null ? "no prize" : prize.prize.prizeName);
            }
            // Details are read again here because profile was read before the coupon and the
            // draws.
            Console.WriteLine("Coupons left: {0}", users.FetchUserDetails(userId).numOfCoupons);

            // First throws InvalidOperationException if the player has no redeem at all.
            var first = redeems.FetchByUserId(userId).First();
            first.shipTo = "Ronaldinho";
            first.phoneNumber = "+55 21 5555 0100";
            first.shippingAddress = "Avenida Atlântica 1702, Rio de Janeiro";
            redeems.Update(first);
            Console.WriteLine("Redeems of player {0}:", userId);
            foreach (var redeem in redeems.FetchByUserId(userId))
            {
                // A redeem without shipTo prints an empty tail; in this run only the first redeem
                // was given shipping details.
                Console.WriteLine("  {0} {1} at {2:yyyy-MM-dd HH:mm:ss} {3}", redeem.prizeRedeemId, redeem.prize.prizeName, redeem.prizeRedeemedAt,
                    redeem.shipTo == null ? "" : "to " + redeem.shipTo + ", " + redeem.phoneNumber + ", " + redeem.shippingAddress);
            }

            Console.WriteLine("Draw rules:");
            foreach (var rule in PrizeLimitService.Instance.LuckyDrawRules)
            {
                Console.WriteLine("  {0}: {1} 限额 {2} {3}", rule.LuckyDrawRuleDescription, rule.奖品, rule.限额, rule.有效时间间隔);
            }
        }
    }
}
