using System.Windows.Forms;

namespace EvmeTor.ClientBoss.Controls
{
    /// <summary>
    /// 按钮
    /// </summary>
    public class ButtonEx : Button
    {
    }
}
