/*
 * Shared state and UI helpers for the live-streaming client. Static fields hold the account's live
 * list, the current live and post IDs, expiry data and the check-items lookup tables; every form
 * and thread sees them, with no locking. The helper methods touch WinForms controls only on the
 * owning thread: each checks InvokeRequired and, if it is set, re-enters itself through Invoke.
 * Invoke blocks the caller until the UI thread has run the call. The grid helpers unbind a
 * SkinDataGridView before they change or replace the list it shows, then bind again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.IO;
using BELSAVEL.CheckItems;
using ELTENIA;
using System.Drawing;

namespace BELSAVEL
{
    public static partial class Global
    {
        //帐号的直播列表
        public static List<JsonLiveListData> LiveList { set; get; } = null;

        //休息时间
        public static int PushAllItemsSleepTime { set; get; } = 2;

        public static MainForm mf = null;

        public static UserType userType = UserType.QQGo;

        //////////////////////////检查宝贝使用///////////////////////////
        /// <summary>
        /// 当前方案的信息
        /// key 链接中的planid
        /// </summary>
        public static Dictionary<ulong, PlanAndItem> PlanAndItemD { set; get; } = new Dictionary<ulong, PlanAndItem>();



        /// <summary>
        /// 商家和宝贝的信息
        /// </summary>
        public static Dictionary<ulong, List<CheckItem_ItemAndPlan>> SellerAndItemD { set; get; } = new Dictionary<ulong, List<CheckItem_ItemAndPlan>>();

        public static Boolean CheckItemListIsOpen = true;

        //////////////////////////检查宝贝使用///////////////////////////


        /// <summary>
        /// 公共的开直播相关
        /// </summary>

        //云端过期时间
        public static Int64 ExpiryTime
        {
            get;
            set;
        } = 0;


        public static String ExpiryTimeStr { set; get; } = null;


        public static Boolean IsLogin = false;
        //当前直播的ID
        public static UInt64 CurrLiveID = 0;

        //当前直播栏目
        public static UInt64 CurrLiveColumnId = 0;

        public static String CurrLiveName = "";

        //当前预告已开始
        public static String CurrLiveState = "";

        /// <summary>
        /// This is the label that UpdateLabel writes to; while it is null, UpdateLabel does
        /// nothing.
        /// </summary>
        public static LinkLabel ShowTitle
        {
            get;
            set;
        }
        public static WebBrowser Wb
        {
            get;
            set;
        }

        //当前动态话题名称
        public static String CurrLiveNowTopic = "";

        //当前动态ID
        public static UInt64 CurrLiveNowID = 0;

        public static String CurrLiveNowString = "";

        //当前动态栏目
        public static UInt64 CurrLiveNowColumnId = 0;

        public static UInt64 CurrLiveXid = 0;

        //写文件互斥体
        private static Object LockGetLiveInfo = new Object();

        /// <summary>
        /// Read once at type initialisation; if fenrizo.exe is not in the working directory the
        /// first use of Global throws a TypeInitializationException.
        /// </summary>
        public static string FileVer = FileVersionInfo.GetVersionInfo("fenrizo.exe").FileVersion;//文件版本号

        public static Image image = null;

        public static Boolean isChild = false;//判断当前页面是否为第一页 

        //淘宝链接登录相关           
        public static BELSAVEL.ElteniaLink.RecvNewLogin rnl = null;

        /// <summary>
        /// Runs a command string through the C runtime's system function. The int it returns is
        /// marshalled as bool, so any nonzero result reads as true.
        /// </summary>
        [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern bool system(string str);

        //更新labelTitle
        public static void UpdateLabel(String str)
        {
            if (ShowTitle == null)
            {
                return;
            }

            // The re-entered call runs on the label's thread and reaches the assignment there;
            // this call returns after Invoke completes.
            if (ShowTitle.InvokeRequired)
            {
                ShowTitle.Invoke(new Action(() => { UpdateLabel(str); }));
                return;
            }

            if (ShowTitle != null)
            {
                ShowTitle.Text = str;
            }
        }

        //退出登陆
        public static void 退出登录ToolStripMenuItem_Click(Boolean showMsg = true)
        {
            try
            {
                var path = "App.bin";
                // With showMsg false, the user is told the account went offline before the exit.
                // With true, the app exits with no message. In both cases the saved login files
                // below are then deleted.
                if (!showMsg)
                {
                    MessageBox.Show("帐号 " + CookieManager.Instance.CurrUser.LiveUserName + " 已离线,请重新登录", "信息", MessageBoxButtons.OK);
                    // Application.Exit asks the forms to close and returns, so the file deletions
                    // below still run.
                    Application.Exit();
                }
                else
                {
                    Application.Exit();
                }
                // Deleting the saved login files forces a fresh login on next start.
                for (int i = 0; i < 2; i++)
                {
                    // Each pass deletes the file only if it still exists. After a successful first
                    // delete the second pass does nothing, and a missing file raises no error.
                    if (File.Exists(path))
                    {
                        File.Delete(path);
                    }
                }
                path = "Data\\App.ini";
                for (int i = 0; i < 2; i++)
                {
                    if (File.Exists(path))
                    {
                        File.Delete(path);
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure, such as a locked file, is logged and not rethrown; the exit has
                // already been requested.
                Loger.Instance.Error("退出登录失败", ex);
            }
        }

        //往textbox中写数据,并让滚动条滚动
        public static void TextBoxScroll(TextBox tb, String str)
        {
            try
            {
                if (tb.InvokeRequired)
                {
                    // Invoke waits until the UI thread has run the re-entered call, which takes
                    // the else branch and appends the line.
                    tb.Invoke(new Action(() => { TextBoxScroll(tb, str); }));
                }
                else
                {
                    if (tb == null)
                    {
                        return;
                    }
                    // Each entry is the bracketed local time from DateTime.Now.ToString() in the
                    // current culture's format, a space, the text, then CRLF.
                    tb.AppendText("[" + DateTime.Now.ToString() + "] ");//显示时间
                    tb.AppendText(str + "\r\n");//添加内容
                    tb.ScrollToCaret();//活动插入符放到视图
                    // The box is focused, then the caret is placed after the last character and
                    // scrolled to again, so the newest line ends up visible and the box keeps
                    // focus.
                    tb.Focus();
                    tb.Select(tb.TextLength, 0);//设置活动插入符
                    tb.ScrollToCaret();//活动插入符放到视图
                }
            }
            catch (Exception e)
            {
                Loger.Instance.Error("操作textbox时发生异常", e);
            }
        }

        /// <summary>
        /// 写textelog日志
        /// </summary>
        /// <param name="text"></param>
        /// <param name="content"></param>
        public static void WriteLog(TextBox text, string content)
        {
            // Every exception here is dropped without logging, including one from a text box that
            // is already disposed.
            try
            {
                if (text.InvokeRequired)
                {
                    text.Invoke(new MethodInvoker(() => WriteLog(text, content)));
                }
                else
                {
                    // Both scroll bars are forced on, so the line the handler scrolls to stays
                    // reachable.
                    if (text.ScrollBars != ScrollBars.Both)
                    {
                        text.ScrollBars = ScrollBars.Both;
                    }
                    // The handler is attached only around this one AppendText. Log writes
                    // therefore scroll to the end, while other edits of the box do not move the
                    // caret.
                    text.TextChanged += Text_TextChanged;
                    string date = DateTime.Now.ToString();
                    text.AppendText("[" + date + "]: " + content + "\r\n");

                    // Detaching right after the append keeps handlers from piling up on the box
                    // across calls.
                    text.TextChanged -= Text_TextChanged;
                }
            }
            catch (Exception)
            {

            }


        }
        private static void Text_TextChanged(object sender, EventArgs e)
        {
            // Setting SelectionStart to the text length puts the caret after the last character,
            // and ScrollToCaret then brings the last line into view.
            var text = (TextBox)sender;
            text.SelectionStart = text.Text.Length;
            text.ScrollToCaret();
        }



        /// <summary>
        /// 设置控件可用
        /// </summary>
        /// <param name="cr"></param>
        /// <param name="enable"></param>
        public static void EnableControl(Control cr, Boolean enable)
        {
            if (cr == null)
            {
                return;
            }
            // A null control is ignored. Otherwise the Enabled change is made on the control's own
            // thread.
            if (cr.InvokeRequired)
            {
                cr.Invoke(new Action(() => { EnableControl(cr, enable); }));
                return;
            }
            cr.Enabled = enable;
        }


        /// <summary>
        /// 设置菜单子项可用
        /// </summary>
        /// <param name="cc"></param>
        /// <param name="cr"></param>
        /// <param name="enable"></param>
        public static void EnableControl(Control cc, ToolStripMenuItem cr, Boolean enable)
        {
            // A ToolStripMenuItem is not a Control and has no InvokeRequired, so the owning
            // control cc picks the thread. A null item is ignored only after this marshalling.
            if (cc.InvokeRequired)
            {
                cc.Invoke(new Action(() => { EnableControl(cc, cr, enable); }));
                return;
            }
            if (cr == null)
            {
                return;
            }
            cr.Enabled = enable;
        }

        /// <summary>
        /// 关闭当前窗体
        /// </summary>
        /// <param name="cr"></param>
        public static void CloseForm(Form cr)
        {
            if (cr == null)
            {
                return;
            }
            // The Close call runs on the form's thread, and the caller waits until the form has
            // handled it.
            if (cr.InvokeRequired)
            {
                cr.Invoke(new Action(() => { CloseForm(cr); }));
                return;
            }
            cr.Close();
        }

        /// <summary>
        /// 刷新控件
        /// </summary>
        /// <param name="cr"></param>
        public static void RefreshControl(Control cr)
        {
            if (cr == null)
            {
                return;
            }
            if (cr.InvokeRequired)
            {
                cr.Invoke(new Action(() => { RefreshControl(cr); }));
                return;
            }
            cr.Refresh();
        }

        /// <summary>
        ///清理CCWin.SkinControl.SkinDataGridView控件
        /// </summary>
        public static void ClearSkinDataGridView<T>(CCWin.SkinControl.SkinDataGridView skinDataGridView1, List<T> obj, Queue<String> qi)
        {
            try
            {
                if (skinDataGridView1.InvokeRequired)
                {
                    skinDataGridView1.Invoke(new Action(() => { ClearSkinDataGridView<T>(skinDataGridView1, obj, qi); }));
                }
                else
                {
                    if (skinDataGridView1 == null)
                    {
                        return;
                    }
                    // With no id queue, the grid is unbound, the whole list is emptied, and the
                    // grid stays unbound.
                    if (qi == null)
                    {
                        skinDataGridView1.DataSource = null;
                        if (obj != null)
                        {
                            obj.Clear();
                        }
                    }
                    else
                    {
                        // Unbinding first keeps the grid from reading the list while items are
                        // removed.
                        skinDataGridView1.DataSource = null;
                        if (obj != null)
                        {
                            // The queue is drained: each id is dequeued whether or not it matched.
                            // For example, items with ids A, B and C and a queue of B and X remove
                            // B; X matches nothing, which leaves A and C.
                            while (qi.Count > 0)
                            {
                                var tmp = qi.Dequeue();
                                // Items that do not implement IGuid are never removed. Only the
                                // first match for each id goes, because the break leaves the
                                // foreach right after Remove; enumerating a List<T> after it
                                // changes throws.
                                foreach (var t in obj)
                                {
                                    var gid = t as IGuid;
                                    if (gid != null && tmp == gid.GetGuid())
                                    {
                                        obj.Remove(t);
                                        break;
                                    }
                                }
                            }
                        }
                        // The grid is rebound only if items remain; a list emptied by the ids
                        // leaves the grid with no data source.
                        if (obj.Count > 0)
                        {
                            skinDataGridView1.DataSource = obj;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Loger.Instance.Error("ClearSkinDataGridView", e);
            }
        }

        /// <summary>
        ///把集合中的方案和数据放到CCWin.SkinControl.SkinDataGridView控件中
        /// </summary>
        public static void UpdateSkinDataGridView<T>(CCWin.SkinControl.SkinDataGridView skinDataGridView1, List<T> obj)
        {
            try
            {
                if (skinDataGridView1.InvokeRequired)
                {
                    skinDataGridView1.Invoke(new Action(() => { UpdateSkinDataGridView<T>(skinDataGridView1, obj); }));
                }
                else
                {
                    if (skinDataGridView1 == null)
                    {
                        return;
                    }
                    // Unbinding first means a null or empty list leaves the grid blank. It also
                    // forces a fresh bind when the same list instance is passed again.
                    skinDataGridView1.DataSource = null;
                    if (obj == null)
                    {
                        return;
                    }
                    if (obj.Count == 0)
                    {
                        return;
                    }
                    // The styles below are reapplied on every call after binding, because the bind
                    // builds the grid's columns from the list's element type.
                    skinDataGridView1.ScrollBars = ScrollBars.Both;
                    skinDataGridView1.DataSource = obj;

                    skinDataGridView1.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
                    skinDataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;

                    //datagridview中日期所有行对齐方式
                    skinDataGridView1.AlternatingRowsDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    skinDataGridView1.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    skinDataGridView1.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    skinDataGridView1.RowsDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    skinDataGridView1.RowTemplate.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    //允许调整行列的大小
                    skinDataGridView1.RowTemplate.Resizable = DataGridViewTriState.True;
                    // RowTemplate settings apply to rows added after this point, not to the rows
                    // the bind above has already created.
                    skinDataGridView1.RowTemplate.Height = 80;
                    //设置列的内容为自动换行
                    skinDataGridView1.DefaultCellStyle.WrapMode = DataGridViewTriState.True;

                    //点击cell时，是点击的是整行而不是单个cell
                    skinDataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

                    // The first two generated columns size to their content, while the remaining
                    // columns share the leftover width through the Fill mode set above.
                    if (skinDataGridView1.Columns[0] != null)
                    {
                        skinDataGridView1.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                    }
                    if (skinDataGridView1.Columns[1] != null)
                    {
                        skinDataGridView1.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                    }
                    skinDataGridView1.Refresh();
                }
            }
            catch (Exception e)
            {
                // A failure is logged, and the grid keeps whatever binding and styles it had
                // reached.
                Loger.Instance.Error("UpdateSkinDataGridView", e);
            }
        }
    }
}
