using System.Windows.Forms;

namespace EvmeTor.ClientBoss
{
    /// <summary>
    /// 页签容器(页签头由窗体裁剪隐藏,只由代码切换页面)
    /// </summary>
    public class TabControlEx : TabControl
    {
    }
}
