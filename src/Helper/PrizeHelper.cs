/*
 * Prize id constants and coupon counts; LuckyDrawProcessor requires and deducts 抽奖消耗奖券数量, that is
 * 10 coupons, for each prize draw.
 */
namespace BrazilFootballGameDomainModel.Helper
{
    public class PrizeHelper
    {
        public const int DummyPrizeId = 0;
        public const int 梅西球衣=1;
        public const int 洗发水=2;
        public const int 笔记本=3;
        public const int 抽奖券= 6;
    

        //抽奖消耗抽奖券数量
        public const int 抽奖消耗奖券数量 = 10;

        //新用户注册获得奖券数量
        public const int 新用户注册获得奖券数量 = 30;
    }
}
