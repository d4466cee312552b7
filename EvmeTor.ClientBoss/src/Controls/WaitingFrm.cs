/*
 * Shows and hides one shared borderless loading box centred over an owner form. ShowFrm records
 * the owner, and both calls pass their work to that owner's thread through BeginInvoke. They
 * therefore return at once and can be called from worker threads. Nothing happens if the owner is
 * missing or disposed, or if it has no handle yet.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace EvmeTor.ClientBoss.Controls
{
    /// <summary>
    /// 数据加载等待窗口,可在任意线程显示和隐藏
    /// </summary>
    public class WaitingFrm : Form
    {
        static WaitingFrm _frm = null;
        static Form _owner = null;

        public WaitingFrm()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.Manual;
            ShowInTaskbar = false;
            Size = new Size(220, 60);
            BackColor = Color.White;
            Controls.Add(new Label
            {
                Dock = DockStyle.Fill,
                Text = "数据加载中,请稍候...",
                TextAlign = ContentAlignment.MiddleCenter,
                BorderStyle = BorderStyle.FixedSingle
            });
        }

        /// <summary>
        /// 在窗口中央显示等待窗口
        /// </summary>
        public static void ShowFrm(Form owner)
        {
            _owner = owner;
            Post(() =>
            {
                // The box is reused across calls and rebuilt only after it has been disposed.
                if (_frm == null || _frm.IsDisposed) _frm = new WaitingFrm();
                // Centres over the owner: Left 100 and Width 800 give x = 100 + (800 - 220) / 2 =
                // 390.
                _frm.Location = new Point(owner.Left + (owner.Width - _frm.Width) / 2, owner.Top + (owner.Height - _frm.Height) / 2);
                if (!_frm.Visible) _frm.Show(owner);
            });
        }

        /// <summary>
        /// 隐藏等待窗口
        /// </summary>
        public static void HideFrm()
        {
            Post(() =>
            {
                if (_frm != null && !_frm.IsDisposed) _frm.Hide();
            });
        }

        // Both calls are queued on the owner's thread, so a hide always follows the show before it.
        static void Post(Action action)
        {
            var owner = _owner;
            if (owner == null || owner.IsDisposed || !owner.IsHandleCreated) return;
            owner.BeginInvoke(action);
        }
    }
}
