/*
 * Stores and loads users in two ways: FetchAll and Update use the Entity Framework context, while
 * FetchUserDetails and Insert call stored procedures through SqlClient with the brazilFootballGame
 * connection string. LuckyDrawProcessor reads a user through FetchAll and writes back its coupons
 * and points through Update, so each of those steps opens its own context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BrazilFootballGameDomainModel.Models;
using BrazilFootballGameDomainModel.Values;
using System.Data.SqlClient;
using System.Configuration;
using BrazilFootballGameDomainModel.DataContract;
using BrazilFootballGameDomainModel.Helper;
using System.Data;
using BrazilFootballGameDomainModel.Values.Rules;

namespace BrazilFootballGameDomainModel.Services
{
    public class UserRepository
    {
        /// <summary>
        /// A new context is created and left open, because the returned set is queried only when
        /// the caller enumerates it; a LINQ call on the IEnumerable result, such as Single, then
        /// filters in memory over all users.
        /// </summary>
        public IEnumerable<user> FetchAll()
        {
            var db = new brazilFootballGameEntities();
            return db.users;
        }

        public User FetchUserDetails(int userId)
        {
            using (SqlConnection connection = new SqlConnection(ConfigurationManager.ConnectionStrings["brazilFootballGame"].ConnectionString))
            {
                using (SqlCommand command = connection.CreateCommand())
                {
                    command.CommandText = "users#details";
                    command.CommandType = CommandType.StoredProcedure;

                    DatabaseHelper.AddWithValue(command, "userId", userId, DbType.String);

                    connection.Open();

                    // SingleRow asks for one row only; if the procedure yields none,
                    // UserNotFoundException is thrown with the id.
                    using (SqlDataReader reader = command.ExecuteReader(CommandBehavior.SingleRow))
                    {
                        if (reader.Read())
                        {
                            // Columns read with GetInt32 must be int and not null, or the read
                            // throws; the three ranking columns go through Convert.ToInt32
                            // instead, so any numeric type that fits in an int is accepted, though
                            // a database null still throws.
                            return new User
                            {
                                userId = userId,
                                userName = reader.GetString(reader.GetOrdinal("userName")),
                                headImageUrl = DatabaseHelper.getNullableString(reader, "headImageUrl"),
                                numOfPrizes = reader.GetInt32(reader.GetOrdinal("numOfPrizes")),
                                numOfCoupons = reader.GetInt32(reader.GetOrdinal("numOfCoupons")),
                                accumulateGamePlayed = reader.GetInt32(reader.GetOrdinal("accumulateGamePlayed")),
                                accumulatePointsRanking = reader.GetInt32(reader.GetOrdinal("accumulatePointsRanking")),
                                accumulatePoints = reader.GetInt32(reader.GetOrdinal("accumulatePoints")),

                                dribbleGamePlayed = reader.GetInt32(reader.GetOrdinal("dribbleGamePlayed")),
                                dribbleGameRanking = Convert.ToInt32(reader.GetValue(reader.GetOrdinal("dribbleGameRanking"))),
                                dribbleGameScore = reader.GetInt32(reader.GetOrdinal("dribbleGameScore")),

                                passGamePlayed = reader.GetInt32(reader.GetOrdinal("passGamePlayed")),
                                passGameRanking = Convert.ToInt32(reader.GetValue(reader.GetOrdinal("passGameRanking"))),
                                passGameScore = reader.GetInt32(reader.GetOrdinal("passGameScore")),

                                shootGamePlayed = reader.GetInt32(reader.GetOrdinal("shootGamePlayed")),
                                shootGameRanking = Convert.ToInt32(reader.GetValue(reader.GetOrdinal("shootGameRanking"))),
                                shootGameScore = reader.GetInt32(reader.GetOrdinal("shootGameScore"))
                            };
                        }

                        throw new UserNotFoundException(userId);
                    }
                }
            }
        }

        public void Update(user user)
        {
            using (var entities = new brazilFootballGameEntities())
            {
                // Reloads the user in a fresh context and copies only points and availableCoupons
                // onto it, so other changed fields on the argument are not saved; Single throws if
                // the id is not found.
                var theUser = entities.users.Single(i => i.userId == user.userId);

                theUser.points = user.points;
                theUser.availableCoupons = user.availableCoupons;

                entities.ApplyCurrentValues("users", theUser);
                entities.SaveChanges();
            }
        }

        public int? Insert(user user)
        {
            using (SqlConnection connection = new SqlConnection(ConfigurationManager.ConnectionStrings["brazilFootballGame"].ConnectionString))
            {
                using (SqlCommand command = connection.CreateCommand())
                {
                    command.CommandText = "users#insert";
                    command.CommandType = CommandType.StoredProcedure;

                    // userName is passed as given, while each optional string below is sent as
                    // database null when it is null or empty.
                    DatabaseHelper.AddWithValue(command, "userName", user.userName, DbType.String);

                    if (!string.IsNullOrEmpty(user.wechatOpenId))
                    {
                        DatabaseHelper.AddWithValue(command, "wechatOpenId", user.wechatOpenId, DbType.String);
                    }
                    else
                    {
                        DatabaseHelper.AddNullValue(command, "wechatOpenId", DbType.String);
                    }

                    if (!string.IsNullOrEmpty(user.weiboUid))
                    {
                        DatabaseHelper.AddWithValue(command, "weiboUid", user.weiboUid, DbType.String);
                    }
                    else
                    {
                        DatabaseHelper.AddNullValue(command, "weiboUid", DbType.String);
                    }
                    if (!string.IsNullOrEmpty(user.headImageUrl))
                    {
                        DatabaseHelper.AddWithValue(command, "headImageUrl", user.headImageUrl, DbType.String);
                    }
                    else
                    {
                        DatabaseHelper.AddNullValue(command, "headImageUrl", DbType.String);
                    }

                    // The new user's coupon balance goes to the numOfCoupons parameter.
                    DatabaseHelper.AddWithValue(command, "numOfCoupons", user.availableCoupons, DbType.Int32);

                    connection.Open();

                    // ExecuteScalar returns the first column of the first row; no row, or a null
                    // there, gives null, otherwise its text is parsed, so it must print as an
                    // integer.
                    var result = command.ExecuteScalar();
                    if (result is DBNull || result == null)
                    {
                        return null;
                    }

                    return Convert.ToInt32(result.ToString());
                }
            }
        }
    }
}
