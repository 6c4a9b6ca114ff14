using System.Windows.Forms;

namespace BELSAVEL
{
    /// <summary>
    /// Extension methods that pop up a ToolTip at the current mouse position, converted into the
    /// target control's client coordinates.
    /// </summary>
    public static class TooltipToolV2
    {

        /// <summary>
        /// The tip stays until hidden, since no duration is given; Active is set after Show so a
        /// tip that was deactivated shows again.
        /// </summary>
        public static void ShowTooltip(this Control control, ToolTip tip, string message)
        {
            System.Drawing.Point p = Control.MousePosition;
            int x = control.PointToClient(p).X;
            int y = control.PointToClient(p).Y;
            tip.Show(message, control, x, y);
            tip.Active = true;
        }

        /// <summary>
        /// durationTime is in milliseconds, as ToolTip.Show takes it.
        /// </summary>
        public static void ShowTooltip(this Control control, ToolTip tip, string message, int durationTime)
        {
            System.Drawing.Point p = Control.MousePosition;
            int x = control.PointToClient(p).X;
            int y = control.PointToClient(p).Y;
            tip.Show(message, control, x, y, durationTime);
            tip.Active = true;
        }

        /// <summary>
        /// Offsets are added to the client-space mouse point, e.g. a mouse at (100,40) with offsets
        /// (10,20) shows the tip at (110,60).
        /// </summary>
        public static void ShowTooltip(this Control control, ToolTip tip, string message, int xoffset, int yoffset)
        {
            System.Drawing.Point p = Control.MousePosition;
            int x = control.PointToClient(p).X;
            int y = control.PointToClient(p).Y;
            tip.Show(message, control, x + xoffset, y + yoffset);
            tip.Active = true;
        }

        public static void ShowTooltip(this Control control, ToolTip tip, string message, int xoffset, int yoffset, int durationTime)
        {
            System.Drawing.Point p = Control.MousePosition;
            int x = control.PointToClient(p).X;
            int y = control.PointToClient(p).Y;
            tip.Show(message, control, x + xoffset, y + yoffset, durationTime);
            tip.Active = true;
        }
    }
}
