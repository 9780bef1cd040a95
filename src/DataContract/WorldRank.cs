/*
 * Bundles four Ranks lists into one serializable result: accumulated points plus one list each for
 * the dribble, pass and shoot games. Each property is a plain pass-through to its field, so a list
 * that is never assigned stays null.
 */
using System.Runtime.Serialization;

namespace BrazilFootballGameDomainModel.DataContract
{
    [DataContract]
    public class WorldRank
    {
        Ranks _accumulatePointsRankList;
        /// <summary>
        /// DataMember sits on the property, so the serialized name is the property's name, not the
        /// backing field's; the same holds for the three lists below.
        /// </summary>
        [DataMember]
        public Ranks accumulatePointsRankList
        {
            get
            {
                return _accumulatePointsRankList;
            }

            set
            {
                _accumulatePointsRankList = value;
            }
        }

        Ranks _dribbleGameRankList;
        [DataMember]
        public Ranks dribbleGameRankList
        {
            get
            {
                return _dribbleGameRankList;
            }

            set
            {
                _dribbleGameRankList = value;
            }
        }

        Ranks _passGameRankList;
        [DataMember]
        public Ranks passGameRankList
        {
            get
            {
                return _passGameRankList;
            }

            set
            {
                _passGameRankList = value;
            }
        }

        Ranks _shootGameRankList;
        [DataMember]
        public Ranks shootGameRankList
        {
            get
            {
                return _shootGameRankList;
            }

            set
            {
                _shootGameRankList = value;
            }
        }
    }
}
