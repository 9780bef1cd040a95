/*
 * Data contract for a user's profile: name, id, prize and coupon counts, an image URL, and a
 * score, ranking and play count for the accumulated points and for each of the three games.
 * DataContractSerializer writes only the members marked DataMember.
 */
using System.Runtime.Serialization;
using BrazilFootballGameDomainModel.Models;

namespace BrazilFootballGameDomainModel.DataContract
{
    [DataContract]
    public class User
    {
        [DataMember]
        public string userName { get; set; }
        [DataMember]
        public int userId { get; set; }
        [DataMember]
        public int numOfPrizes { get; set; }
        /// <summary>
        /// These two counts have no DataMember, so they are set on the object but left out of its
        /// serialized form.
        /// </summary>
        public int numOfVirtualPrizes { get; set; }
        public int numOfActualPrizes { get; set; }
        [DataMember]
        public int numOfCoupons { get; set; }
        [DataMember]
        public string headImageUrl { get; set; }
        [DataMember]
        public int accumulatePoints { get; set; }
        [DataMember]
        public int accumulatePointsRanking { get; set; }
        [DataMember]
        public int accumulateGamePlayed { get; set; }
        [DataMember]
        public int dribbleGameScore { get; set; }
        [DataMember]
        public int dribbleGameRanking { get; set; }
        [DataMember]
        public int dribbleGamePlayed { get; set; }
        [DataMember]
        public int passGameScore { get; set; }
        [DataMember]
        public int passGameRanking { get; set; }
        [DataMember]
        public int passGamePlayed { get; set; }
        [DataMember]
        public int shootGameScore { get; set; }
        [DataMember]
        public int shootGameRanking { get; set; }
        [DataMember]
        public int shootGamePlayed { get; set; }
    }
}
