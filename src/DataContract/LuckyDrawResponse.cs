/*
 * Holds the outcome of one lucky draw as five plain properties: whether it was won, whether the
 * prize is virtual, the redeem and prize ids, and the prize name. Each property only reads or
 * writes its backing field, with no checks.
 */
using System.Runtime.Serialization;

namespace BrazilFootballGameDomainModel.DataContract
{
    /// <summary>
    /// Unlike the other contracts here it has no DataContract attribute, so DataContractSerializer
    /// falls back to serializing its public read-write members.
    /// </summary>
    public class LuckyDrawResponse
    {
        bool _isWon;
        public bool isWon
        {
            get
            {
                return _isWon;
            }

            set
            {
                _isWon = value;
            }
        }

        bool _isVirtualPrize;
        public bool isVirtualPrize
        {
            get
            {
                return _isVirtualPrize;
            }

            set
            {
                _isVirtualPrize = value;
            }
        }

        int _prizeRedeemId;
        public int prizeRedeemId
        {
            get
            {
                return _prizeRedeemId;
            }

            set
            {
                _prizeRedeemId = value;
            }
        }

        int _prizeId;
        public int prizeId
        {
            get
            {
                return _prizeId;
            }

            set
            {
                _prizeId = value;
            }
        }

        string _prizeName;
        public string prizeName
        {
            get
            {
                return _prizeName;
            }

            set
            {
                _prizeName = value;
            }
        }
    }
}
