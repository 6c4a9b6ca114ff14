/*
 * Tests PushCoupons. ValidateCoupon pulls activity and seller ids from a coupon link in either
 * query spelling. CheckAndGetCoupon fills a GoodsList2200's coupon fields, or an error text, and
 * reports good coupons. PushCoupon publishes a coupon card into a live and returns null on success
 * or else a message. Link is a template whose {0} takes an activity id, and Item builds an item
 * from it.
 */
using System.Linq;
using ELTENIA;
using ELTENIA.tb_server;
using Xunit;

namespace BELSAVEL.Tests
{
    public class PushCouponsTests
    {
        private const string Link = "https://taoquan.taobao.com/coupon/unify_apply_result.htm?activity_id={0}&seller_id=3300111";

        public PushCouponsTests()
        {
            Stand.Login();
        }

        [Theory]
        [InlineData("https://taoquan.taobao.com/coupon/unify_apply_result.htm?activity_id=a1b2c3d4e5&seller_id=3300111", "a1b2c3d4e5", "3300111")]
        [InlineData("https://market.m.taobao.com/apps/aliyx/coupon/detail.html?activityId=F6e5d4&sellerId=42&x=1", "F6e5d4", "42")]
        public void ValidateCoupon_reads_both_spellings(string link, string activity, string seller)
        {
            // Both activity_id/seller_id and activityId/sellerId parse, and extra parameters such
            // as x=1 are ignored.
            Assert.True(PushCoupons.ValidateCoupon(link, out string activity_id, out string seller_id));
            Assert.Equal(activity, activity_id);
            Assert.Equal(seller, seller_id);
        }

        [Fact]
        public void ValidateCoupon_refuses_a_link_without_seller_and_a_null_link()
        {
            // Without a seller id the call fails but still hands out the activity id it found.
            Assert.False(PushCoupons.ValidateCoupon("https://taoquan.taobao.com/?activity_id=a1b2c3d4e5", out string activity_id, out _));
            Assert.Equal("a1b2c3d4e5", activity_id);
            // A null link returns false instead of throwing.
            Assert.False(PushCoupons.ValidateCoupon(null, out _, out _));
        }

        private static GoodsList2200 Item(string activity)
        {
            // The item id is "6000" plus the activity id, so each case gets its own item and its
            // reports can be found by itemId.
            return new GoodsList2200 { itemId = "6000" + activity, itemName = "测试宝贝", CouponInfoLink = string.Format(Link, activity) };
        }

        [Fact]
        public void CheckAndGetCoupon_reads_a_shop_coupon_and_reports_it()
        {
            var item = Item("a1b2c3d4e5");

            Assert.True(PushCoupons.CheckAndGetCoupon(item, Stand.LiveId));

            Assert.Equal("店铺券", item.CouponType);
            Assert.EndsWith("使用条件: 满 199 减 10", item.CouponInfo);
            Assert.Equal("10", item.BAC.coupons_price);
            // Reports are matched by num_iid, and one of them must be a SendSaveAllItems carrying
            // the coupon's activity id.
            var reports = Stand.ReportsWhere(r => (string)r["num_iid"] == item.itemId, 2);
            Assert.Contains(reports, r => (string)r["func_Name"] == "SendSaveAllItems" && (string)r["coupons_id"] == "a1b2c3d4e5");
        }

        [Theory]
        [InlineData("a9b8c7d6e5", "错误: 无效券2")]
        [InlineData("f6e5d4c3b2", "错误: 券到期")]
        [InlineData("0000000000", "错误: 无效券1")]
        public void CheckAndGetCoupon_rejects_bad_coupons(string activity, string info)
        {
            var item = Item(activity);

            Assert.False(PushCoupons.CheckAndGetCoupon(item, Stand.LiveId));
            Assert.Equal(info, item.CouponInfo);
        }

        [Fact]
        public void CheckAndGetCoupon_reads_the_coupon_page_when_the_read_service_refuses()
        {
            var item = Item("a1b2c3d4e5");

            // With a made-up token the read service refuses, and the coupon is read from its page
            // instead. That path yields a differently worded type, a CouponPrice, date-only bounds
            // and a condition given in 元.
            Stand.WithCookie("_m_h5_tk", "0badtoken_1893456000000", () => Assert.True(PushCoupons.CheckAndGetCoupon(item, Stand.LiveId)));

            Assert.Equal("店铺优惠券", item.CouponType);
            Assert.Equal("10", item.CouponPrice);
            Assert.Equal("店铺优惠券\r\n开始: 2026/01/01\r\n结束: 2099/12/31\r\n使用条件: 199元", item.CouponInfo);
        }

        [Fact]
        public void CheckAndGetCoupon_marks_a_link_without_ids()
        {
            // The link has a seller id but no activity id, so it is marked as an incorrect link.
            var item = new GoodsList2200 { itemId = "600000000777", CouponInfoLink = "https://taoquan.taobao.com/?seller_id=3300111" };

            Assert.False(PushCoupons.CheckAndGetCoupon(item, Stand.LiveId));
            Assert.Equal("错误: 券链接不正确", item.CouponInfo);
        }

        [Fact]
        public void PushCoupon_publishes_the_coupon_card_into_the_live()
        {
            // Feeds are counted before the push so that only the new one is checked: it must
            // target Stand.LiveId with feedType 702.
            int before = Stand.Feeds().Count;

            Assert.Null(PushCoupons.PushCoupon(Stand.LiveId, "a1b2c3d4e5", "3300111"));

            var feed = Stand.Feeds().Skip(before).Single();
            Assert.Equal(Stand.LiveId, (ulong)feed["liveId"]);
            Assert.Equal("702", (string)feed["feedType"]);
        }

        [Fact]
        public void PushCoupon_tells_an_expired_session()
        {
            // With cookie2 removed, PushCoupon returns the re-login message instead of null.
            Stand.WithCookie("cookie2", null, () =>
                Assert.Equal("帐号已离线, 请关闭软件重新登录", PushCoupons.PushCoupon(Stand.LiveId, "a1b2c3d4e5", "3300111")));
        }
    }
}
