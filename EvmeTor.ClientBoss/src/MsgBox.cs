/*
 * Wraps the WinForms MessageBox with three fixed button and icon pairs. Every call passes its
 * caption through GetCaption, so callers can leave the caption out and still get the default
 * title.
 */
using System.Windows.Forms;

namespace EvmeTor.ClientBoss
{
    /// <summary>
    /// 消息提示框
    /// </summary>
    public static class MsgBox
    {
        /// <summary>
        /// 默认标题
        /// </summary>
        const string DefaultCaption = "老板助手";

        /// <summary>
        /// 信息提示
        /// </summary>
        public static void Information(string text, string caption = "")
        {
            MessageBox.Show(text, GetCaption(caption), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// 警告提示
        /// </summary>
        public static void Warning(string text, string caption = "")
        {
            MessageBox.Show(text, GetCaption(caption), MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// 确认提示,选择[是]返回true
        /// </summary>
        public static bool Confirm(string text, string caption = "")
        {
            // Only the Yes button returns true; choosing No returns false.
            return MessageBox.Show(text, GetCaption(caption), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        /// <summary>
        /// Maps both null and "" to DefaultCaption, so the optional parameter's empty default and
        /// an explicit null show the same title. A caption of only spaces is shown as given.
        /// </summary>
        static string GetCaption(string caption)
        {
            return string.IsNullOrEmpty(caption) ? DefaultCaption : caption;
        }
    }
}
