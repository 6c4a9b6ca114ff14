/*
 * Tests PushFllow.Run, which publishes a follow card for a named shop into a live, sets a
 * 32-pixel-wide image in the given PictureBox and reports the outcome through msg. Feeds are
 * counted before pushing so that only new ones are checked. Order matters in the first test: the
 * later pushes hit the platform's throttle, where only the same shop in the same live is replayed
 * from the last draft.
 */
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace BELSAVEL.Tests
{
    public class PushFllowTests
    {
        public PushFllowTests()
        {
            Stand.Login();
        }

        [Fact]
        public void Run_pushes_the_follow_card_replays_it_when_throttled_and_refuses_another_shop_or_live()
        {
            var picture = new PictureBox();
            int before = Stand.Feeds().Count;

            // 平台只收 extendParam 是 JSON 的关注卡
            Assert.True(new PushFllow().Run(Stand.LiveId, picture, "林家小铺", out string msg));
            Assert.Equal("推送成功", msg);
            Assert.Equal(32, picture.Image.Width);

            // 紧接着再推: 平台要求控制频率, 重发上次的草稿
            Assert.True(new PushFllow().Run(Stand.LiveId, picture, "林家小铺", out msg));
            var feeds = Stand.Feeds().Skip(before).ToList();
            Assert.Equal(2, feeds.Count);
            Assert.All(feeds, f => Assert.Equal("706", (string)f["feedType"]));
            Assert.Equal("林家小铺", (string)feeds[0]["title"]);
            Assert.Equal((string)feeds[0]["interactiveName"], (string)feeds[1]["interactiveName"]);

            // 仍在限频中推另一家店: 不发布, msg 为平台的回答
            Assert.False(new PushFllow().Run(Stand.LiveId, picture, "暖暖家居", out msg));
            Assert.Equal("操作太频繁, 请控制频率", msg);
            Assert.Equal(2, Stand.Feeds().Skip(before).Count());

            // 仍在限频中把同一家店推到另一场直播: 这场没有草稿, 不能重发到上一场
            Assert.False(new PushFllow().Run(271000002, picture, "林家小铺", out msg));
            Assert.Equal(2, Stand.Feeds().Skip(before).Count());
        }

        [Fact]
        public void Run_refuses_an_empty_name_and_an_unknown_shop()
        {
            Assert.False(new PushFllow().Run(Stand.LiveId, new PictureBox(), "", out string msg));
            Assert.Equal("关注人为空,无法推送", msg);
            Assert.False(new PushFllow().Run(Stand.LiveId, new PictureBox(), "没有这家店", out msg));
            // An unknown shop gives its own message, distinct from the one for an empty name.
            Assert.Equal("没有找到这个用户名2", msg);
        }
    }
}
