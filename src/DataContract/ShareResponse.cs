/*
 * Plain response object holding one integer, the number of coupons.
 */
namespace BrazilFootballGameDomainModel.DataContract
{
    public class ShareResponse
    {
        public int numOfCoupons { get; set; }
    }
}
