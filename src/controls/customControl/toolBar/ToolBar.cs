using System.Windows.Forms;

namespace com.eldenix.www.controls.customControl.toolBar
{
    /// <summary>
    /// 工具条
    /// </summary>
    class ToolBar : Control
    {
    }
}
