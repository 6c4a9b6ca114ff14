using CCWin.SkinControl;
using BELSAVEL.WstLink;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using WST;

namespace BELSAVEL
{
    /// <summary>
    /// App-wide state and thread-marshalling helpers used from worker threads.
    /// </summary>
    public static class Global
    {
        public static bool isChild = false;

        [DllImport(@"msvcrt.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern bool system(string str);
        /// <summary>
        /// Null until a live list has been loaded; callers must check before use.
        /// </summary>
        public static List<JsonLiveListData> ljlld { get; set; } = null;

        public static MainForm mf = null;

        public static UserType userType=UserType.prod;

        public static int PushAllItemsSleepTime { get; set; } = 2;

        /// <summary>
        /// Read once at type initialization; a missing Helper.exe makes the first touch of Global
        /// throw a TypeInitializationException.
        /// </summary>
        public static string FileVer = System.Diagnostics.FileVersionInfo.GetVersionInfo("Helper.exe").FileVersion;

        public static string CurrLiveNowTopic = "";
        public static ulong CurrLiveXid = 0;

        public static long ExpiryTime { get; set; } = 0;
        public static string ExpiryTimeStr { get; set; } = null;

        public static System.Drawing.Image image = null;
        public static LinkLabel ShowTitle { get; set; }
        public static WebBrowser Wb { get; set; }

        /// <summary>
        /// Checks disposal before and after the marshal, because the label can be disposed while
        /// the BeginInvoke call is queued.
        /// </summary>
        public static void UpdateLable(Label label, string str)
        {
            if (label!=null&& !label.Disposing && !label.IsDisposed)
            {
                if (label.InvokeRequired)
                {
                    // BeginInvoke does not wait, so the text may change after this method returns.
                    label.BeginInvoke(new MethodInvoker(() => { UpdateLable(label, str); }));
                    return;
                }
                else
                {
                    if (label != null && !label.Disposing && !label.IsDisposed)
                    {
                        label.Text = str;
                    }
                }
            }
        }

        /// <summary>
        /// ShowTitle is dereferenced for InvokeRequired before its null check, so it has to be
        /// assigned before any call.
        /// </summary>
        public static void UpdateLable(string str)
        {
            if (ShowTitle.InvokeRequired)
            {
                ShowTitle.Invoke(new Action(() => {
                    UpdateLable (str); 
                }));
            }
            else
            {
                if (ShowTitle != null)
                {
                    ShowTitle.Text = str;
                }
            }
        }


        /// <summary>
        /// Logout helper that deletes the stored login files; any IO error is swallowed so logout
        /// never throws.
        /// </summary>
        public static void 退出登录ToolStripMenuItem_Click(bool showMsg = true)
        {
            try
            {
                string FileName = "App.bin";

                // Each file is tried up to twice, so one failed or racing delete gets a second
                // attempt.
                for (int i = 0; i < 2; i++)
                {
                    if (File.Exists("App.bin"))
                    {
                        File.Delete(FileName);
                    }
                }

                FileName = "Data\\App.ini";
                for (int i = 0; i < 2; i++)
                {
                    if (File.Exists(FileName))
                    {
                        File.Delete(FileName);
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Appends a timestamped line and keeps the caret at the end so the newest line stays
        /// visible.
        /// </summary>
        public static void TextBoxScroll(TextBox tb, string str)
        {
            try
            {
                // tb is dereferenced here, so the later null check only covers the marshalled
                // call.
                if (tb.InvokeRequired)
                {

                    tb.Invoke(new Action(() => {
                        TextBoxScroll(tb, str);
                                               }));
                }
                else
                {

                    if (tb == null)
                        return;

                    //append new text to the textbox
                    tb.AppendText("[" + DateTime.Now.ToString() + "] ");
                    tb.AppendText(str + "\r\n");

                    // scroll it automatically
                    tb.ScrollToCaret();

                    // Focus and a zero-length selection at the end make ScrollToCaret take effect
                    // even when the box was not focused.
                    tb.Focus();
                    tb.Select(tb.TextLength, 0);
                    tb.ScrollToCaret();
                }
            }
            catch (Exception ex)
            {
                Loger.Instance.Error("操作textbox时发生异常", ex);
            }
        }

        public static string CurrLiveName = "";
        public static string CurrLiveState = "";

        /// <summary>
        /// Appends a timestamped log line; every exception, including one from a disposed box, is
        /// swallowed.
        /// </summary>
        public static void WriteLog(TextBox text, string content)
        {
            try
            {
                if (text.InvokeRequired)
                {
                    text.Invoke(new MethodInvoker(() => { WriteLog(text, content); }));
                }
                else
                {
                    if (text.ScrollBars != ScrollBars.Both)
                    {
                        text.ScrollBars = ScrollBars.Both;
                    }

                    // The handler is attached only around this one append so the box scrolls to
                    // the end for this write and not for unrelated text changes.
                    text.TextChanged += new EventHandler(Text_TextChanged);
                    string time = DateTime.Now.ToString();
                    text.AppendText("[" + time + "]: " + content + "\r\n");
                    text.TextChanged -= new EventHandler(Text_TextChanged);
                }
            }
            catch(Exception)
            {
            }
        }
        /// <summary>
        /// Moves the caret to the end and scrolls it into view.
        /// </summary>
        private static void Text_TextChanged(object sender, EventArgs e)
        {
            TextBox tb = (TextBox)sender;
            tb.SelectionStart = tb.Text.Length;
            tb.ScrollToCaret();
        }

        /// <summary>
        /// Like the other helpers here, this calls InvokeRequired before the null check, so a null
        /// control throws NullReferenceException.
        /// </summary>
        public static void EnableControl(Control cr, bool enable)
        {
            if (cr.InvokeRequired)
            {
                cr.Invoke(new Action(() => { EnableControl(cr, enable); }));
            }
            else
            {
                if (cr == null)
                    return;

                cr.Enabled = enable;
            }
        }

        public static void SetColor(Control cr, System.Drawing.Color cc)
        {
            if (cr == null || cr.Disposing || cr.IsDisposed)
                return;

            if (cr.InvokeRequired)
            {
                cr.Invoke(new Action(() => { SetColor(cr, cc); }));
            }
            else
            {
                if (cr == null || cr.Disposing || cr.IsDisposed)
                    return;

                cr.BackColor = cc;
            }
        }

       

        public static void VisiableControl(Control cr, bool Visiable)
        {
            if (cr.InvokeRequired)
            {
                cr.Invoke(new Action(() => { VisiableControl(cr, Visiable); }));
            }
            else
            {
                if (cr == null)
                    return;

                cr.Visible = Visiable;
            }
        }


        /// <summary>
        /// A ToolStripMenuItem has no Invoke, so its owner control cc is used to reach the UI
        /// thread.
        /// </summary>
        public static void EnableControl(Control cc, ToolStripMenuItem cr, bool enable)
        {
            if (cc.InvokeRequired)
            {
                cc.Invoke(new Action(() => { EnableControl(cc, cr, enable); }));
            }
            else
            {
                if (cr == null)
                    return;

                cr.Enabled = enable;
            }
        }
        public static void CloseForm(Form cr)
        {
            if (cr.InvokeRequired)
            {
                cr.Invoke(new Action(() => { CloseForm(cr); }));
            }
            else
            {
                if (cr == null)
                    return;

                cr.Close();
            }
        }

        public static void RefreshControl(Control cr)
        {
            if (cr.InvokeRequired)
            {
                cr.Invoke(new Action(() => { RefreshControl(cr); }));
            }
            else
            {
                if (cr == null)
                    return;
                cr.Refresh();
            }
        }


        /// <summary>
        /// Returns false only when the control is missing or disposed on entry; after a marshalled
        /// call it returns true whatever the inner call found.
        /// </summary>
        public static bool SetText(Control cr, string text)
        {
            if (cr == null || cr.Disposing || cr.IsDisposed)
                return false;

            if (cr.InvokeRequired)
            {
                cr.Invoke(new Action(() => { SetText(cr, text); }));
            }
            else
            {
                if (cr == null || cr.Disposing || cr.IsDisposed)
                    return false;

                cr.Text = text;
                // Refresh repaints at once, so the text shows even while the UI thread is busy.
                cr.Refresh();
            }

            return true;
        }

        /// <summary>
        /// Invoke waits here until the modal dialog closes, blocking the calling thread for that
        /// time.
        /// </summary>
        public static void ShowDialog (Form cr)
        {
            if (cr == null || cr.Disposing || cr.IsDisposed)
                return ;

            if (cr.InvokeRequired)
            {
                cr.Invoke(new Action(() => { ShowDialog(cr); }));
                return;
            }

            if (cr == null || cr.Disposing || cr.IsDisposed)
                return;

            cr.ShowDialog();
        }
        public static void Show(Form cr)
        {
            if (cr == null || cr.Disposing || cr.IsDisposed)
                return;

            if (cr.InvokeRequired)
            {
                cr.Invoke(new Action(() => { Show(cr); }));
                return;
            }

            if (cr == null || cr.Disposing || cr.IsDisposed)
                return;

            cr.Show();
        }


        //清空GRID
        public static void ClearSkinDataGridView<T>(SkinDataGridView skinDataGridView1, List<T> obj, Queue<string> qi)
        {
            try
            {
                if (skinDataGridView1.InvokeRequired)
                {
                    // Invoke is synchronous, so the queue and list are changed before this
                    // returns.
                    skinDataGridView1.Invoke(new Action(() => { ClearSkinDataGridView(skinDataGridView1, obj, qi); }));
                    return;
                }
                else
                {
                    if (skinDataGridView1 == null)
                        return;
                    if (qi == null)
                    {
                        //清空grid所有数据
                        skinDataGridView1.DataSource = null;
                        if (obj != null)
                        {
                            obj.Clear();
                        }
                    }
                    else
                    {
                        // The DataSource is unbound before the list changes so the grid does not
                        // read a list that is being edited.
                        skinDataGridView1.DataSource = null;
                        if (obj != null)
                        {
                            while (qi.Count > 0)
                            {
                                string guid = qi.Dequeue();
                                foreach (var foo in obj)
                                {
                                    IGuid ig = foo as IGuid;
                                    if (ig != null && guid == ig.GetGuid())
                                    {
                                        obj.Remove(foo);
                                        // The break leaves the foreach right after Remove, which
                                        // avoids the invalidated enumerator throwing.
                                        break;
                                    }
                                }
                            }
                        }

                        //更新GRID
                        if (obj.Count > 0)
                        {     
                            // The list is only bound again when something is left, so an emptied
                            // list leaves the grid blank.
                            skinDataGridView1.DataSource = obj;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Loger.Instance.Error("ClearSkinDataGridView", ex);
            }
        }

        //刷新GRID
        public static void UpdateSkinDataGridView<T>(SkinDataGridView skinDataGridView1, List<T> obj)
        {
            try
            {
                if (skinDataGridView1.InvokeRequired)
                {
                    skinDataGridView1.Invoke(new Action(() => { UpdateSkinDataGridView(skinDataGridView1, obj); }));
                    return;
                }
                else
                {
                    if (skinDataGridView1 == null)
                        return;
                    
                    //清空grid所有数据
                    skinDataGridView1.DataSource = null;
                    if (obj == null)
                        return;

                    if (obj.Count == 0)
                        return;

                    skinDataGridView1.ScrollBars = ScrollBars.Both;

                    //更新GRID
                    skinDataGridView1.DataSource = obj;
                    skinDataGridView1.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
                    // auto size columns

                    skinDataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;

                    // show cell data at middle 

                    skinDataGridView1.AlternatingRowsDefaultCellStyle.Alignment =
                        DataGridViewContentAlignment.MiddleCenter;

                    skinDataGridView1.ColumnHeadersDefaultCellStyle.Alignment =
                        DataGridViewContentAlignment.MiddleCenter;

                    skinDataGridView1.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    skinDataGridView1.RowsDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

                    skinDataGridView1.RowTemplate.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

                    skinDataGridView1.RowTemplate.Resizable = DataGridViewTriState.True;

                    // Rows are at least 80 pixels tall; with wrapping and AllCells row sizing,
                    // longer text grows the row.
                    skinDataGridView1.RowTemplate.Height = 80;

                    skinDataGridView1.DefaultCellStyle.WrapMode = DataGridViewTriState.True;


                    //选中一行
                    skinDataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

                    // Columns[0] and Columns[1] throw ArgumentOutOfRangeException rather than
                    // returning null, so T needs at least two bound columns; the catch below logs
                    // that case.
                    if (skinDataGridView1.Columns[0] != null)
                        skinDataGridView1.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;

                    if (skinDataGridView1.Columns[1] != null)
                        skinDataGridView1.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;

                    skinDataGridView1.Refresh();
                }

            }
            catch (Exception ex)
            {
                Loger.Instance.Error("UpdateSkinDataGridView", ex);
            }
        }

        public static ulong CurrLiveID = 0;
        public static ulong CurrLiveColumnId = 0;

        public static ulong CurrLiveNowID = 0;
        public static string CurrLiveNowString = "";
        public static ulong CurrLiveNowColumnId = 0;

        public static RecvNewLogin rnl = null;

        private static object LockGetLiveInfo = new object();
    }
}
