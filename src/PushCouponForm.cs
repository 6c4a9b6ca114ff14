/*
 * Takes a coupon link, splits it into an activity id and a seller id, pushes it to the live
 * selected in MainForm, and shows the outcome in a 3-second tooltip.
 */
using System;
using System.Windows.Forms;

namespace BELSAVEL
{
    /// <summary>
    /// 推送优惠券卡片
    /// </summary>
    public partial class PushCouponForm : Form
    {
        public PushCouponForm()
        {
            InitializeComponent();
        }

        private void buttonPush_Click(object sender, EventArgs e)
        {
            string msg = "券链接不正确";
            if (PushCoupons.ValidateCoupon(textBoxLink.Text.Trim(), out string activity_id, out string seller_id))
            {
                // A null return shows as success; any other returned string is shown as is.
                msg = PushCoupons.PushCoupon(Global.CurrLiveID, activity_id, seller_id) ?? "推送成功";
            }
            buttonPush.ShowTooltip(toolTip1, msg, 3000);
        }
    }
}
