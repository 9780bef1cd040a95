/*
 * Tests UserRepository and GameRepository against the shared database. A game is stored in two
 * steps: it is inserted at start, then its score and finish time are written with Update. The
 * tests check the profile figures FetchUserDetails derives from the stored rows, point and coupon
 * updates, that only the owner can finish a game, leaderboard order and rank, and game history by
 * type and by player.
 */
using System;
using System.Linq;
using BrazilFootballGameDomainModel.Helper;
using BrazilFootballGameDomainModel.Models;
using BrazilFootballGameDomainModel.Services;
using BrazilFootballGameDomainModel.Values;
using Xunit;

namespace BrazilFootballGameDomainModel.Tests
{
    public class UserAndGameTests
    {
        readonly UserRepository _users = new UserRepository();
        readonly GameRepository _games = new GameRepository();

        /// <summary>
        /// Insert assigns gameId, and the following Update needs that id. A null score stores a
        /// game that counts as played but has no score.
        /// </summary>
        game Play(int userId, GameType gameType, int? score)
        {
            var game = new game { gameTypeId = (int)gameType, userId = userId, gameCreatedAt = DateTime.Now };
            _games.Insert(game);
            game.score = score;
            game.gameFinishedAt = DateTime.Now;
            _games.Update(game);
            return game;
        }

        [Fact]
        public void RegisterGivesANewPlayerTheNewPlayerCouponsAndNoPoints()
        {
            int userId = TestData.NewPlayer();

            var details = _users.FetchUserDetails(userId);
            Assert.Equal(PrizeHelper.新用户注册获得奖券数量, details.numOfCoupons);
            Assert.Equal(0, details.accumulatePoints);
        }

        [Fact]
        public void ProfileFollowsFromTheRows()
        {
            int userId = TestData.NewPlayer();
            // Scoring int.MaxValue then 5 shows that the profile keeps the best score rather than
            // a sum, with no overflow.
            Play(userId, GameType.Dribble, int.MaxValue);
            Play(userId, GameType.Dribble, 5);
            // A shoot game with a null score.
            Play(userId, GameType.Shoot, null);

            var details = _users.FetchUserDetails(userId);

            Assert.Null(details.headImageUrl);
            Assert.Equal(0, details.numOfPrizes);
            // A new player has 0 points, so the rank is 1 plus the number of players with positive
            // points.
            Assert.Equal(1 + _users.FetchAll().Count(i => i.points > 0), details.accumulatePointsRanking);
            Assert.Equal(3, details.accumulateGamePlayed);
            // No score can exceed int.MaxValue, so the dribble rank is 1. The count of 2 covers
            // both dribble games.
            Assert.Equal(new[] { int.MaxValue, 2, 1 }, new[] { details.dribbleGameScore, details.dribbleGamePlayed, details.dribbleGameRanking });
            Assert.Equal(new[] { 0, 0, 0 }, new[] { details.passGameScore, details.passGamePlayed, details.passGameRanking });
            // The only shoot score is null, so the game counts as played but the score and rank
            // stay 0.
            Assert.Equal(new[] { 0, 1, 0 }, new[] { details.shootGameScore, details.shootGamePlayed, details.shootGameRanking });
        }

        [Fact]
        public void ProfileOfAnUnknownPlayerThrows()
        {
            // No player has id -1.
            Assert.Throws<UserNotFoundException>(() => _users.FetchUserDetails(-1));
        }

        [Fact]
        public void UpdateStoresPointsAndCouponsAndFetchAllListsThePlayer()
        {
            int userId = TestData.NewPlayer();
            var player = _users.FetchAll().Single(i => i.userId == userId);
            player.points = 12;
            player.availableCoupons = 3;

            _users.Update(player);

            var details = _users.FetchUserDetails(userId);
            Assert.Equal(12, details.accumulatePoints);
            Assert.Equal(3, details.numOfCoupons);
        }

        [Fact]
        public void StartAndFinishAGameStoresItsScore()
        {
            int userId = TestData.NewPlayer();
            var game = new game { gameTypeId = (int)GameType.Pass, userId = userId, gameCreatedAt = DateTime.Now };

            _games.Insert(game);
            game.score = 77;
            game.gameFinishedAt = DateTime.Now;

            Assert.True(game.gameId > 0);
            Assert.True(_games.Update(game));
            Assert.Equal(77, _games.FetchByUserId(userId).Single().score);
        }

        [Fact]
        public void FinishingAnotherPlayersGameFails()
        {
            var game = Play(TestData.NewPlayer(), GameType.Pass, 10);
            // Giving the game another player's id makes Update return false. The stored score of
            // 10 stays.
            game.userId = TestData.NewPlayer();
            game.score = 99;

            Assert.False(_games.Update(game));
            Assert.Equal(10, _games.FetchByGameType(GameType.Pass).Single(i => i.gameId == game.gameId).score);
        }

        [Fact]
        public void LeaderboardListsTheBestScoresOfTheTypeFirst()
        {
            // A unique name lets the test find its own row among the players left from earlier
            // runs.
            string name = "shooter " + Guid.NewGuid().ToString("N").Substring(0, 8);
            int userId = TestData.NewPlayer(name);
            Play(userId, GameType.Shoot, 40);
            Play(userId, GameType.Shoot, 60);
            Play(userId, GameType.Dribble, 1000);

            var top = _games.GetTopNByGameType(GameType.Shoot, 2);
            // A limit of 100000 is used to fetch the whole list.
            var all = _games.GetTopNByGameType(GameType.Shoot, 100000);

            // At least this player has a shoot score, so the top list holds 1 or 2 entries.
            Assert.InRange(top.Count, 1, 2);
            Assert.Equal(all.Take(2).Select(i => i.name), top.Select(i => i.name));
            // The list must already be sorted by descending score.
            Assert.Equal(all.OrderByDescending(i => i.score).Select(i => i.score), all.Select(i => i.score));
            var mine = all.Single(i => i.name == name);
            Assert.Equal(60, mine.score);
            // Only the two shoot games count. The dribble game is left out.
            Assert.Equal(2, mine.gamePlayed);
            // The rank is 1 plus the number of entries with a higher score.
            Assert.Equal(1 + all.Count(i => i.score > 60), mine.rankId);
        }

        [Fact]
        public void GameHistoryByTypeAndByPlayer()
        {
            int userId = TestData.NewPlayer();
            var dribble = Play(userId, GameType.Dribble, 3);
            var shoot = Play(userId, GameType.Shoot, 4);

            // Ids are sorted because FetchByUserId's order is not asserted.
            Assert.Equal(new[] { dribble.gameId, shoot.gameId }, _games.FetchByUserId(userId).Select(i => i.gameId).OrderBy(i => i));
            var dribbles = _games.FetchByGameType(GameType.Dribble).ToList();
            Assert.Contains(dribbles, i => i.gameId == dribble.gameId);
            // FetchByGameType must return only games of the requested type.
            Assert.All(dribbles, i => Assert.Equal((int)GameType.Dribble, i.gameTypeId));
        }
    }
}
