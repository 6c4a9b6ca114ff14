/*
 * Main window. On load it shows the current account, opens the notice window beside itself, and
 * fetches the live list into the grid. Selecting a grid row copies that live's id, column id,
 * title and status into Global, where the push forms read them; PushCouponForm uses CurrLiveID.
 * Each of the three push buttons opens at most one form, tracked through GVar fields and flags
 * that ShowOnce clears when the form closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ELTENIA;

namespace BELSAVEL
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// 公告窗体是否已关闭
        /// </summary>
        public class BClose
        {
            /// <summary>
            /// Shared with the ShowMsg window, which receives this same object in its constructor.
            /// </summary>
            public bool isClose = false;
        }

        private BClose bClose = new BClose();

        public MainForm()
        {
            InitializeComponent();
            // Must run after InitializeComponent, because linkLabelTitle is only created there.
            Global.mf = this;
            Global.ShowTitle = linkLabelTitle;
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            // CurrUser is null when Data\App.ini was missing or failed to load, which leaves the
            // account name empty.
            Global.UpdateLabel("当前帐号: " + CookieManager.Instance.CurrUser?.LiveUserName);
            //公告显示在主窗体旁边
            ShowMsg sm = new ShowMsg(bClose);
            sm.StartPosition = FormStartPosition.Manual;
            // Right and Top put the notice window's top-left corner at this form's top-right
            // corner.
            sm.Location = new Point(Right, Top);
            sm.Show(this);
            LoadLives();
        }

        /// <summary>
        /// 读取帐号的直播列表
        /// </summary>
        private void LoadLives()
        {
            JsonLiveList jll = LiveRooms.GetJsonLiveList(out string source_json);
            // When fetching fails, jll is null and LiveList becomes null.
            Global.LiveList = jll?.model.data;
            Global.UpdateSkinDataGridView(skinDataGridView1, Global.LiveList);
            // The picture box shows the live count, or 0 when the list is null; Invalidate forces
            // a repaint with the new title.
            myPictrueBox1.title = (Global.LiveList?.Count ?? 0).ToString();
            myPictrueBox1.Invalidate();
            Global.WriteLog(textBoxLog, jll == null ? "直播列表获取失败, 详见日志" : "直播列表: " + Global.LiveList.Count + " 个直播");
        }

        private void buttonRefresh_Click(object sender, EventArgs e)
        {
            LoadLives();
        }

        private void skinDataGridView1_SelectionChanged(object sender, EventArgs e)
        {
            // The pattern match skips the event when there is no current row or the row is not a
            // JsonLiveListData, so Global keeps the previous selection.
            if (skinDataGridView1.CurrentRow?.DataBoundItem is JsonLiveListData live)
            {
                Global.CurrLiveID = live.id;
                Global.CurrLiveColumnId = live.liveColumnId;
                Global.CurrLiveName = live.title;
                Global.CurrLiveState = live.roomStatus.ToString();
                Global.WriteLog(textBoxLog, "当前直播: " + live.title);
            }
        }

        private void 退出登录ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Global.退出登录ToolStripMenuItem_Click();
        }

        /// <summary>
        /// 窗体只开一个: 已打开的放到最前, 否则新建, 关闭时 register(null) 复位 GVar
        /// </summary>
        private void ShowOnce(Form open, Func<Form> create, Action<Form> register)
        {
            // An open form is only brought to the front; no second copy is made.
            if (open != null)
            {
                open.Activate();
                return;
            }
            Form f = create();
            register(f);
            // Clearing the registration on FormClosed makes the next click create a fresh form
            // rather than activate a closed one.
            f.FormClosed += (s, a) => register(null);
            f.Show(this);
        }

        private void buttonItems_Click(object sender, EventArgs e)
        {
            // Passing null when the flag is false makes ShowOnce create the form; the register
            // lambda keeps GVar.pif and its flag in step.
            ShowOnce(GVar.IsPushItemForm ? GVar.pif : null, () => new PushItemsForm(),
                f => { GVar.pif = (PushItemsForm)f; GVar.IsPushItemForm = f != null; });
        }

        private void buttonFllow_Click(object sender, EventArgs e)
        {
            ShowOnce(GVar.IsPushFllowForm ? GVar.pff : null, () => new PushFllowForm(),
                f => { GVar.pff = (PushFllowForm)f; GVar.IsPushFllowForm = f != null; });
        }

        private void buttonCoupon_Click(object sender, EventArgs e)
        {
            ShowOnce(GVar.IsPushCouponForm ? GVar.couponForm : null, () => new PushCouponForm(),
                f => { GVar.couponForm = (PushCouponForm)f; GVar.IsPushCouponForm = f != null; });
        }
    }
}
