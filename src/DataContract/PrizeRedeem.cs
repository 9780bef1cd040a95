/*
 * Defines how a prize redemption is shaped for DataContractSerializer, and a list type that the
 * serializer treats as a single collection contract. This lets a whole set of redemptions travel
 * as one value.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
namespace BrazilFootballGameDomainModel.DataContract
{
    [CollectionDataContract]
    public class PrizeRedeems : List<PrizeRedeem>
    {
        public PrizeRedeems() { }
        /// <summary>
        /// Copies the items of the given list into the new collection through the List&lt;T&gt;
        /// base constructor.
        /// </summary>
        public PrizeRedeems(List<PrizeRedeem> prizeRedeems) : base(prizeRedeems) { }
    }

    [DataContract]
    public class PrizeRedeem
    {
        [DataMember]
        public int prizeRedeemId { get; set; }

        [DataMember]
        public string prizeName { get; set; }

        [DataMember]
        public string createdAt { get; set; }

        [DataMember]
        public string shipTo { get; set; }

        [DataMember]
        public string phone { get; set; }

        [DataMember]
        public string shippingAddress { get; set; }
    }
}
