using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using DotnetSpider.Core.HttpHelpers;

namespace BELSAVEL
{
    public partial class ShowMsg : Form
    {
        private MainForm.BClose _BC;
        public ShowMsg(MainForm.BClose BC)
        {
            InitializeComponent();
            this._BC = BC;
            // This runs synchronously from the constructor, so the request blocks until it
            // returns, before the form is shown.
            this.Run();
            FormClosed += ShowMsg_FormClosed;
        }

        void ShowMsg_FormClosed(object sender, FormClosedEventArgs e)
        {
            // A null BClose is allowed.
            if (_BC != null)
            {
                _BC.isClose = true;
            }
        }

        public void Run()
        {
            try
            {
                HttpResult result = HttpHelper.GetHtml(new HttpItem { URL = "http://notices.example/home/newapi/show_xpk_announcement" });
                if (result != null && result.Html != null)
                {
                    UpdateLable(result.Html);
                }
            }
            catch (Exception ex)
            {

            }
        }
        /// <summary> 字典排序 </summary>
        private List<KeyValuePair<string, string>> DictionarySort(Dictionary<string, string> dic)
        {
            if (dic.Count > 0)
            {
                List<KeyValuePair<string, string>> list = new List<KeyValuePair<string, string>>(dic);
                // Longer names are linked first. When a shorter name sits inside one of them, its
                // overlapping Links.Add throws, and the catch in AddLinks stops that name's
                // later matches.
                list.Sort((KeyValuePair<string, string> s1, KeyValuePair<string, string> s2) => s2.Key.Length.CompareTo(s1.Key.Length));
                return list;
            }
            // An empty map gives null, and the caller checks for it.
            return null;
        }

        private void UpdateLable(string notice)
        {
            if (linkLabel1.Disposing || linkLabel1.IsDisposed)
                return;

            if (linkLabel1.InvokeRequired)
            {
                linkLabel1.BeginInvoke(new MethodInvoker(delegate
                {
                    UpdateLable(notice);
                }));

                return;
            }

            if (linkLabel1.Disposing || linkLabel1.IsDisposed)
                return;
            linkLabel1.Text = notice + "\r\n\r\n";
            int i = notice.IndexOf('[');
            // A '[' at index 0 fails this test, so the whole reply, brackets included, is shown as
            // plain text with no links.
            if (i > 0)
            {
                // Only the text before '[' is shown. The bracket body becomes link data, and
                // anything after ']' is dropped.
                linkLabel1.Text = notice.Substring(0, i) + "\r\n\r\n";
                string body = notice.Substring(i + 1);
                i = body.IndexOf(']');
                if (i > 0)
                {
                    body = body.Substring(0, i);
                    Dictionary<string, string> links = new Dictionary<string, string>();
                    foreach (string entry in body.Split(';'))
                    {
                        // "a#u1#b#u2" yields a→u1 and b→u2. A trailing name with no '#url' after
                        // it is ignored.
                        string[] arr = entry.Split('#');
                        string name = null;
                        string url = null;
                        for (int j = 0; j < arr.Length; j++)
                        {
                            if (j % 2 == 0)
                            {
                                name = arr[j];
                            }
                            else
                            {
                                url = arr[j];
                                // A repeated name makes Add throw. The exception leaves this
                                // method and is swallowed in Run, so no links get added.
                                links.Add(name, url);
                            }
                        }
                    }
                    List<KeyValuePair<string, string>> list = DictionarySort(links);
                    if (list != null)
                    {
                        foreach (KeyValuePair<string, string> node in list)
                        {
                            string str = linkLabel1.Text;
                            int offset = 0;
                            AddLinks(str, node.Key, node.Value, ref offset);
                        }
                    }
                }
            }
            linkLabel1.LinkBehavior = LinkBehavior.HoverUnderline;
            linkLabel1.VisitedLinkColor = linkLabel1.LinkColor;
            // AutoSize grows the form past this, and the centring below uses the size as it stands
            // at that moment.
            Size = new Size(new Point(100, 100));
            int width = Screen.PrimaryScreen.Bounds.Width;
            int height = Screen.PrimaryScreen.Bounds.Height;
            int x = (width - Size.Width) / 2;
            int y = (height - Size.Height) / 2;
            Location = new Point(x, y);
        }

        /// <summary>
        /// This adds a link for every occurrence of name. offset carries the absolute offset across
        /// the shrinking substrings. For "x ab ab" with "ab", the first match is at 2 and offset
        /// becomes 4; the rest is " ab" with a match at 1, so the second link starts at 5.
        /// </summary>
        private void AddLinks(string str, string name, string url, ref int offset)
        {
            int index = str.IndexOf(name);
            if (index != -1)
            {
                offset += index;
                try
                {
                    linkLabel1.Links.Add(offset, name.Length, url);
                    offset += name.Length;
                    str = str.Substring(index + name.Length);
                    AddLinks(str, name, url, ref offset);
                }
                catch (Exception ex)
                {

                }
            }
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            var index = linkLabel1.Links.IndexOf(e.Link);
            linkLabel1.Links[index].Visited = true;
            Uri uri;
            if (e.Link.LinkData != null
                && Uri.TryCreate(e.Link.LinkData.ToString().Trim(), UriKind.Absolute, out uri)
                && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
            {
                Process.Start(uri.AbsoluteUri);
            }
        }
    }
}
