/*
 * Thrown by UserRepository.FetchUserDetails when no row comes back; e.g. id 5 gives "5 was not
 * found in users".
 */
using System;

namespace BrazilFootballGameDomainModel.Values
{
    public class UserNotFoundException : Exception
    {
        public UserNotFoundException(int userId) : base(BuildMessage(userId))
        {

        }
        static string BuildMessage(int userId)
        {
            return string.Format("{0} was not found in users", userId);
        }
    }
}
