/*
 * Draws a horizontal strip of image buttons, initially a minimize and a close button, and raises
 * ClickEvent with the clicked button's position and its current function index. OnPaint lays out
 * each ButtonItem from the padding origin and stores its rectangle on the item. The mouse handlers
 * hit-test against those stored rectangles, set each item's MouseState and invalidate it, and the
 * next paint picks the normal, hover or pushed image from that state. Hit testing therefore
 * depends on at least one paint having run since the layout last changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using com.eldenix.www.enums;
using System.ComponentModel;
using com.eldenix.www.controls.customControl.seriesButtons;
using com.eldenix.www.resources.getTools;
using System.Drawing.Drawing2D;

namespace com.eldenix.www.controls.customControl
{
    /**
     * 此控件为最小化-关闭窗口的控件组合。
     * 旨在为项目中的控件开发处理效率；
     */ 
    [Description("常用的多功能按钮工具条。"), DefaultEvent("ClickEvent"), ToolboxBitmap(typeof(Button)), DefaultProperty("ButtonItems")]
    class MinCloseSeriesButtons : Control
    {
        /// <summary>
        /// Created and filled on first access through ButtonItems; OnMouseUp reads the field
        /// directly, after the property has already created it in its loop.
        /// </summary>
        List<seriesButtons.ButtonItem> buttonItemCollection;
        /// <summary>
        /// Every button is drawn at this size whatever its images measure; with 40x25 and ItemSpace
        /// 0 the two default buttons span exactly the 80x25 DefaultSize.
        /// </summary>
        Size buttonSize = new Size(40, 25);
        /// <summary>
        /// Gap in pixels added after each button when laying out left to right.
        /// </summary>
        int itemSpace = 0;

        public MinCloseSeriesButtons()
            : base()
        {
            // SupportsTransparentBackColor must be set before BackColor is made Transparent below,
            // since WinForms rejects a transparent back color otherwise; double buffering keeps
            // the frequent per-button invalidations from flickering.
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.Selectable |
                 ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.Opaque, false);
            UpdateStyles();
            this.BackColor = Color.Transparent;
        }

        #region 属性
        public List<ButtonItem> ButtonItems
        {
            get
            {
                if (this.buttonItemCollection == null)
                {
                    // The field is assigned before initButtonItems runs because that method adds
                    // through this property; calling it first would re-enter this branch and
                    // recurse.
                    this.buttonItemCollection = new List<seriesButtons.ButtonItem>();
                    initButtonItems();
                }
                return buttonItemCollection;
            }
        }

        [Description("按钮的大小")]
        public Size ButtonSize
        {
            get { return this.buttonSize; }
            set
            {
                // Only a repaint is needed, since OnPaint recomputes every rectangle from this
                // size; hit testing follows the new size after that paint.
                this.buttonSize = value;
                Invalidate();
            }
        }
        [Description("按钮之间的间隔")]
        public int ItemSpace
        {
            get { return this.itemSpace; }
            set
            {
                this.itemSpace = value;
                Invalidate();
            }
        }
        #endregion

        protected override Size DefaultSize
        {
            get
            {
                return new Size(80, 25);
            }
        }


        public delegate void ClickEventEntrust(object sender, ClickEventArgs e);
        /// <summary>
        /// Carries the position of the clicked button in ButtonItems and the FunctionIndex that
        /// button had when the mouse was released.
        /// </summary>
        public class ClickEventArgs : EventArgs
        {
            private int buttonIndex;
            private int functionIndex;
            public ClickEventArgs(int buttonIndex, int functionIndex)
            {
                this.buttonIndex = buttonIndex;
                this.functionIndex = functionIndex;
            }
            public int ButtonIndex { get { return buttonIndex; } }
            public int FunctionIndex { get { return functionIndex; } }
        }
        [Description("单击按钮引发的事件")]
        public event ClickEventEntrust ClickEvent;

        #region 覆盖Control的方法
        /// <summary>
        /// Raises ClickEvent only when a handler is attached.
        /// </summary>
        protected virtual void onClickEvent(ClickEventArgs e)
        {
            if (ClickEvent != null)
                ClickEvent(this, e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;

            // Layout starts at the top-left padding and moves right; with Padding.Left 5, width 40
            // and ItemSpace 2 the buttons start at x = 5, 47, 89.
            int xIndent = this.Padding.Left;
            int yIndent = this.Padding.Top;
            bool buttonEntered = false;

            foreach (seriesButtons.ButtonItem item in this.ButtonItems)
            {
                Rectangle rect = new Rectangle(xIndent, yIndent, buttonSize.Width, buttonSize.Height);
                // Stored on the item because the mouse handlers hit-test against it, so they only
                // see positions from the most recent paint.
                item.Rectangle = rect;
                // The cursor is chosen from the live mouse position rather than MouseState, and
                // only enabled buttons count.
                Point point = this.PointToClient(Control.MousePosition);
                if (item.Enabled && item.Rectangle.Contains(point))
                {
                    buttonEntered = true;
                }
                try
                {
                    // ElementAt throws when FunctionIndex is outside the item's functions; the
                    // catch below then skips drawing this button, while its rectangle is already
                    // set and xIndent still advances.
                    FunctionItem functionItem = item.FunctionItemCollection.ElementAt(item.FunctionIndex);
                    if (item.Enabled)
                    {
                        // Up shares the hover image because the pointer is still over the button
                        // after release.
                        if (item.MouseState == MouseState.Move || item.MouseState == MouseState.Up)
                        {
                            g.DrawImage(functionItem.HoverImage, rect);
                        }
                        else if (item.MouseState == MouseState.Down)
                        {
                            g.DrawImage(functionItem.PushedImage, rect);
                        }
                        else
                        {
                            g.DrawImage(functionItem.NormalImage, rect);
                        }
                    }
                    else
                    {
                        // Disabled buttons get a grayscale copy of the normal image, rebuilt on
                        // every paint and disposed right after drawing.
                        using (Bitmap grayImage = getGrayImage(functionItem.NormalImage))
                        {
                            g.DrawImage(grayImage, rect);
                        }
                    }
                    if (!string.IsNullOrEmpty(functionItem.Text))
                    {
                        TextFormatFlags flags = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter;
                        // Text is centred over the image in the control's Font and ForeColor.
                        TextRenderer.DrawText(g, functionItem.Text, this.Font, item.Rectangle, this.ForeColor, flags);
                    }
                }
                catch (Exception)
                {
                }
                xIndent += rect.Width + itemSpace;
            }

            if (buttonEntered)
            {
                this.Cursor = Cursors.Hand;
            }
            else
            {
                this.Cursor = Cursors.Default;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            foreach (seriesButtons.ButtonItem item in this.ButtonItems)
            {
                if (item.Rectangle.Contains(e.Location))
                {
                    // A pressed button keeps Down while the mouse moves in or out, so it shows the
                    // pushed image until release; every button's rectangle is invalidated on each
                    // move regardless.
                    if (item.MouseState != MouseState.Move && item.MouseState != MouseState.Down)
                    {
                        item.MouseState = MouseState.Move;
                    }
                    this.Invalidate(item.Rectangle);
                }
                else
                {
                    if (item.MouseState != MouseState.Leave && item.MouseState != MouseState.Down)
                    {
                        item.MouseState = MouseState.Leave;
                    }
                    this.Invalidate(item.Rectangle);
                }
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            foreach (seriesButtons.ButtonItem item in this.ButtonItems)
            {
                // Leaving the control resets every button, a pressed one included.
                item.MouseState = MouseState.Leave;
                this.Invalidate(item.Rectangle);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            foreach (seriesButtons.ButtonItem item in this.ButtonItems)
            {
                if (item.Rectangle.Contains(e.Location))
                {
                    // Only the button under the pointer is marked Down; every other button is
                    // reset to Leave.
                    item.MouseState = MouseState.Down;
                    this.Invalidate(item.Rectangle);
                }
                else
                {
                    item.MouseState = MouseState.Leave;
                    this.Invalidate(item.Rectangle);
                }
            }
        }
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            foreach (seriesButtons.ButtonItem item in this.ButtonItems)
            {
                if (item.Rectangle.Contains(e.Location))
                {
                    // Whether a click fires is decided only by where the mouse is released; the
                    // button's earlier state is not checked.
                    item.MouseState = MouseState.Up;
                    this.Invalidate(item.Rectangle);
                    if (item.Enabled)
                    {
                        // The index is the button's position in the list, so the minimize button
                        // reports 0 and the close button 1.
                        int buttonIndex = buttonItemCollection.IndexOf(item);

                        int functionIndex = item.FunctionIndex;
                        ClickEventArgs arg = new ClickEventArgs(buttonIndex, functionIndex);
                        this.onClickEvent(arg);
                    }
                }
                else
                {
                    item.MouseState = MouseState.Leave;
                    this.Invalidate(item.Rectangle);
                }
            }
        }
        #endregion

        /// <summary>
        /// Builds two buttons with one function each, images loaded from embedded resources by
        /// name; FunctionIndex stays at its default, which has to address that single function for
        /// the images to draw.
        /// </summary>
        private void initButtonItems()
        {
            ButtonItem buttonMini = new ButtonItem();
            FunctionItem miniFunction = new FunctionItem();
            miniFunction.NormalImage = AssemblyHelper.GetImage("resources.seriesButtons.btn_mini_normal.png");
            miniFunction.HoverImage = AssemblyHelper.GetImage("resources.seriesButtons.btn_mini_highlight.png");
            miniFunction.PushedImage = AssemblyHelper.GetImage("resources.seriesButtons.btn_mini_down.png");
            buttonMini.FunctionItemCollection.Add(miniFunction);
            this.ButtonItems.Add(buttonMini);

            ButtonItem buttonClose = new ButtonItem();
            FunctionItem closeFunction = new FunctionItem();
            closeFunction.NormalImage = AssemblyHelper.GetImage("resources.seriesButtons.btn_close_normal.png");
            closeFunction.HoverImage = AssemblyHelper.GetImage("resources.seriesButtons.btn_close_highlight.png");
            closeFunction.PushedImage = AssemblyHelper.GetImage("resources.seriesButtons.btn_close_down.png");
            buttonClose.FunctionItemCollection.Add(closeFunction);
            this.ButtonItems.Add(buttonClose);
        }

        /// <summary>
        /// Returns a new bitmap the caller must dispose; the source must really be a Bitmap because
        /// of the cast.
        /// </summary>
        private Bitmap getGrayImage(Image img)
        {
            // Fixed at 2, so the weighted sum is used: (100, 50, 200) gives 70 + 10 + 20 = 100,
            // and pure white gives 178 + 51 + 25 = 254 after truncating each term.
            int level = 2;
            Bitmap bitmapGray = new Bitmap(img.Width, img.Height);
            Bitmap bitmap = (Bitmap)img;
            Color color;
            for (int x = 0; x < img.Width; x++)
            {
                for (int y = 0; y < img.Height; y++)
                {
                    color = bitmap.GetPixel(x, y);
                    int gray = 0;
                    int r, g, b;
                    r = color.R; g = color.G; b = color.B;
                    switch (level)
                    {
                        case 0:
                            gray = (r + g + b) / 3;
                            break;
                        case 1:
                            gray = r > g ? r : g;
                            gray = gray > b ? gray : b;
                            break;
                        case 2:
                            gray = (int)(0.7 * r) + (int)(0.2 * g) + (int)(0.1 * b);
                            break;
                    }
                    // Alpha is copied from the source, so transparent areas stay transparent.
                    bitmapGray.SetPixel(x, y, Color.FromArgb(color.A, gray, gray, gray));
                }
            }
            return bitmapGray;
        }
    }
}
