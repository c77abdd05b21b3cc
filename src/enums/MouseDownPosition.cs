namespace com.eldenix.www.enums
{
    /// <summary>
    /// 无边框窗口上鼠标按下的位置（改变窗口大小时用）
    /// </summary>
    public enum MouseDownPosition
    {
        Normal,                   //不在边框上
        leftTopAngleRectangle,    //左上角
        topBorderRectangle,       //上边框
        rightTopAngleRectangle,   //右上角
        rightBorderRectangle,     //右边框
        rightBelowAngleRectangle, //右下角
        belowBorderRectangle,     //下边框
        leftBelowAngleRectangle,  //左下角
        leftBorderRectangle       //左边框
    }
}
