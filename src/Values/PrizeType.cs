/*
 * Prize kinds, numbered from 1: virtual prizes and actual prizes.
 */
namespace BrazilFootballGameDomainModel.Values
{
    public enum PrizeType
    {
        VirtualPrize = 1,
        ActualPrize
    }
}
