/*
 * A WinForms tab control that paints its own tab strip. The strip has a background image across
 * the bar, separator lines between tabs and image backgrounds for the hovered and the selected
 * tab. Each tab can also show a clickable icon at its right end, an ImageList picture at its left
 * and centred text. OnPaint calls DrawBackground and then DrawTabPages, so each tab's images and
 * text land on top of the bar and the page fill. The mouse handlers record a state in _mouseState
 * and invalidate, and painting combines that state with the live cursor position to choose hover,
 * pressed or normal images. Releasing the left button over the selected tab's icon raises
 * iconButtonEvent with that tab's index.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;


namespace com.eldenix.www.controls.expandControl
{
    /// <summary>
    /// 管理并向用户显示可以包含控件和组件的相关选项卡的集合。
    /// </summary>
    [Description("管理并向用户显示可以包含控件和组件的相关选项卡的集合。")]
    [DefaultEvent("SelectedIndexChanged")]
    [DefaultProperty("TabPages")]
    [ToolboxBitmap(typeof(TabControl))]
    class MyTabControl : TabControl
    {
        #region 成员变量
        /// <summary>
        /// Loaded from the embedded resource when the control is constructed; the getter reloads it
        /// whenever the field has been set to null.
        /// </summary>
        private Image _titleBackground = resources.getTools.AssemblyHelper.GetImage("resources.tabControl.titleBackground.png");
        [Description("选项卡栏的背景图片")]
        public virtual Image TitleBackground
        {
            get
            {
                // The getter reloads the embedded image when the field is null, so assigning null
                // restores the built-in default on the next read; the painting code reads the
                // properties and gets this fallback too.
                if (this._titleBackground == null)
                {
                    this._titleBackground = resources.getTools.AssemblyHelper.GetImage("resources.tabControl.titleBackground.png");
                }
                return this._titleBackground;
            }
            set
            {
                this._titleBackground = value;
                this.Invalidate(true);
            }
        }

        /// <summary>
        /// Drawn behind a tab the cursor is over, but only when that tab is not the selected one; a
        /// null value falls back to the embedded image on the next read.
        /// </summary>
        private Image _highlightTabBackground = resources.getTools.AssemblyHelper.GetImage("resources.tabControl.highlightTabBackground.png");
        [Description("划过选项卡时的背景图片")]
        public virtual Image HighlightTabBackground
        {
            get
            {
                if (this._highlightTabBackground == null)
                {
                    this._highlightTabBackground = resources.getTools.AssemblyHelper.GetImage("resources.tabControl.highlightTabBackground.png");
                }
                return this._highlightTabBackground;
            }
            set
            {
                this._highlightTabBackground = value;
                this.Invalidate(true);
            }
        }

        /// <summary>
        /// Drawn behind the selected tab whether or not the cursor is over it, so a hovered
        /// selected tab keeps this image rather than the highlight one.
        /// </summary>
        private Image _downTabBackground = resources.getTools.AssemblyHelper.GetImage("resources.tabControl.downTabBackground.png");
        [Description("按下选项卡时的背景图片")]
        public virtual Image DownTabBackground
        {
            get
            {
                if (this._downTabBackground == null)
                {
                    this._downTabBackground = resources.getTools.AssemblyHelper.GetImage("resources.tabControl.downTabBackground.png");
                }
                return this._downTabBackground;
            }
            set
            {
                this._downTabBackground = value;
                this.Invalidate(true);
            }
        }

        /// <summary>
        /// DrawBackground fills the whole client area with this colour first while the control is
        /// enabled; a disabled control uses SystemColors.Control instead.
        /// </summary>
        private Color _backColor = Color.Transparent;
        [Description("控件的背景色")]
        public virtual Color BBackColor
        {
            get
            {
                return this._backColor;
            }
            set
            {
                this._backColor = value;
                this.Invalidate(true);
            }
        }

        /// <summary>
        /// One pen of this colour draws both the separators between tabs and the line between the
        /// bar and the page area, so the Transparent default leaves all of them invisible.
        /// </summary>
        private Color _borderColor = Color.Transparent;
        [Description("选项卡栏的下沿边框或者上边沿边框颜色和分割线的颜色")]
        public virtual Color BorderColor
        {
            get
            {
                return this._borderColor;
            }
            set
            {
                this._borderColor = value;
                this.Invalidate(true);
            }
        }

        /// <summary>
        /// Fills the page area below the bar for Top and above it for Bottom; it is painted after
        /// the separators and the border line.
        /// </summary>
        private Color _pageColor = Color.White;
        [Description("控件的选项页显示区背景色")]
        public virtual Color PageColor
        {
            get
            {
                return this._pageColor;
            }
            set
            {
                this._pageColor = value;
                this.Invalidate(true);
            }
        }

        /// <summary>
        /// Written by the mouse handlers and read by DrawTabPages to choose DownIcon. Unlike the
        /// public appearance setters, this setter invalidates only this control and not its
        /// children.
        /// </summary>
        private enums.MouseState _mouseState = enums.MouseState.Normal;
        [Description("选项卡的鼠标状态")]
        internal enums.MouseState MouseState
        {
            get
            {
                return this._mouseState;
            }
            set
            {
                this._mouseState = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// When true, each tab reserves a 16x16 square 6 pixels in from its right edge and its text
        /// is narrowed to leave room for it. OnMouseUp tests clicks against the selected tab's
        /// square.
        /// </summary>
        private bool _iconIsButton = false;
        [Description("按钮图标是否具有按钮功能")]
        public virtual bool IconIsButton
        {
            get
            {
                return this._iconIsButton;
            }
            set
            {
                this._iconIsButton = value;
                this.Invalidate(true);
            }
        }

        /// <summary>
        /// Drawn in a tab's icon square while the cursor is outside it. Its Width and Height also
        /// give the source region read from HighlightIcon and DownIcon.
        /// </summary>
        private Image _normalIcon = resources.getTools.AssemblyHelper.GetImage("resources.tabControl.normalIcon.png");
        [Description("默认按钮图标")]
        public virtual Image NormalIcon
        {
            get
            {
                if (this._normalIcon == null)
                {
                    this._normalIcon = resources.getTools.AssemblyHelper.GetImage("resources.tabControl.normalIcon.png");
                }
                return this._normalIcon;
            }
            set
            {
                this._normalIcon = value;
                this.Invalidate(true);
            }
        }

        /// <summary>
        /// Drawn in the icon square while the cursor is over it and no button is held.
        /// </summary>
        private Image _highlightIcon = resources.getTools.AssemblyHelper.GetImage("resources.tabControl.highlightIcon.png");
        [Description("划过时的按钮图标")]
        public virtual Image HighlightIcon
        {
            get
            {
                if (this._highlightIcon == null)
                {
                    this._highlightIcon = resources.getTools.AssemblyHelper.GetImage("resources.tabControl.highlightIcon.png");
                }
                return this._highlightIcon;
            }
            set
            {
                this._highlightIcon = value;
                this.Invalidate(true);
            }
        }

        /// <summary>
        /// Drawn in the icon square only while the cursor is over it and _mouseState is Down.
        /// </summary>
        private Image _downIcon = resources.getTools.AssemblyHelper.GetImage("resources.tabControl.downIcon.png");
        [Description("按下时按钮图标")]
        public virtual Image DownIcon
        {
            get
            {
                if (this._downIcon == null)
                {
                    this._downIcon = resources.getTools.AssemblyHelper.GetImage("resources.tabControl.downIcon.png");
                }
                return this._downIcon;
            }
            set
            {
                this._downIcon = value;
                this.Invalidate(true);
            }
        }
        #endregion

        #region default构造
        /// <summary>
        /// Left and Right are dropped without error and the previous value stays. The painting code
        /// treats every value other than Top the way it treats Bottom.
        /// </summary>
        [Description("确定选项卡栏的显示位置，只能为Top、Bottom两种")]
        new public TabAlignment Alignment
        {
            get
            {
                return base.Alignment;
            }
            set
            {
                if (value == TabAlignment.Top || value == TabAlignment.Bottom)
                {
                    base.Alignment = value;
                }
            }
        }

        /// <summary>
        /// UserPaint hands all drawing to OnPaint, and double buffering keeps the frequent
        /// mouse-driven repaints from flickering; UpdateStyles applies these styles to the already
        /// created window.
        /// </summary>
        public MyTabControl()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw |
                           ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint |
                           ControlStyles.DoubleBuffer | ControlStyles.OptimizedDoubleBuffer, true);

            UpdateStyles();

            // Goes through the restricted setter so that the bar starts at the top.
            Alignment = TabAlignment.Top;
        }
        #endregion

        #region 覆盖方法
        /// <summary>
        /// The smoothing, interpolation and text settings apply to every line, stretched image and
        /// string drawn afterwards. The background has to come first because the tab backgrounds
        /// and text are painted over it.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Graphics g = e.Graphics;

            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.InterpolationMode = InterpolationMode.HighQualityBilinear;
            g.TextRenderingHint = TextRenderingHint.AntiAlias;


            DrawBackground(g);
            DrawTabPages(g);
        }

        /// <summary>
        /// Only a prior release turns into Move, so dragging with a button held keeps Down and the
        /// pressed icon. The repaint on every move lets the hover highlight, which DrawTabPages
        /// computes from the live cursor position, follow the mouse; in the designer the cursor is
        /// left alone and no extra repaint is made.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            if (MouseState == enums.MouseState.Up)
            {
                MouseState = enums.MouseState.Move;
            }

            if (!DesignMode)
            {
                Cursor = Cursors.Hand;
                Invalidate();
            }
        }

        /// <summary>
        /// Leave means a hovered icon shows HighlightIcon rather than DownIcon, and the repaint
        /// redraws the hover highlight from the cursor's new position.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);

            MouseState = enums.MouseState.Leave;

            if (!DesignMode)
            {
                Cursor = Cursors.Default;
                Invalidate();
            }
        }

        /// <summary>
        /// Down makes the icon under the cursor draw DownIcon until the button is released or the
        /// mouse leaves.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            MouseState = enums.MouseState.Down;

            if (!DesignMode)
            {
                Cursor = Cursors.Hand;
                Invalidate();
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            MouseState = enums.MouseState.Up;

            // Without tab pages nothing is selected and there is no icon to hit.
            if (IconIsButton && SelectedIndex != -1)
            {
                // Uses the same formula as the icon drawing in DrawTabPages, so the hit area
                // matches the drawn square. For example, a tab rect at X=100, Y=2, 80 wide and 20
                // high gives a square at (158, 4), 16 by 16.
                Rectangle iconRectngle = new Rectangle(GetTabRect(SelectedIndex).X + GetTabRect(SelectedIndex).Width - 16 - 6,
                                                      GetTabRect(SelectedIndex).Y + (GetTabRect(SelectedIndex).Height - 16) / 2,
                                                      16, 16);

                if (iconRectngle.Contains(e.Location) && e.Button == MouseButtons.Left)
                {
                    // The event carries the selected tab's index; the check requires the left
                    // button, so right and middle releases over the icon raise nothing.
                    onIconButtonEvent(new IconButtonEventArgs(SelectedIndex));
                }
            }
        }
        #endregion

        #region 重绘控件方法
        /// <summary>
        /// Paints everything beneath the tabs in this order: the back colour, the bar image, the
        /// separators, the bar border and the page fill.
        /// </summary>
        private void DrawBackground(Graphics g)
        {
            Color backColor = Enabled ? _backColor : SystemColors.Control;

            using (SolidBrush solidBrush = new SolidBrush(backColor))
            {
                g.FillRectangle(solidBrush, ClientRectangle);
            }

            int width = ClientRectangle.Width;
            // The bar height is whatever the client area has beyond the page display area. For
            // example, a control 300 pixels high with a DisplayRectangle 270 pixels high gives a
            // 30-pixel bar.
            int height = (ClientRectangle.Height - DisplayRectangle.Height);
            Rectangle location = Rectangle.Empty;

            switch (Alignment)
            {
                case TabAlignment.Top:
                    location = new Rectangle(0, 0, width, height);
                    break;
                default:
                    // For Bottom the bar begins where the display height ends.
                    location = new Rectangle(0, DisplayRectangle.Height, width, height);
                    break;
            }

            tools.DrawHelper.RendererBackground(g, location, TitleBackground, false);

            int linePointX = 0;
            int linePointY = 0;
            // One pen serves every separator and the bar border, and is released at the end.
            Pen borderPen = new Pen(_borderColor);

            // The first tab gets a line at its right edge only, the last tab at its left edge only
            // and middle tabs at both edges; a lone tab gets none. Each line starts 3 (Top) or 7
            // (Bottom) pixels below the tab's top and is 10 pixels shorter than the tab, so a tab
            // at Y=2 that is 20 high gets a line from y=5 to y=15 for Top.
            for (int i = 0; i < TabCount; i++)
            {
                if (Alignment == TabAlignment.Top)
                {
                    linePointY = GetTabRect(i).Y + 3;
                }
                else
                {
                    linePointY = GetTabRect(i).Y + 7;
                }

                if (i == 0)
                {
                    if (TabCount > 1)
                    {
                        linePointX = GetTabRect(i).X + GetTabRect(i).Width;
                        g.DrawLine(borderPen, linePointX, linePointY, linePointX, linePointY + (GetTabRect(i).Height - 10));
                    }
                }
                else
                {
                    if (i == (TabCount - 1))
                    {
                        linePointX = GetTabRect(i).X;
                        g.DrawLine(borderPen, linePointX, linePointY, linePointX, linePointY + (GetTabRect(i).Height - 10));
                    }
                    else
                    {
                        linePointX = GetTabRect(i).X + GetTabRect(i).Width;
                        g.DrawLine(borderPen, linePointX, linePointY, linePointX, linePointY + (GetTabRect(i).Height - 10));
                        linePointX = GetTabRect(i).X;
                        g.DrawLine(borderPen, linePointX, linePointY, linePointX, linePointY + (GetTabRect(i).Height - 10));
                    }
                }
            }

            // For Top the bar/page boundary is at ItemSize.Height and the page fill runs from
            // there to the bottom. For Bottom the line sits 8 pixels below the display height and
            // the fill runs from y=0 down to Height minus ItemSize.Height.
            switch (Alignment)
            {
                case TabAlignment.Top:
                    g.DrawLine(borderPen, 0, this.ItemSize.Height, this.Width, this.ItemSize.Height);
                    using (SolidBrush solidBrush = new SolidBrush(_pageColor))
                    {
                        g.FillRectangle(solidBrush, 0, this.ItemSize.Height, this.Width, this.Height - this.ItemSize.Height);
                    }
                    break;
                default:
                    g.DrawLine(borderPen, 0, DisplayRectangle.Height + 8, this.Width, DisplayRectangle.Height + 8);
                    using (SolidBrush solidBrush = new SolidBrush(_pageColor))
                    {
                        g.FillRectangle(solidBrush, 0, 0, this.Width, this.Height - this.ItemSize.Height);
                    }
                    break;
            }
            borderPen.Dispose();
        }

        /// <summary>
        /// For each tab in turn it draws the hover or selected background, then the icon button,
        /// then the ImageList picture and finally the text, so the text ends up on top.
        /// </summary>
        private void DrawTabPages(Graphics g)
        {
            Rectangle location = Rectangle.Empty;
            // The position is read from the screen rather than from a mouse event, so every
            // repaint, whatever its cause, reflects where the cursor is now.
            Point mousePoint = this.PointToClient(Control.MousePosition);

            for (int i = 0; i < TabCount; i++)
            {
                TabPage tabPage = TabPages[i];

                if (GetTabRect(i).Contains(mousePoint) && SelectedIndex != i)
                {
                    switch (Alignment)
                    {
                        case TabAlignment.Top:
                            // The highlight rectangle is inset 1 pixel on the left and shifted up
                            // 2 for Top, or down 3 and 2 pixels shorter for Bottom.
                            location = new Rectangle(GetTabRect(i).X + 1, GetTabRect(i).Y - 2, GetTabRect(i).Width - 1, GetTabRect(i).Height);
                            break;
                        default:
                            location = new Rectangle(GetTabRect(i).X + 1, GetTabRect(i).Y + 3, GetTabRect(i).Width - 1, GetTabRect(i).Height - 2);
                            break;
                    }

                    tools.DrawHelper.RendererBackground(g, location, HighlightTabBackground, false);
                }
                else if (SelectedIndex == i)
                {
                    switch (Alignment)
                    {
                        case TabAlignment.Top:
                            // The selected background is widened by 1 pixel on the left and 2 on
                            // the right so it overlaps the neighbouring separator lines.
                            location = new Rectangle(GetTabRect(i).X - 1, GetTabRect(i).Y - 2, GetTabRect(i).Width + 3, GetTabRect(i).Height + 2);
                            break;
                        default:
                            location = new Rectangle(GetTabRect(i).X - 1, GetTabRect(i).Y + 1, GetTabRect(i).Width + 3, GetTabRect(i).Height);
                            break;
                    }

                    tools.DrawHelper.RendererBackground(g, location, DownTabBackground, false);
                }
                #region 图标按钮绘制及图标绘制
                if (IconIsButton)
                {
                    location = new Rectangle(GetTabRect(i).X + GetTabRect(i).Width - 16 - 6,
                                             GetTabRect(i).Y + (GetTabRect(i).Height - 16) / 2,
                                             16, 16);

                    // Only the icon actually under the cursor changes image; every other tab's
                    // icon uses NormalIcon.
                    if (location.Contains(mousePoint))
                    {
                        if (_mouseState == enums.MouseState.Down)
                        {
                            g.DrawImage(DownIcon, location, 0,0, NormalIcon.Width, NormalIcon.Height, GraphicsUnit.Pixel);
                        }
                        else
                        {
                            g.DrawImage(HighlightIcon, location, 0,0, NormalIcon.Width, NormalIcon.Height, GraphicsUnit.Pixel);
                        }
                    }
                    else
                    {
                        g.DrawImage(NormalIcon, location, 0, 0, NormalIcon.Width, NormalIcon.Height, GraphicsUnit.Pixel);
                    }
                }

                Image currentImage = null;
                // ImageIndex takes precedence over ImageKey. Without an ImageList, or when neither
                // is set, no picture is drawn and the text gets the wider layout below.
                if (ImageList != null)
                {
                    if (tabPage.ImageIndex != -1)
                    {
                        currentImage = ImageList.Images[tabPage.ImageIndex];
                    }
                    else if (!string.IsNullOrEmpty(tabPage.ImageKey))
                    {
                        currentImage = ImageList.Images[tabPage.ImageKey];
                    }

                    if (currentImage != null)
                    {
                        // The picture is scaled into a 16x16 square 3 pixels in from the tab's
                        // left edge and vertically centred.
                        location = new Rectangle(GetTabRect(i).X + 3, GetTabRect(i).Y + (GetTabRect(i).Height - 16) / 2, 16, 16);
                        g.DrawImage(currentImage, location, 0, 0, currentImage.Width, currentImage.Height, GraphicsUnit.Pixel);
                    }
                }
                #endregion

                #region 文本输出
                // The text rectangle leaves room for whichever of the picture and icon are
                // present. For an 80-wide tab with both, the text starts 19 pixels in and is 42
                // wide; with only the icon it is 61 wide from the left edge; with only the picture
                // it starts 19 pixels in and is 61 wide; with neither it uses the full tab rect.
                if (IconIsButton)
                {
                    if (currentImage != null)
                    {
                        location = new Rectangle(GetTabRect(i).X + 16 + 3, GetTabRect(i).Y,
                                         GetTabRect(i).Width - 32 - 6, GetTabRect(i).Height);
                    }
                    else
                    {
                        location = new Rectangle(GetTabRect(i).X, GetTabRect(i).Y,
                                         GetTabRect(i).Width - 16 - 3, GetTabRect(i).Height);
                    }
                }
                else
                {
                    if (currentImage != null)
                    {
                        location = new Rectangle(GetTabRect(i).X + 16 + 3, GetTabRect(i).Y,
                                         GetTabRect(i).Width - 16 - 3, GetTabRect(i).Height);
                    }
                    else
                    {
                        location = (GetTabRect(i));
                    }
                }
                // EndEllipsis shortens text that does not fit the narrowed rectangle instead of
                // letting it run into the icon.
                TextFormatFlags align = TextFormatFlags.EndEllipsis | TextFormatFlags.HorizontalCenter |
                                        TextFormatFlags.VerticalCenter;

                // Each page's own Font and ForeColor are used, so tabs can be styled one by one
                // through their TabPage.
                TextRenderer.DrawText(g, tabPage.Text, tabPage.Font, location, tabPage.ForeColor, align);
                #endregion
            }
        }
        #endregion

        #region 委托与自定义事件
        /// <summary>
        /// Handler signature for iconButtonEvent; the sender is this control.
        /// </summary>
        public delegate void IconButtonEntrust(object sender, IconButtonEventArgs e);

        /// <summary>
        /// TabPageIndex holds the index of the tab whose icon was clicked.
        /// </summary>
        public class IconButtonEventArgs : EventArgs
        {
            private int tabPageIndex;

            public IconButtonEventArgs(int tabPageIndex)
            {
                this.tabPageIndex = tabPageIndex;
            }

            public int TabPageIndex
            {
                get { return tabPageIndex; }
            }
        }

        /// <summary>
        /// Raised only from OnMouseUp, after a left-button release inside the selected tab's icon
        /// square while IconIsButton is true.
        /// </summary>
        [Description("单击图标按钮引发的事件")]
        public event IconButtonEntrust iconButtonEvent;

        /// <summary>
        /// An overridable raise point. The null check skips the call when no handler is attached,
        /// and the handlers run synchronously on the UI thread that delivered the mouse-up.
        /// </summary>
        protected virtual void onIconButtonEvent(IconButtonEventArgs e)
        {
            if (this.iconButtonEvent != null)
            {
                this.iconButtonEvent(this, e);
            }
        }
        #endregion
    }
}
