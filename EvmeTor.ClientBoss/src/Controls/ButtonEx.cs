/*
 * Button that paints itself as a flat fill of the client area, blue when enabled and silver when
 * disabled, with white text centred on a single line.
 */
using System.Drawing;
using System.Windows.Forms;

namespace EvmeTor.ClientBoss.Controls
{
    /// <summary>
    /// 按钮(自绘:蓝底白字,不可用时灰底)
    /// </summary>
    public class ButtonEx : Button
    {
        protected override void OnPaint(PaintEventArgs e)
        {
            using (var back = new SolidBrush(Enabled ? Color.FromArgb(0, 160, 234) : Color.Silver))
            {
                e.Graphics.FillRectangle(back, ClientRectangle);
            }
            TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, Color.White,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
        }
    }
}
