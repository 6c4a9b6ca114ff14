/*
 * Extension methods that show a ToolTip at the current mouse position over a control, optionally
 * shifted by an offset and limited to a duration. Every overload reads the cursor in screen
 * coordinates, converts it to the control's client coordinates and shows the tip there. It then
 * sets Active, so the ToolTip is not left disabled.
 */
#region using

using System.Windows.Forms;
using System.Drawing;

#endregion

namespace BELSAVEL
{
    /// <summary>
    /// 控件提示工具
    /// </summary>
    public static class TooltipToolV2
    {
        #region 方法

        /// <summary>
        /// 显示鼠标处弹出提示框
        /// </summary>
        /// <param name="control">显示提示框的宿主控件</param>
        /// <param name="tip">显示提示的Tooltip</param>
        /// <param name="message">提示信息</param>
        public static void ShowTooltip(this Control control, ToolTip tip, string message)
        {
            // Control.MousePosition is in screen pixels, and PointToClient makes it relative to
            // the control's client area. For example, a client area starting at screen (100, 200)
            // with the cursor at (150, 230) gives x = 50 and y = 30.
            Point p = Control.MousePosition;
            int x = control.PointToClient(p).X;
            int y = control.PointToClient(p).Y;
            tip.Show(message, control, x, y);
            tip.Active = true;
        }

        /// <summary>
        /// 显示鼠标处弹出提示框
        /// </summary>
        /// <param name="control">显示提示框的宿主控件</param>
        /// <param name="tip">显示提示的Tooltip</param>
        /// <param name="message">提示信息</param>
        /// <param name="durationTime">显示持续时间</param>
        public static void ShowTooltip(this Control control, ToolTip tip, string message, int durationTime)
        {
            Point p = Control.MousePosition;
            int x = control.PointToClient(p).X;
            int y = control.PointToClient(p).Y;
            // durationTime is in milliseconds; the tip hides itself once that time has passed.
            tip.Show(message, control, x, y, durationTime);
            tip.Active = true;
        }

        /// <summary>
        /// 以鼠标位置再加偏移值显示指定内容
        /// </summary>
        /// <param name="control">显示提示框的宿主控件</param>
        /// <param name="tip">显示提示的Tooltip</param>
        /// <param name="message">提示信息</param>
        /// <param name="xoffset">水平偏移</param>
        /// <param name="yoffset">垂直偏移</param>
        public static void ShowTooltip(this Control control, ToolTip tip, string message, int xoffset, int yoffset)
        {
            Point p = Control.MousePosition;
            int x = control.PointToClient(p).X;
            int y = control.PointToClient(p).Y;
            // Offsets are added in client pixels after the conversion. With the cursor at (50,
            // 30), an xoffset of 10 and a yoffset of 20 put the tip at (60, 50); negative offsets
            // move it left or up.
            tip.Show(message, control, x+xoffset, y+yoffset);
            tip.Active = true;
        }

        /// <summary>
        /// 以鼠标位置再加偏移值显示指定内容
        /// </summary>
        /// <param name="control">显示提示框的宿主控件</param>
        /// <param name="tip">显示提示的Tooltip</param>
        /// <param name="message">提示信息</param>
        /// <param name="xoffset">水平偏移</param>
        /// <param name="yoffset">垂直偏移</param>
        /// <param name="durationTime">显示持续时间</param>
        public static void ShowTooltip(this Control control, ToolTip tip, string message, int xoffset, int yoffset, int durationTime)
        {
            Point p = Control.MousePosition;
            int x = control.PointToClient(p).X;
            int y = control.PointToClient(p).Y;
            // This combines the offset placement with the millisecond duration of the overloads
            // above.
            tip.Show(message, control, x + xoffset, y + yoffset,durationTime);
            tip.Active = true;
        }

        #endregion
    }
}
