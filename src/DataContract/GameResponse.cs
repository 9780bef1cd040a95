/*
 * Serializable contract of three integers: a game id, that game's ranking and a total ranking.
 */
using System.Runtime.Serialization;

namespace BrazilFootballGameDomainModel.DataContract
{
    [DataContract]
    public class GameResponse
    {
        [DataMember]
        public int gameId;
        [DataMember]
        public int gameRanking;
        [DataMember]
        public int totalRanking;
    }
}
