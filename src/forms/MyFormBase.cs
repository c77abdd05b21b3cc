/*
 * Lets a borderless WinForms window be moved and resized with the mouse. A band intervalSpace
 * pixels wide around the window is split into eight hit rectangles (four corners, four edges), and
 * the area inside it is the work rectangle. OnMouseDown records which region was pressed and
 * where. OnMouseMove then either drags the whole window or changes its size and location for the
 * pressed edge, and sets the resize cursor while nothing is held. OnMouseUp and OnSizeChanged
 * rebuild the rectangles through initRectangle, because they are computed from the current Width
 * and Height.
 */
using com.eldenix.www.enums;
using com.eldenix.www.Properties;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace com.eldenix.www.forms
{
    /// <summary>
    /// A base form meant to be derived from; the mouse overrides call their base methods first, so
    /// mouse events raised to subscribers still fire.
    /// </summary>
    public class MyFormBase : Form
    {
        #region 变量
        /// <summary>
        /// The eight rectangles below are in client coordinates and built only by initRectangle.
        /// Together with workRectangle they tile the form without overlapping.
        /// </summary>
        Rectangle leftTopAngleRectangle;//左上角矩形
        Rectangle topBorderRectangle;   //上边框矩形
        Rectangle rightTopAngleRectangle;//右上角矩形
        Rectangle rightBorderRectangle; //右边框角矩形
        Rectangle rightBelowAngleRectangle; //右下角矩形
        Rectangle belowBorderRectangle; //下边框矩形
        Rectangle leftBelowAngleRectangle; //左下角矩形
        Rectangle leftBorderRectangle; //左边框矩形
        /// <summary>
        /// 标识鼠标左键按下
        /// </summary>
        bool mouseDownFlag = false;
        //记录鼠标左键按下后位置
        int mouseX;
        int mouseY;

        //定位窗口位置
        int dragMouseX = 0;
        /// <summary>
        /// Press point inside the work area, set only when a press lands in workRectangle; used as
        /// the fixed offset for dragging.
        /// </summary>
        int dragMouseY = 0;

        /// <summary>
        /// Keeps its last value after release; it is only read while mouseDownFlag is true.
        /// </summary>
        MouseDownPosition mouseDownPosition = MouseDownPosition.Normal;
        /// <summary>
        /// Normal until the first press, Down after a press in the work area, and Up after any
        /// release; only Down triggers dragging.
        /// </summary>
        MouseState _mouseState = MouseState.Normal;

        /// <summary>
        /// 间隔大小
        /// </summary>
        int intervalSpace = 3;
        /// <summary>
        /// 工作区域矩形
        /// </summary>
        Rectangle workRectangle;
        #endregion
        #region 属性
        /// <summary>
        /// Checked only in OnMouseMove, so when false, edge presses are still recorded but neither
        /// resize nor change the cursor.
        /// </summary>
        bool _isResize = true;
        bool _maximizeIsFullScreen = false;
        /// <summary>
        /// 是否允许改变窗口大小
        /// </summary>
        [DefaultValue(true)]
        [Description("是否允许改变窗口大小")]
        virtual public bool IsResize
        {
            get { return this._isResize; }
            set
            {
                this._isResize = value;
            }
        }
        /// <summary>
        /// 最大化时是否全屏显示，默认值为‘false’
        /// </summary>
        [Description("最大化时是否全屏显示，默认值为‘false’")]
        virtual public bool MaximizeIsFullScreen
        {
            get { return this._maximizeIsFullScreen; }
            set
            {
                this._maximizeIsFullScreen = value;
                // MaximizedBounds only takes effect on the next maximize; both branches use the
                // primary screen.
                if (value)
                {
                    //使得最大化时，可以全屏
                    this.MaximizedBounds = Screen.PrimaryScreen.Bounds;
                }
                else
                {
                    //使得最大化时，窗口不遮盖任务栏
                    this.MaximizedBounds = Screen.PrimaryScreen.WorkingArea;
                }
            }
        }

        #endregion

        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public MyFormBase()
        {
            InitializeComponent();
            // Docking and anchoring lay child controls out inside the padding, so they stay off
            // the 3-pixel band, and the form itself keeps receiving the mouse events there.
            this.Padding = new System.Windows.Forms.Padding(intervalSpace);
            //使得最大化时，窗口不遮盖任务栏
            this.MaximizedBounds = Screen.PrimaryScreen.WorkingArea;
            // Builds the hit rectangles from the initial size (284 by 262 from
            // InitializeComponent) before any resize has happened.
            initRectangle();
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MyFormBase));
            this.SuspendLayout();
            this.BackgroundImage = Resources.画布背景图片;
            this.BackgroundImageLayout = ImageLayout.Stretch;
            this.ClientSize = new Size(284, 262);
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.None;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Name = "MyFormBase";
            this.LocationChanged += new EventHandler(this.MyFormBase_LocationChanged);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// A modal form disposed inside its own ShowDialog is closed first: under Mono, disposing it
        /// while it is still open leaves the other windows disabled.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && Modal)
            {
                Close();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region 重写OnMouseMove，OnMouseDown，OnMouseUp

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // This runs whatever the WindowState or IsResize value. A single press starts either
            // dragging or resizing but not both, because the work rectangle and the edge
            // rectangles never overlap.
            if (this._mouseState == MouseState.Down)
            {
                // Moves the window by the cursor's offset from the point where it was pressed
                // inside the work area. Because the window moves along with the cursor, e.X stays
                // near dragMouseX on each following move.
                this.Location = new Point(this.Location.X + e.X - dragMouseX, this.Location.Y + e.Y - dragMouseY);
            }
            #region 改变窗口大小
            // Resizing is skipped while maximized or minimized, so the edge rectangles do nothing
            // in those states.
            if (this._isResize && this.WindowState == FormWindowState.Normal)
            {
                if (mouseDownFlag)
                { //当鼠标左键按下时
                    int tempWidth, tempHeight;
                    // mouseX and mouseY hold the last cursor position used. For right and bottom
                    // edges the window grows under a cursor that moves in client coordinates, so
                    // the anchor is advanced to e.X or e.Y after each step. For left and top edges
                    // the Location shifts with the cursor instead, so the client coordinate
                    // returns near the anchor and the anchor is left unchanged.
                    switch (mouseDownPosition)
                    {
                        case MouseDownPosition.leftTopAngleRectangle: //当按下位置是左上角时
                            // Example: the anchor is (1,1) on a 300x200 window and the cursor
                            // moves to (-9,-4). Width becomes 310 and height 205, and the window
                            // shifts 10 left and 5 up, so the bottom-right corner stays put.
                            tempWidth = this.Width + mouseX - e.X;
                            tempHeight = this.Height + mouseY - e.Y;
                            // A width of 200 or less, or a height of 20 or less, is rejected for
                            // that axis. The edge then stops following the cursor, but the other
                            // axis can still change.
                            if (tempWidth > 200)
                            {
                                this.Width = tempWidth;
                                this.Location = new Point(this.Location.X + e.X - mouseX, this.Location.Y);
                            }
                            if (tempHeight > 20)
                            {
                                this.Height = tempHeight;
                                this.Location = new Point(this.Location.X, this.Location.Y + e.Y - mouseY);
                            }
                            break;
                        case MouseDownPosition.topBorderRectangle: //当按下位置是上边框时
                            tempHeight = this.Height + mouseY - e.Y;
                            if (tempHeight > 20)
                            {
                                this.Height = tempHeight;
                                this.Location = new Point(this.Location.X, this.Location.Y + e.Y - mouseY);
                            }
                            break;
                        case MouseDownPosition.rightTopAngleRectangle: //当按下位置是右上角时
                            tempWidth = this.Width + e.X - mouseX;
                            tempHeight = this.Height + mouseY - e.Y;
                            if (tempWidth > 200)
                            {
                                this.Width = tempWidth;
                                // Example: the anchor is 297 on width 300 and the cursor reaches
                                // 310. Width becomes 313 and the anchor becomes 310, so the next
                                // move only adds the new distance.
                                mouseX = e.X;
                            }
                            if (tempHeight > 20)
                            {
                                this.Height = tempHeight;
                                this.Location = new Point(this.Location.X, this.Location.Y + e.Y - mouseY);
                            }
                            break;
                        case MouseDownPosition.rightBorderRectangle: //当按下位置是右边框时
                            tempWidth = this.Width + e.X - mouseX;
                            if (tempWidth > 200)
                            {
                                this.Width = tempWidth;
                                mouseX = e.X;
                            }
                            break;
                        case MouseDownPosition.rightBelowAngleRectangle: //当按下位置是右下角时
                            tempWidth = this.Width + e.X - mouseX;
                            tempHeight = this.Height + e.Y - mouseY;
                            if (tempWidth > 200)
                            {
                                this.Width = tempWidth;
                                mouseX = e.X;
                            }
                            if (tempHeight > 20)
                            {
                                this.Height = tempHeight;
                                mouseY = e.Y;
                            }
                            break;
                        case MouseDownPosition.belowBorderRectangle: //当按下位置是下边框时
                            tempHeight = this.Height + e.Y - mouseY;
                            if (tempHeight > 20)
                            {
                                this.Height = tempHeight;
                                mouseY = e.Y;
                            }
                            break;
                        case MouseDownPosition.leftBelowAngleRectangle: //当按下位置是左下边框时
                            tempWidth = this.Width + mouseX - e.X;
                            tempHeight = this.Height + e.Y - mouseY;
                            if (tempWidth > 200)
                            {
                                this.Width = tempWidth;
                                this.Location = new Point(this.Location.X + e.X - mouseX, this.Location.Y);
                            }
                            if (tempHeight > 20)
                            {
                                this.Height = tempHeight;
                                mouseY = e.Y;
                            }
                            break;
                        case MouseDownPosition.leftBorderRectangle: //当按下位置是左边框时
                            // Example: the anchor is 1 and the cursor moves to 6. tempWidth is
                            // 295, and Location.X grows by 5, so the right edge stays fixed.
                            tempWidth = this.Width + mouseX - e.X;
                            if (tempWidth > 200)
                            {
                                this.Width = tempWidth;
                                this.Location = new Point(this.Location.X + e.X - mouseX, this.Location.Y);
                            }
                            break;
                    }
                }
                else
                {
                    //当用户选择窗口边缘，改变窗口大小
                    if (leftTopAngleRectangle.Contains(e.Location))
                    {
                        this.Cursor = Cursors.SizeNWSE;
                    }
                    else if (topBorderRectangle.Contains(e.Location))
                    {
                        this.Cursor = Cursors.SizeNS;
                    }
                    else if (rightTopAngleRectangle.Contains(e.Location))
                    {
                        this.Cursor = Cursors.SizeNESW;
                    }
                    else if (rightBorderRectangle.Contains(e.Location))
                    {
                        this.Cursor = Cursors.SizeWE;
                    }
                    else if (rightBelowAngleRectangle.Contains(e.Location))
                    {
                        this.Cursor = Cursors.SizeNWSE;
                    }
                    else if (belowBorderRectangle.Contains(e.Location))
                    {
                        this.Cursor = Cursors.SizeNS;
                    }
                    else if (leftBelowAngleRectangle.Contains(e.Location))
                    {
                        this.Cursor = Cursors.SizeNESW;
                    }
                    else if (leftBorderRectangle.Contains(e.Location))
                    {
                        this.Cursor = Cursors.SizeWE;
                    }
                    else
                    {
                        // Outside every edge rectangle, and so also over the work area, the cursor
                        // goes back to the default.
                        this.Cursor = Cursors.Default;
                    }
                }
            }
            #endregion
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // The work-area test and the edge tests are independent. Because the regions are
            // disjoint, at most one of them matches a given point.
            if (workRectangle.Contains(e.Location))
            {
                this._mouseState = MouseState.Down;
                this.dragMouseX = e.X;
                this.dragMouseY = e.Y;
            }
            // Every branch stores the same anchor. Only the recorded position differs, and that
            // later picks the case in OnMouseMove.
            if (leftTopAngleRectangle.Contains(e.Location)) //当鼠标在左上角按下左键
            {
                mouseDownFlag = true;
                mouseX = e.X;
                mouseY = e.Y;
                mouseDownPosition = MouseDownPosition.leftTopAngleRectangle;
            }
            else if (topBorderRectangle.Contains(e.Location)) //当鼠标在上边框按下左键
            {
                mouseDownFlag = true;
                mouseX = e.X;
                mouseY = e.Y;
                mouseDownPosition = MouseDownPosition.topBorderRectangle;
            }
            else if (rightTopAngleRectangle.Contains(e.Location)) //当鼠标在右上角按下左键
            {
                mouseDownFlag = true;
                mouseX = e.X;
                mouseY = e.Y;
                mouseDownPosition = MouseDownPosition.rightTopAngleRectangle;
            }
            else if (rightBorderRectangle.Contains(e.Location)) //当鼠标在右边框按下左键
            {
                mouseDownFlag = true;
                mouseX = e.X;
                mouseY = e.Y;
                mouseDownPosition = MouseDownPosition.rightBorderRectangle;
            }
            else if (rightBelowAngleRectangle.Contains(e.Location)) //当鼠标在右下角按下左键
            {
                mouseDownFlag = true;
                mouseX = e.X;
                mouseY = e.Y;
                mouseDownPosition = MouseDownPosition.rightBelowAngleRectangle;
            }
            else if (belowBorderRectangle.Contains(e.Location)) //当鼠标在下边框按下左键
            {
                mouseDownFlag = true;
                mouseX = e.X;
                mouseY = e.Y;
                mouseDownPosition = MouseDownPosition.belowBorderRectangle;
            }
            else if (leftBelowAngleRectangle.Contains(e.Location)) //当鼠标在左下角按下左键
            {
                mouseDownFlag = true;
                mouseX = e.X;
                mouseY = e.Y;
                mouseDownPosition = MouseDownPosition.leftBelowAngleRectangle;
            }
            else if (leftBorderRectangle.Contains(e.Location)) //当鼠标在左边框按下左键
            {
                mouseDownFlag = true;
                mouseX = e.X;
                mouseY = e.Y;
                mouseDownPosition = MouseDownPosition.leftBorderRectangle;
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // Any release ends both dragging and resizing, even when the press started neither.
            this.mouseDownFlag = false;
            this._mouseState = MouseState.Up;
            // Rebuilds the rectangles after an edge resize. OnSizeChanged already does this for
            // every size change, so it matters when the size did not change.
            initRectangle();
        }

        /// <summary>
        /// The hit rectangles follow every size change: a derived form's own size, maximize,
        /// restore and edge resizing.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // Without this, the edge rectangles would keep the old Width and Height and hit tests
            // would miss the new borders.
            initRectangle();
        }

        /// <summary>
        /// 鼠标离开窗口
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            // While a resize is held, the cursor can leave the form, and the resize cursor is kept
            // until release.
            if (!this.mouseDownFlag)
                this.Cursor = Cursors.Default;
        }
        #endregion

        /// <summary>
        /// 消除闪烁
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams param = base.CreateParams;
                param.Style |= 0x20000; // 反闪烁，WS_MINIMIZEBOX

                // CreateParams is read when the window handle is created, so the composited style
                // applies at run time and is left out in the designer.
                if (!this.DesignMode)
                {
                    param.ExStyle |= 0x02000000; // 反闪烁，WS_EX_COMPOSITED
                }
                return param;
            }
        }

        /// <summary>
        /// 初始化表示窗口形状的矩阵
        /// </summary>
        void initRectangle()
        {
            // With intervalSpace 3 and a 300x200 window, the work area is (3,3,294,194), the top
            // border is (3,0,294,3), the right border is (297,3,3,194), and each corner is a 3x3
            // square.
            workRectangle = new Rectangle(intervalSpace, intervalSpace, this.Width - intervalSpace * 2, this.Height - intervalSpace * 2);
            leftTopAngleRectangle = new Rectangle(0, 0, intervalSpace, intervalSpace);
            topBorderRectangle = new Rectangle(intervalSpace, 0, this.Width - intervalSpace * 2, intervalSpace);
            rightTopAngleRectangle = new Rectangle(this.Width - intervalSpace, 0, intervalSpace, intervalSpace);
            rightBorderRectangle = new Rectangle(this.Width - intervalSpace, intervalSpace, intervalSpace, this.Height - intervalSpace * 2);
            rightBelowAngleRectangle = new Rectangle(this.Width - intervalSpace, this.Height - intervalSpace, intervalSpace, intervalSpace);
            belowBorderRectangle = new Rectangle(intervalSpace, this.Height - intervalSpace, this.Width - intervalSpace * 2, intervalSpace);
            leftBelowAngleRectangle = new Rectangle(0, this.Height - intervalSpace, intervalSpace, intervalSpace);
            leftBorderRectangle = new Rectangle(0, intervalSpace, intervalSpace, this.Height - intervalSpace * 2);

        }
        /// <summary>
        /// 重新绘制整个来之（防止因最大化和标准状态切换而没有重新绘制窗口）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MyFormBase_LocationChanged(object sender, EventArgs e)
        {
            // Refresh repaints synchronously, so each step of a drag or a left or top resize that
            // changes Location triggers a full repaint.
            this.Refresh();
        }
    }
}
