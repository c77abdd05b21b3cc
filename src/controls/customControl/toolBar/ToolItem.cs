namespace com.eldenix.www.controls.customControl.toolBar
{
    /// <summary>
    /// ToolBar 中的项
    /// </summary>
    class ToolItem
    {
    }
}
