/*
 * Reads and writes game records in the brazilFootballGame database. Starting and finishing a game
 * go through stored procedures over ADO.NET. Insert must run first because it stores the generated
 * id on the game, and Update then sends that id back with the score and finish time. Fetches by
 * type or by user go through the Entity Framework context. The top-N ranking comes from a stored
 * procedure whose rows are read one by one into Rank objects.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using BrazilFootballGameDomainModel.DataContract;
using BrazilFootballGameDomainModel.Helper;
using BrazilFootballGameDomainModel.Models;
using BrazilFootballGameDomainModel.Values;
using System.Configuration;

namespace BrazilFootballGameDomainModel.Services
{
    public class GameRepository
    {
        #region commands
        /// <summary>
        /// 游戏开始
        /// </summary>
        /// <param name="game">将要进行的游戏</param>
        public void Insert(game game)
        {
            // Each call opens its own connection from the named connection string, and the using
            // blocks close it even when the procedure throws.
            using (var conn = new SqlConnection(ConfigurationManager.ConnectionStrings["brazilFootballGame"].ConnectionString))
            {
                using (SqlCommand command = conn.CreateCommand())
                {
                    command.CommandText = "games#insert";
                    command.CommandType = CommandType.StoredProcedure;

                    DatabaseHelper.AddWithValue(command, "gameTypeId", game.gameTypeId, DbType.Int32);
                    DatabaseHelper.AddWithValue(command, "gameCreatedAt", game.gameCreatedAt, DbType.DateTime);
                    DatabaseHelper.AddWithValue(command, "userId", game.userId, DbType.Int32);

                    conn.Open();
                    // The first column of the first returned row is taken as the new game id. If
                    // the procedure returns no row or NULL, gameId keeps its previous value.
                    object value = command.ExecuteScalar();

                    if (value != null && !(value is DBNull))
                    {
                        game.gameId = Convert.ToInt32(value);
                    }
                }
            }
        }

        /// <summary>
        /// 游戏结束
        /// </summary>
        /// <param name="game">完成的游戏</param>
        /// <returns>成功与否</returns>
        public bool Update(game game)
        {
            using (var conn = new SqlConnection(ConfigurationManager.ConnectionStrings["brazilFootballGame"].ConnectionString))
            {
                using (SqlCommand command = conn.CreateCommand())
                {
                    command.CommandText = "games#update";
                    command.CommandType = CommandType.StoredProcedure;

                    DatabaseHelper.AddWithValue(command, "gameId", game.gameId, DbType.Int32);
                    DatabaseHelper.AddWithValue(command, "score", game.score, DbType.Int32);
                    DatabaseHelper.AddWithValue(command, "gameFinishedAt", game.gameFinishedAt, DbType.DateTime);
                    DatabaseHelper.AddWithValue(command, "userId", game.userId, DbType.Int32);

                    conn.Open();

                    object value = command.ExecuteScalar();

                    if (value != null && !(value is DBNull))
                    {
                        // Convert.ToBoolean turns a numeric result of 0 into false and any other
                        // number into true. No row or a NULL result also gives false.
                        return Convert.ToBoolean(value);
                    }

                    return false;
                }
            }
        }
        #endregion

        #region queries

        /// <summary>
        ///  根据游戏级别获取游戏记录
        /// </summary>
        /// <param name="gameType">游戏级别</param>
        /// <returns>游戏记录</returns>
        public IEnumerable<game> FetchByGameType(GameType gameType)
        {
            var ctx = new brazilFootballGameEntities();
            // The filter is translated to SQL and runs only when the caller enumerates the result,
            // since AsEnumerable does not execute it. The context is not disposed, so that later
            // enumeration can still reach the database.
            return ctx.games.Where(i => i.gameTypeId == (int)gameType).AsEnumerable();
        }

        public IEnumerable<game> FetchByUserId(int userId)
        {
            var ctx = new brazilFootballGameEntities();
            // The query itself is returned, so each enumeration runs it against the database
            // again.
            return ctx.games.Where(i => i.userId == userId);
        }

        /// <summary>
        /// 根据游戏级别获取获取过去一天排行榜前N位
        /// </summary>
        /// <returns>游戏玩家</returns>
        public List<Rank> GetTopNByGameType(GameType gameType, int topN)
        {
            var ranks = new List<Rank>();
            using (var conn = new SqlConnection(ConfigurationManager.ConnectionStrings["brazilFootballGame"].ConnectionString))
            {
                using (SqlCommand command = conn.CreateCommand())
                {
                    command.CommandText = "games#fetchTopN";
                    command.CommandType = CommandType.StoredProcedure;

                    DatabaseHelper.AddWithValue(command, "gameTypeId", (int)gameType, DbType.Int32);
                    DatabaseHelper.AddWithValue(command, "topN", topN, DbType.Int32);

                    conn.Open();

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // ranking is read through GetValue and Convert.ToInt32, so any numeric
                            // column type works. The other columns must be exactly int or string,
                            // or GetInt32 and GetString throw.
                            ranks.Add(new Rank { gamePlayed = reader.GetInt32(reader.GetOrdinal("gamePlayed")), name = reader.GetString(reader.GetOrdinal("userName")), rankId = Convert.ToInt32(reader.GetValue(reader.GetOrdinal("ranking"))), score = reader.GetInt32(reader.GetOrdinal("score")) });
                        }
                        // Rows keep the order the procedure returns them in, and with no rows an
                        // empty list is returned.
                        return ranks;
                    }
                }
            }
        }
        #endregion
    }
}
