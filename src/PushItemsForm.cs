/*
 * Shows the items of the current live. Opening the form or pressing the read button disables the
 * button and reads the items on a background thread. Items that have a coupon link get their
 * coupon details filled in, the list is bound to the grid, and then the button is enabled again.
 * Progress comes through the static LiveRoomItems.EventDownLoadItems event, which the constructor
 * subscribes to and form closing unsubscribes from.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using ELTENIA;
using ELTENIA.tb_server;

namespace BELSAVEL
{
    /// <summary>
    /// 当前直播的宝贝
    /// </summary>
    public partial class PushItemsForm : Form
    {
        public PushItemsForm()
        {
            InitializeComponent();
            Text = "直播宝贝 - " + Global.CurrLiveName;
            LiveRoomItems.EventDownLoadItems += LiveRoomItems_EventDownLoadItems;
            // The event is static, so without this unsubscribe a closed form would stay referenced
            // and keep receiving label updates.
            FormClosed += (s, e) => LiveRoomItems.EventDownLoadItems -= LiveRoomItems_EventDownLoadItems;
            Load += buttonRead_Click;
        }

        private void LiveRoomItems_EventDownLoadItems(int i)
        {
            // The event passes a zero-based index, so one is added to show a count: index 2 shows
            // 3 items read.
            Global.UpdateLable(labelState, "已读取宝贝: " + (i + 1));
        }

        private void buttonRead_Click(object sender, EventArgs e)
        {
            Global.EnableControl(buttonRead, false);
            new Thread(ReadItems) { IsBackground = true }.Start();
        }

        /// <summary>
        /// 读取宝贝, 再检查有券链接的宝贝的券
        /// </summary>
        private void ReadItems()
        {
            try
            {
                List<GoodsList2200> items = null;
                JsonLiveListData live = Global.LiveList?.Find(l => l.id == Global.CurrLiveID);
                TBHR_Items result = LiveRoomItems.ReadLiveItemsData(live, ref items);
                if (result != TBHR_Items.Normal)
                {
                    Global.UpdateLable(labelState, "读取失败: " + result);
                }
                foreach (GoodsList2200 item in items)
                {
                    if (!string.IsNullOrEmpty(item.CouponInfoLink))
                    {
                        PushCoupons.CheckAndGetCoupon(item, Global.CurrLiveID);
                    }
                }
                Global.UpdateSkinDataGridView(skinDataGridView1, items);
            }
            catch (Exception ex)
            {
                Loger.Instance.Error("读取宝贝失败", ex);
            }
            Global.EnableControl(buttonRead, true);
        }
    }
}
