/*
 * Tests the Global helpers that bind lists to SkinDataGridView grids, append log lines, set
 * control text and log out. Stand.Login runs in the constructor before every test, and the logout
 * test relies on the saved login files that login leaves. Item builds a minimal GoodsList2200
 * whose name is derived from its id.
 */
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using CCWin.SkinControl;
using ELTENIA.tb_server;
using Xunit;

namespace BELSAVEL.Tests
{
    public class GlobalTests
    {
        public GlobalTests()
        {
            Stand.Login();
        }

        private static GoodsList2200 Item(string id)
        {
            return new GoodsList2200 { itemId = id, itemName = "宝贝" + id };
        }

        [Fact]
        public void ClearSkinDataGridView_removes_the_rows_whose_guid_is_queued()
        {
            var grid = new SkinDataGridView();
            var items = new List<GoodsList2200> { Item("1"), Item("2"), Item("3") };
            var queue = new Queue<string>(new[] { "2", "9" });

            // The queue holds ids 2 and 9: item 2 is removed, the unknown 9 is simply consumed,
            // and afterwards the queue is empty and the same list is still bound.
            Global.ClearSkinDataGridView(grid, items, queue);

            Assert.Equal(new[] { "1", "3" }, items.ConvertAll(i => i.itemId));
            Assert.Empty(queue);
            Assert.Same(items, grid.DataSource);

            // 全部删除后表格不再绑定
            Global.ClearSkinDataGridView(grid, items, new Queue<string>(new[] { "1", "3" }));
            Assert.Empty(items);
            Assert.Null(grid.DataSource);
        }

        [Fact]
        public void UpdateSkinDataGridView_binds_the_list_with_its_captions()
        {
            using (var form = new Form())
            {
                var grid = new SkinDataGridView();
                form.Controls.Add(grid);
                // Hosting the grid on a shown form gives it a binding context, which a
                // DataGridView needs before it generates rows from DataSource.
                form.Show();
                var lives = new List<JsonLiveListData>
                {
                    new JsonLiveListData { id = 1, title = "直播一" },
                    new JsonLiveListData { id = 2, title = "直播二" }
                };

                Global.UpdateSkinDataGridView(grid, lives);

                Assert.Same(lives, grid.DataSource);
                Assert.Equal(2, grid.Rows.Count);
                Assert.Equal(7, grid.Columns.Count);
                // The header is a display caption, not the property name.
                Assert.Equal("直播序号", grid.Columns[0].HeaderText);
                Assert.Equal("直播二", grid.Rows[1].Cells[1].Value);

                // A null list unbinds the grid instead of throwing.
                Global.UpdateSkinDataGridView<JsonLiveListData>(grid, null);
                Assert.Null(grid.DataSource);
            }
        }

        [Fact]
        public void WriteLog_appends_a_timestamped_line()
        {
            var box = new TextBox { Multiline = true };
            Global.WriteLog(box, "第一行");
            Global.WriteLog(box, "第二行");

            // Each call appends a bracketed timestamp, a colon, a space, the message and CRLF
            // after the text already in the box.
            Assert.Matches(new Regex(@"^\[[^\]]+\]: 第一行\r\n\[[^\]]+\]: 第二行\r\n$"), box.Text);
        }

        [Fact]
        public void SetText_sets_a_live_control_and_refuses_a_disposed_one()
        {
            var label = new Label();
            Assert.True(Global.SetText(label, "已连接"));
            Assert.Equal("已连接", label.Text);

            label.Dispose();
            // After Dispose the call returns false instead of throwing, so callers can test the
            // result.
            Assert.False(Global.SetText(label, "已断开"));
        }

        [Fact]
        public void Logout_deletes_the_saved_login()
        {
            // Both files exist only because the constructor's login saved them; the test then
            // checks that logging out deletes both.
            Assert.True(File.Exists("App.bin"));
            Assert.True(File.Exists("Data\\App.ini"));

            Global.退出登录ToolStripMenuItem_Click();

            Assert.False(File.Exists("App.bin"));
            Assert.False(File.Exists("Data\\App.ini"));
        }
    }
}
