using System.ComponentModel;
using System.Drawing;

namespace com.eldenix.www.controls.customControl.seriesButtons
{
    /// <summary>
    /// 按钮项的一个功能项（一组状态图片和文字）
    /// </summary>
    [Description("表示按钮项的一个功能项。")]
    class FunctionItem
    {
        [Description("正常状态的图片")]
        public Image NormalImage { get; set; }

        [Description("鼠标划过时的图片")]
        public Image HoverImage { get; set; }

        [Description("鼠标按下时的图片")]
        public Image PushedImage { get; set; }

        [Description("功能项上的文字")]
        public string Text { get; set; }
    }
}
