namespace com.eldenix.www.enums
{
    /// <summary>
    /// 鼠标状态
    /// </summary>
    public enum MouseState
    {
        Normal, //正常
        Move,   //划过
        Down,   //按下
        Up,     //抬起
        Leave   //离开
    }
}
