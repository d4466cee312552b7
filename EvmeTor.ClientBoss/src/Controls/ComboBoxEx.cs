/*
 * Combo box that draws each list item itself as left-aligned, vertically centred text over the
 * standard background and focus rectangle; this only takes effect when DrawMode is an owner-draw
 * mode.
 */
using System.Drawing;
using System.Windows.Forms;

namespace EvmeTor.ClientBoss.Controls
{
    /// <summary>
    /// 下拉框(自绘选项,设计器设置 DrawMode 为 OwnerDrawFixed)
    /// </summary>
    public class ComboBoxEx : ComboBox
    {
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            // Index is -1 when there is no item to draw, so only the background and focus are
            // painted.
            if (e.Index >= 0)
            {
                var text = GetItemText(Items[e.Index]);
                TextRenderer.DrawText(e.Graphics, text, e.Font ?? Font, e.Bounds, e.ForeColor,
                    TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
            }
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }
    }
}
