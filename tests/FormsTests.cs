/*
 * Builds real forms after Stand.Login, which the constructor runs before every test. One test
 * checks that ShowMsg renders the announcement in a single LinkLabel, with each link target
 * attached to its own phrase. It also checks that closing the form sets the isClose flag of the
 * MainForm.BClose object handed in. The other test shows MainForm and checks that its grid, the
 * title and Global.LiveList reflect the logged-in account's two lives.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CCWin.SkinControl;
using Xunit;

namespace BELSAVEL.Tests
{
    public class FormsTests
    {
        public FormsTests()
        {
            Stand.Login();
        }

        [Fact]
        public void ShowMsg_shows_the_announcement_with_its_links()
        {
            var bc = new MainForm.BClose();
            using (var sm = new ShowMsg(bc))
            {
                var label = sm.Controls.OfType<LinkLabel>().Single();
                string text = "新版已上线: 直播宝贝读取更快, 详见使用说明或联系客服 \r\n\r\n";
                Assert.Equal(text, label.Text);
                // Keys each link by the text it covers, so the check ties every target to the
                // right phrase and not only to the right set of targets.
                var links = label.Links.Cast<LinkLabel.Link>().ToDictionary(l => label.Text.Substring(l.Start, l.Length), l => l.LinkData);
                Assert.Equal(new Dictionary<string, object>
                {
                    ["使用说明"] = "http://notices.example/help",
                    ["联系客服"] = "http://notices.example/contact"
                }, links);

                sm.Show();
                sm.Close();
                Assert.True(bc.isClose);
            }
        }

        [Fact]
        public void MainForm_lists_the_account_lives_and_shows_the_account()
        {
            using (var mf = new MainForm())
            {
                mf.Show();
                Application.DoEvents();

                var grid = mf.Controls.OfType<SkinDataGridView>().Single();
                Assert.Equal(2, grid.Rows.Count);
                Assert.Equal("冬季新品专场", grid.Rows[0].Cells[1].Value);
                Assert.Contains("林小暖的直播间", Global.ShowTitle.Text);
                Assert.Equal(2, Global.LiveList.Count);
                mf.Close();
            }
        }
    }
}
