/*
 * Tests reading a live's list and its items through LiveRooms and LiveRoomItems, under the session
 * that Stand.Login sets up before each test. The list tests check the result against the account's
 * page size and check the failure path, which returns null. The item tests check progress events,
 * rights, thumbnails, coupons merged from Data\config.ini and the reports sent. A rejected token
 * must make the read end in TBHR_Items.Often with an empty list.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ELTENIA;
using ELTENIA.tb_server;
using Xunit;

namespace BELSAVEL.Tests
{
    public class LiveRoomTests
    {
        public LiveRoomTests()
        {
            Stand.Login();
        }

        [Fact]
        public void GetJsonLiveList_lists_the_account_lives_up_to_the_page_size()
        {
            JsonLiveList list = LiveRooms.GetJsonLiveList(out string source_json);

            Assert.Equal("true", list.success);
            Assert.Equal(new ulong[] { 271000001, 271000002 }, list.model.data.Select(l => l.id));
            // The list holds exactly one page, whose size comes from the current user.
            Assert.Equal(CookieManager.Instance.CurrUser.LiveListPageSize, list.model.data.Count);
            Assert.Contains("冬季新品专场", source_json);
        }

        [Fact]
        public void GetJsonLiveList_gives_null_when_the_session_is_refused_or_the_list_does_not_parse()
        {
            // 失败时弹出的消息框由定时器关掉
            using (var timer = new Timer { Interval = 300 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    {
                        f.Close();
                    }
                };
                timer.Start();
                // With cookie2 removed for the duration of the call, the session is refused and
                // the list comes back null.
                Stand.WithCookie("cookie2", null, () => Assert.Null(LiveRooms.GetJsonLiveList(out _)));

                // 第四场直播没有结束时间(null), 列表解析失败
                var user = CookieManager.Instance.CurrUser;
                int size = user.LiveListPageSize;
                // Raising the page size to 4 pulls in that fourth live; the finally restores the
                // size so later tests see the original page.
                user.LiveListPageSize = 4;
                try
                {
                    Assert.Null(LiveRooms.GetJsonLiveList(out _));
                }
                finally
                {
                    user.LiveListPageSize = size;
                }
            }
        }

        private static JsonLiveListData Live()
        {
            // Looks up the test live by Stand.LiveId in a freshly read list, so item reads get the
            // live as the service returns it.
            return LiveRooms.GetJsonLiveList(out _).model.data.Single(l => l.id == Stand.LiveId);
        }

        [Fact]
        public void ReadLiveItemsData_reads_items_rights_thumbnails_and_stored_coupons()
        {
            // Sections are keyed by item id. The first item's section gives the type, amount,
            // info, link and notice. The third item's only coupon has expired, so it must come
            // back as an expiry error. Inside 券信息, "-_" separates the fields, which the read turns
            // into CRLF-separated lines.
            File.WriteAllText("Data\\config.ini",
                "[600000000001]\r\n券类型=店铺券\r\n券额=10\r\n券信息=店铺券-_开始: 2026/01/01 00:00:00-_结束: 2099/12/31 23:59:59-_使用条件: 满 199 减 10\r\n" +
                "地址=https://taoquan.taobao.com/coupon/unify_apply_result.htm?activity_id=a1b2c3d4e5&seller_id=3300111\r\n公告=今晚八点开抢\r\n" +
                "[600000000003]\r\n券信息=店铺券-_开始: 2025/01/01 00:00:00-_结束: 2025/06/30 23:59:59\r\n公告=手套返场\r\n");
            var raised = new List<int>();
            System.Action<int> count = i => raised.Add(i);
            // The handler is static, so it is removed in finally; a failing read then leaves no
            // handler behind to collect events from later tests.
            LiveRoomItems.EventDownLoadItems += count;
            List<GoodsList2200> items = null;
            TBHR_Items result;
            try
            {
                result = LiveRoomItems.ReadLiveItemsData(Live(), ref items);
            }
            finally
            {
                LiveRoomItems.EventDownLoadItems -= count;
            }

            Assert.Equal(TBHR_Items.Normal, result);
            // One event per item, carrying zero-based indexes.
            Assert.Equal(new[] { 0, 1, 2 }, raised);
            Assert.Equal(new[] { "600000000001", "600000000002", "600000000003" }, items.Select(i => i.itemId));
            Assert.Equal(new[] { "粉丝专享价", "", "会员满减" }, items.Select(i => i.right));
            Assert.All(items, i => Assert.Equal(80, i.Pic.Width));
            var first = items[0];
            Assert.Equal("店铺券\r\n开始: 2026/01/01 00:00:00\r\n结束: 2099/12/31 23:59:59\r\n使用条件: 满 199 减 10", first.CouponInfo);
            // The coupon id and seller id come from the activity_id and seller_id query values of
            // 地址.
            Assert.Equal("a1b2c3d4e5", first.CouponID);
            Assert.Equal("3300111", first.CouponSellerID);
            Assert.Equal("今晚八点开抢", first.notice);
            Assert.Equal("错误: 券到期", items[2].CouponInfo);

            var ids = new[] { "600000000001", "600000000002", "600000000003" };
            var reports = Stand.ReportsWhere(r => ids.Contains((string)r["num_iid"]), 4);
            // Among the reports sent for these items, the first item's report carries its usage
            // condition, and the expired third item is still reported through SendSaveAllItems.
            Assert.Contains(reports, r => (string)r["num_iid"] == "600000000001" && (string)r["coupons_tj"] == "满 199 减 10");
            Assert.Contains(reports, r => (string)r["num_iid"] == "600000000003" && (string)r["func_Name"] == "SendSaveAllItems");
            Assert.All(reports, r => Assert.Equal(Stand.Uid, (string)r["zb_id"]));
        }

        [Fact]
        public void ReadLiveItemsData_ends_in_Often_on_a_bad_token()
        {
            var live = Live();
            List<GoodsList2200> items = null;

            // A made-up _m_h5_tk value, set only for this call, makes the service refuse the
            // request; the read ends in Often and leaves items as an empty list, not null.
            Stand.WithCookie("_m_h5_tk", "0badtoken_1893456000000", () =>
                Assert.Equal(TBHR_Items.Often, LiveRoomItems.ReadLiveItemsData(live, ref items)));
            Assert.Empty(items);
        }
    }
}
