/*
 * Pushes the follow card of the shop named in the text box, trimmed, into the current live, and
 * shows the outcome message as a three-second tooltip on the button.
 */
using System;
using System.Windows.Forms;

namespace BELSAVEL
{
    /// <summary>
    /// 推送关注卡片
    /// </summary>
    public partial class PushFllowForm : Form
    {
        public PushFllowForm()
        {
            InitializeComponent();
        }

        private void buttonPush_Click(object sender, EventArgs e)
        {
            new PushFllow().Run(Global.CurrLiveID, pictureBox1, textBoxShop.Text.Trim(), out string msg);
            buttonPush.ShowTooltip(toolTip1, msg, 3000);
        }
    }
}
