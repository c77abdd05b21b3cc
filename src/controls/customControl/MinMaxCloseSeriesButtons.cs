/*
 * Draws a horizontal strip of owner-painted buttons, by default minimize, maximize/restore and
 * close, and reports clicks through ClickEvent. Each paint lays the ButtonItems out left to right
 * from the padding corner and stores each item's rectangle on the item. The mouse handlers
 * hit-test against those stored rectangles, update each item's MouseState and invalidate it, and
 * the next paint draws the image that matches that state. A button can hold several FunctionItems,
 * and only the one at its FunctionIndex is drawn, which is how one slot shows either maximize or
 * restore. Disabled buttons are drawn from a grayscale copy of their normal image.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using com.eldenix.www.enums;
using com.eldenix.www.controls.customControl.seriesButtons;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using com.eldenix.www.resources.getTools;

namespace com.eldenix.www.controls.customControl
{
    /// <summary>
    /// 最小化，最大化，还原和关闭按钮集合控件
    /// </summary>
    [DefaultEvent("ClickEvent")]
    [Description("常用的多功能按钮工具条。")]
    [DefaultProperty("ButtonItems")]
    [ToolboxBitmap(typeof(Button))]
    class MinMaxCloseSeriesButtons : Control
    {
        #region 属性定义

        /// <summary>
        /// Shared by every button in the layout. With the default 40x25, three buttons with no gap
        /// and no padding fill the 120x25 default control size exactly.
        /// </summary>
        private Size buttonSize = new Size(40, 25);
        /// <summary>
        /// Horizontal gap in pixels added after each button during layout; 0 makes the buttons
        /// touch.
        /// </summary>
        private int itemSpace = 0;
        /// <summary>
        /// Created lazily by ButtonItems and null until that getter is first read.
        /// </summary>
        private List<ButtonItem> buttonItemCollection;
        /// <summary>
        /// 按钮集合
        /// </summary>
        public List<ButtonItem> ButtonItems
        {
            get
            {
                // The empty list must be assigned before initButtonItems runs. initButtonItems
                // adds through ButtonItems itself, and because the field is already non-null, that
                // inner call returns the list instead of starting initialization again.
                if (buttonItemCollection == null)
                {
                    buttonItemCollection = new List<ButtonItem>();
                    initButtonItems();
                }
                return buttonItemCollection;
            }
        }
        /// <summary>
        /// 按钮大小
        /// </summary>
        [Description("按钮的大小")]
        public Size ButtonSize
        {
            get { return this.buttonSize; }
            // Invalidate forces a repaint, and the paint is where button rectangles are recomputed
            // from the new size.
            set { this.buttonSize = value; this.Invalidate(); }
        }
        /// <summary>
        /// 按钮之间的间隔
        /// </summary>
        [Description("按钮之间的间隔")]
        public int ItemSpace
        {
            get { return this.itemSpace; }
            // Repainting applies the new spacing, because rectangles are laid out again in
            // OnPaint.
            set { this.itemSpace = value; this.Invalidate(); }
        }

        /// <summary>
        /// 120x25 equals three default 40x25 buttons with zero spacing and no padding.
        /// </summary>
        protected override Size DefaultSize
        {
            get
            {
                return new Size(120, 25);
            }
        }
        #endregion
        #region 事件定义

        /// <summary>
        /// 单击事件引发的参数
        /// </summary>
        public class ClickEventArgs : EventArgs
        {
            /// <summary>
            /// Position of the clicked button in ButtonItems; with the default items 0 is minimize,
            /// 1 is maximize/restore and 2 is close.
            /// </summary>
            private int buttonIndex;
            /// <summary>
            /// Index of the FunctionItem shown on that button at release; for the default middle
            /// button 0 is maximize and 1 is restore.
            /// </summary>
            private int functionIndex;
            public ClickEventArgs(int buttonIndex, int functionIndex)
            {
                this.buttonIndex = buttonIndex;
                this.functionIndex = functionIndex;
            }
            public int ButtonIndex { get { return this.buttonIndex; } }
            public int FunctionIndex { get { return this.functionIndex; } }
        }

        /// <summary>
        /// Backing delegate for ClickEvent; it is null while nobody is subscribed.
        /// </summary>
        private ClickEventEntrust _clickEvent;
        [Description("单击按钮引发的事件")]
        public event ClickEventEntrust ClickEvent
        {
            add { this._clickEvent += value; }
            remove { this._clickEvent -= value; }
        }
        public delegate void ClickEventEntrust(object sender, ClickEventArgs e);

        /// <summary>
        /// Called from OnMouseUp; the null check keeps a click with no subscribers from throwing.
        /// </summary>
        protected virtual void onClickEvent(ClickEventArgs e)
        {
            if (this._clickEvent != null)
            {
                this._clickEvent(this, e); //激发事件
            }
        }
        #endregion

        public MinMaxCloseSeriesButtons()
        {
            // UserPaint with AllPaintingInWmPaint and OptimizedDoubleBuffer lets OnPaint draw
            // everything into a buffer without flicker, and ResizeRedraw repaints on resize.
            // SupportsTransparentBackColor is required for the Transparent BackColor set below to
            // be accepted.
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.Selectable | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.Opaque, false);
            UpdateStyles();
            this.BackColor = Color.Transparent;
        }



        #region 覆盖事件

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;

            // Layout starts at the padding corner and advances by the button width plus ItemSpace.
            // For example, Padding.Left 0, width 40 and ItemSpace 0 give x = 0, 40 and 80 for
            // three buttons.
            int left = this.Padding.Left;
            int top = this.Padding.Top;
            bool buttonEnterd = false;
            foreach (ButtonItem buttonItem in this.ButtonItems)
            {
                Rectangle rect = new Rectangle(left, top, buttonSize.Width, buttonSize.Height);  //按钮的区域
                // The mouse handlers hit-test against this stored rectangle, so hit areas follow
                // the last painted layout.
                buttonItem.Rectangle = rect;
                // The pointer position is read directly from the screen, so the hand-cursor
                // decision is made again on every paint.
                Point point = this.PointToClient(System.Windows.Forms.Control.MousePosition);
                if (buttonItem.Enabled && buttonItem.Rectangle.Contains(point))
                {
                    buttonEnterd = true;
                }

                //按钮的功能集合,显示功能集合中指定索引的功能!
                try
                {
                    // ElementAt picks the FunctionItem named by FunctionIndex. An index outside
                    // the collection, or a null image passed to DrawImage, throws; the empty catch
                    // below then skips the rest of this button while layout continues.
                    var functionItem = buttonItem.FunctionItemCollection.ElementAt(buttonItem.FunctionIndex);
                    if (buttonItem.Enabled)
                    {
                        // Up is drawn with the hover image, because after release the pointer is
                        // still over the button.
                        if (buttonItem.MouseState == MouseState.Move || buttonItem.MouseState == MouseState.Up)
                        {
                            g.DrawImage(functionItem.HoverImage, rect);
                        }
                        else if (buttonItem.MouseState == MouseState.Down)
                        {
                            g.DrawImage(functionItem.PushedImage, rect);
                        }
                        else
                        {
                            g.DrawImage(functionItem.NormalImage, rect);
                        }
                    }
                    else  //显示图片的灰色!
                    {
                        // The gray copy is built on every paint of a disabled button and disposed
                        // right after drawing.
                        using (Bitmap grayImage = getGrayImage(functionItem.NormalImage))
                        {
                            g.DrawImage(grayImage, rect);
                        }
                    }

                    // Text is centred over the image inside the button rectangle, using the
                    // control's Font and ForeColor.
                    if (!String.IsNullOrEmpty(functionItem.Text))
                    {
                        TextFormatFlags flags = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter;
                        TextRenderer.DrawText(g, functionItem.Text, this.Font, buttonItem.Rectangle, this.ForeColor, flags);
                    }
                }
                catch (Exception) { }

                // The advance still happens when drawing failed, so one broken button does not
                // shift the positions of the others.
                left = left + rect.Width + this.itemSpace;
            }
            // The hand cursor shows only when the pointer is over an enabled button.
            if (buttonEnterd)
            {
                this.Cursor = Cursors.Hand;
            }
            else
            {
                this.Cursor = Cursors.Default;
            }

        }


        /// <summary>
        /// Each item moves between Move and Leave by hit-testing the pointer, but Down is left
        /// untouched, so a pressed button keeps its pushed image while the pointer is dragged off
        /// it. Every button is invalidated on every move, which also refreshes the cursor choice
        /// made in OnPaint.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            foreach (ButtonItem buttonItem in this.ButtonItems)
            {
                if (buttonItem.Rectangle.Contains(e.Location))
                {
                    if (buttonItem.MouseState != MouseState.Move && buttonItem.MouseState != MouseState.Down)
                    {
                        buttonItem.MouseState = MouseState.Move;
                    }
                    this.Invalidate(buttonItem.Rectangle);
                }
                else
                {
                    if (buttonItem.MouseState != MouseState.Leave && buttonItem.MouseState != MouseState.Down)
                    {
                        buttonItem.MouseState = MouseState.Leave;
                    }
                    this.Invalidate(buttonItem.Rectangle);
                }
            }
        }

        /// <summary>
        /// Leaving the control resets every item to Leave, including one that is Down, so each
        /// returns to its normal image.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            foreach (ButtonItem buttonItem in this.ButtonItems)
            {
                buttonItem.MouseState = MouseState.Leave;
                this.Invalidate(buttonItem.Rectangle);
            }
        }

        /// <summary>
        /// Only the item under the pointer becomes Down; all others are reset to Leave.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            foreach (ButtonItem buttonItem in this.ButtonItems)
            {
                if (buttonItem.Rectangle.Contains(e.Location))
                {
                    buttonItem.MouseState = MouseState.Down;
                    this.Invalidate(buttonItem.Rectangle);
                }
                else
                {
                    buttonItem.MouseState = MouseState.Leave;
                    this.Invalidate(buttonItem.Rectangle);
                }
            }

        }

        /// <summary>
        /// The release position decides which button is clicked. A disabled button under the
        /// pointer still changes state but raises no event.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            foreach (ButtonItem buttonItem in this.ButtonItems)
            {
                if (buttonItem.Rectangle.Contains(e.Location))
                {
                    buttonItem.MouseState = MouseState.Up;
                    this.Invalidate(buttonItem.Rectangle);
                    if (buttonItem.Enabled)
                    {
                        // The field is read directly here; it is non-null because the foreach
                        // above already went through ButtonItems.
                        int buttonIndex = buttonItemCollection.IndexOf(buttonItem, 0);  //按钮的索引!
                        int functionIndex = buttonItem.FunctionIndex;
                        ClickEventArgs args = new ClickEventArgs(buttonIndex, functionIndex);  //引发的事件参数!
                        this.onClickEvent(args);
                    }
                }
                else
                {
                    buttonItem.MouseState = MouseState.Leave;
                    this.Invalidate(buttonItem.Rectangle);
                }
            }
        }
        #endregion

        #region 方法定义

        /// <summary>
        /// 初始化添加按钮
        /// </summary>
        private void initButtonItems()
        {
            // Builds the three default buttons in this order, each FunctionItem taking its normal,
            // hover and pushed images from embedded resources through AssemblyHelper.GetImage.
            ButtonItem buttonMini = new ButtonItem();
            FunctionItem miniFunction = new FunctionItem();
            miniFunction.NormalImage = AssemblyHelper.GetImage("resources.seriesButtons.btn_mini_normal.png");
            miniFunction.HoverImage = AssemblyHelper.GetImage("resources.seriesButtons.btn_mini_highlight.png");
            miniFunction.PushedImage = AssemblyHelper.GetImage("resources.seriesButtons.btn_mini_down.png");
            buttonMini.FunctionItemCollection.Add(miniFunction);
            ButtonItems.Add(buttonMini);

            ButtonItem buttonMaxRes = new ButtonItem();
            FunctionItem maxFunction = new FunctionItem();
            maxFunction.NormalImage = AssemblyHelper.GetImage("resources.seriesButtons.btn_max_normal.png");
            maxFunction.HoverImage = AssemblyHelper.GetImage("resources.seriesButtons.btn_max_highlight.png");
            maxFunction.PushedImage = AssemblyHelper.GetImage("resources.seriesButtons.btn_max_down.png");
            buttonMaxRes.FunctionItemCollection.Add(maxFunction);
            // Second function of the middle button; the button's FunctionIndex chooses which one
            // is shown, 0 for maximize and 1 for restore.
            FunctionItem resFunction = new FunctionItem();
            resFunction.NormalImage = AssemblyHelper.GetImage("resources.seriesButtons.btn_restore_normal.png");
            resFunction.HoverImage = AssemblyHelper.GetImage("resources.seriesButtons.btn_restore_highlight.png");
            resFunction.PushedImage = AssemblyHelper.GetImage("resources.seriesButtons.btn_restore_down.png");
            buttonMaxRes.FunctionItemCollection.Add(resFunction);
            ButtonItems.Add(buttonMaxRes);

            ButtonItem buttonClose = new ButtonItem();
            FunctionItem closeFunciton = new FunctionItem();
            closeFunciton.NormalImage = AssemblyHelper.GetImage("resources.seriesButtons.btn_close_normal.png");
            closeFunciton.HoverImage = AssemblyHelper.GetImage("resources.seriesButtons.btn_close_highlight.png");
            closeFunciton.PushedImage = AssemblyHelper.GetImage("resources.seriesButtons.btn_close_down.png");
            buttonClose.FunctionItemCollection.Add(closeFunciton);
            ButtonItems.Add(buttonClose);
        }

        /// <summary>
        ///  把图片转换为灰色
        /// </summary>
        /// <param name="img"></param>
        private Bitmap getGrayImage(Image img)
        {
            // Returns a new bitmap that the caller owns and must dispose. The source is cast to
            // Bitmap so it can be read pixel by pixel with GetPixel.
            Bitmap bitmapGray = new Bitmap(img.Width, img.Height); ;

            Bitmap bitmap = (Bitmap)img;

            for (int i = 0; i < img.Width; i++)
            {
                for (int j = 0; j < img.Height; j++)
                {
                    Color color = bitmap.GetPixel(i, j);
                    int gray = 0, red = 0, green = 0, blue = 0;
                    red = color.R;
                    green = color.G;
                    blue = color.B;
                    // The switch value is the constant 2, so only the weighted case runs. Cases 0
                    // and 1 are the average and maximum methods.
                    switch (2)
                    {
                        case 0://平均值法
                            gray = (red + green + blue) / 3;
                            break;
                        case 1://最大值法
                            gray = red > green ? red : green;
                            gray = (gray > blue) ? gray : blue;
                            break;
                        case 2://加权平均值法
                            // Each weighted term is truncated separately: RGB (200, 100, 50) gives
                            // 140 + 20 + 5 = 165. The weights sum to 1.0, so gray stays within 0
                            // to 255.
                            gray = (int)(red * 0.7) + (int)(green * 0.2) + (int)(blue * 0.1);
                            break;
                    }
                    // Alpha is copied so that transparent edges of the icon stay transparent.
                    bitmapGray.SetPixel(i, j, Color.FromArgb(color.A, gray, gray, gray));
                }
            }
            return bitmapGray;
        }
    }
    #endregion
}
