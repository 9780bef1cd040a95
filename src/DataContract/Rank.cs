/*
 * Serializable data contract holding four public values: an integer id, a name, a score and a
 * games-played count.
 */
namespace BrazilFootballGameDomainModel.DataContract
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Only members marked DataMember are serialized, so an unmarked new property stays out of the
    /// contract.
    /// </summary>
    [DataContract]
    public class Rank
    {
        [DataMember]
        public int rankId{get;set;}

        [DataMember]
        public string name{get;set;}

        [DataMember]
        public int score{get;set;}

        [DataMember]
        public int gamePlayed{get;set;}
    }
}
