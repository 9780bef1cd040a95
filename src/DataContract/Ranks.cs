/*
 * Serializes as a bare list of Rank; the list constructor copies the given items into a new list.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace BrazilFootballGameDomainModel.DataContract
{
    [CollectionDataContract]
    public class Ranks:List<Rank>
    {
        public Ranks(List<Rank> ranks) : base(ranks)
        {

        }

        public Ranks()
        {
            
        }
      
    }
}
