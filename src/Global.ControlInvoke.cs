/*
 * Helpers that let any thread update WinForms controls and show forms by moving the work onto the
 * control's UI thread. Each method checks InvokeRequired and, if it is true, calls itself again
 * through Invoke or BeginInvoke, so the second pass runs on the UI thread and takes the direct
 * branch. Most of them check for a null or disposed control both before marshalling and again on
 * the UI thread, because a control can be disposed while the call waits in the message queue.
 */
using CCWin.SkinControl;
using BELSAVEL.ElteniaLink;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ELTENIA;

namespace BELSAVEL
{
    public static partial class Global
    {
        public static void UpdateLable(Label label, string str)
        {
            if (label!=null&& !label.Disposing && !label.IsDisposed)
            {
                if (label.InvokeRequired)
                {
                    // BeginInvoke posts the call and returns at once, so the caller does not wait
                    // for the text to change.
                    label.BeginInvoke(new MethodInvoker(() => { UpdateLable(label, str); }));
                    return;
                }
                else
                {
                    // The label may have been disposed while the posted call waited, hence the
                    // second check.
                    if (label != null && !label.Disposing && !label.IsDisposed)
                    {
                        label.Text = str;
                    }
                }
            }
        }

        /// <summary>
        /// Writes to the shared ShowTitle control; Invoke blocks the caller until the UI thread has
        /// set the text.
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

        public static void SetColor(Control cr, System.Drawing.Color cc)
        {
            if (cr == null || cr.Disposing || cr.IsDisposed)
                return;

            if (cr.InvokeRequired)
            {
                // Invoke is synchronous, so the calling thread waits until the colour is set.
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

        public static bool SetText(Control cr, string text)
        {
            if (cr == null || cr.Disposing || cr.IsDisposed)
                return false;

            if (cr.InvokeRequired)
            {
                // The result of the marshalled call is discarded, so the method returns true here
                // even if the control was disposed before the UI thread ran it.
                cr.Invoke(new Action(() => { SetText(cr, text); }));
            }
            else
            {
                if (cr == null || cr.Disposing || cr.IsDisposed)
                    return false;

                cr.Text = text;
                // Refresh repaints at once instead of waiting for the next paint message.
                cr.Refresh();
            }

            return true;
        }

        public static void ShowDialog (Form cr)
        {
            if (cr == null || cr.Disposing || cr.IsDisposed)
                return ;

            if (cr.InvokeRequired)
            {
                // Invoke blocks the calling thread until the modal dialog is closed.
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

            // Show is non-modal and returns as soon as the form appears.
            cr.Show();
        }
    }
}
