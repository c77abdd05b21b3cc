/*
 * A RadioButton that paints itself: a stretched background strip, a state image chosen from the
 * mouse state and Checked, and the text, placed by CheckAlign and TextImageRelation. The four
 * mouse overrides assign MouseState, whose setter invalidates, so each enter, leave, press and
 * release leads to an OnPaint with the matching image and background. The image properties load
 * embedded defaults through AssemblyHelper on first read and ignore null assignments. TextAlign
 * turns ContentAlignment into the TextFormatFlags that OnPaint hands to TextRenderer. When the
 * control is disabled, OnPaint draws a grayscale copy of the state image built by getGrayImage,
 * and gray text.
 */
using com.eldenix.www.enums;
using com.eldenix.www.resources.getTools;
using com.eldenix.www.tools;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace com.eldenix.www.controls.expandControl
{
    /// <summary>
    /// DefaultEvent makes CheckedChanged the handler the designer creates on double-click.
    /// ToolboxBitmap reuses the stock RadioButton toolbox icon.
    /// </summary>
    [DefaultEvent("CheckedChanged")]
    [ToolboxBitmap(typeof(RadioButton))]
    [Description("当与其他单选按钮成对出现时，允许用户从一组选项中选择单个选项。")]
    [DefaultProperty("Text")]
    class MyRadioButton: RadioButton
    {
        /// <summary>
        /// Pointer state that OnPaint switches on to pick the image and whether to draw the state
        /// background. It starts as Normal, so the first paint shows NormalImage or
        /// NormalSelectedImage according to Checked. Assign it through the MouseState property so a
        /// repaint follows.
        /// </summary>
        private MouseState _mouseState = MouseState.Normal;//鼠标状态

        /// <summary>
        /// Flags passed to TextRenderer.DrawText for placing text inside TextRec. The start value
        /// VerticalCenter equals the MiddleLeft mapping in the TextAlign setter. It stays that way
        /// until TextAlign is assigned, because only that setter rewrites it.
        /// </summary>
        private TextFormatFlags _textAlign = TextFormatFlags.VerticalCenter;//文字对齐方式

        /// <summary>
        /// Filled when the property getter runs or a value is set. OnPaint reads the properties,
        /// so a state whose image was never set shows the default.
        /// </summary>
        private Image _normalImage = null;//默认时的按钮图片(未选中)
        private Image _normalSelectedImage = null;//默认时的按钮图片(选中)
        private Image _moveImage = null;//鼠标划过时的图片(未选中)
        private Image _moveSelectedImage = null;//鼠标划过时的图片(选中)
        /// <summary>
        /// Shown for the Down state whether or not the button is checked.
        /// </summary>
        private Image _downImage = null;//鼠标按下时的图片
        /// <summary>
        /// Loaded eagerly in the constructor, unlike the five lazily loaded images. OnPaint reads
        /// this field directly and uses it as the background for checked Normal or Leave and for
        /// every Move, Up and Down paint.
        /// </summary>
        private Image _move_focus=null;//选中状态或者鼠标划过时的背景图片

        /// <summary>
        /// The styles are set before BackColor because WinForms rejects Color.Transparent unless
        /// SupportsTransparentBackColor is already on. Reordering these lines would throw.
        /// UpdateStyles then applies the changed style bits to the window.
        /// </summary>
        public MyRadioButton()
        {
            this.SetStyle(ControlStyles.UserPaint                   //控件自己绘制其外观，不使用操作系统的绘制。
                | ControlStyles.ResizeRedraw                        //在调整控件大小时重新绘制。
                | ControlStyles.Selectable                          //控件可以接收焦点。
                | ControlStyles.SupportsTransparentBackColor        //如果 BackColor 为 alpha 值不是 255 的半透明颜色，并且将 ControlStyles.UserPaint 位设置为 true，则控件将接收父控件的背景色与控件的背景色加权平均的混合色。
                | ControlStyles.AllPaintingInWmPaint                //忽略 Windows 消息 WM_ERASEBKGND 以减少闪烁。要使此样式起作用，要求 UserPaint 为 true。
                | ControlStyles.DoubleBuffer                        //绘制到缓冲区，而不是直接绘制到屏幕上。
                | ControlStyles.OptimizedDoubleBuffer, true        //在当前实例上启用优化功能，以使用双缓冲。
                );
            this.SetStyle(ControlStyles.Opaque, false);             //控件具有不透明背景。
            this.BackColor = Color.Transparent;
            this.UpdateStyles();
            // With the base default CheckAlign of MiddleLeft, this makes the glyph sit at x 0,
            // vertically centred, with the text starting 3 pixels after it.
            this.TextImageRelation = TextImageRelation.ImageBeforeText;
            _move_focus = AssemblyHelper.GetImage("resources.radioButton.move_focus.png");
        }
        #region 属性

        [Description("默认时的单选按钮图片(未选中)")]
        public virtual Image NormalImage
        {
            // The first read loads the embedded default and caches it, so the load happens on the
            // first designer or paint access. While the field is still null, every read calls the
            // loader again.
            get
            {
                if (_normalImage == null)
                    _normalImage = AssemblyHelper.GetImage("resources.radioButton.normal.png");
                return _normalImage;
            }
            set
            {
                // A null value is ignored, so a custom image cannot be cleared back to the default
                // this way. A non-null value is stored and the control repaints.
                if (value != null)
                {
                    _normalImage = value;
                    this.Invalidate();
                }
            }
        }
        [Description("默认时的单选按钮图片(选中)")]
        public virtual Image NormalSelectedImage
        {
            get
            {
                if (_normalSelectedImage == null)
                    _normalSelectedImage = AssemblyHelper.GetImage("resources.radioButton.tick_normal.png");
                return _normalSelectedImage;
            }
            set
            {
                if (value != null)
                {
                    _normalSelectedImage = value;
                    this.Invalidate();
                }
            }
        }
        [Description("鼠标划过时的图片(未选中)")]
        public virtual Image MoveImage
        {
            get
            {
                if (_moveImage == null)
                    _moveImage = AssemblyHelper.GetImage("resources.radioButton.highlight.png");
                return _moveImage;
            }
            set
            {
                if (value != null)
                {
                    _moveImage = value;
                    this.Invalidate();
                }
            }
        }
        [Description("鼠标划过时的图片(选中)")]
        public virtual Image MoveSelectedImage
        {
            get
            {
                if (_moveSelectedImage == null)
                    _moveSelectedImage = AssemblyHelper.GetImage("resources.radioButton.tick_highlight.png");
                return _moveSelectedImage;
            }
            set
            {
                if (value != null)
                {
                    _moveSelectedImage = value;
                    this.Invalidate();
                }
            }
        }
        [Description("鼠标按下时的图片")]
        public virtual Image DownImage
        {
            get
            {
                // The default press image is the same resource as MoveSelectedImage. Until
                // DownImage is set, a pressed button therefore looks like a checked, hovered one.
                if (_downImage == null)
                    _downImage = AssemblyHelper.GetImage("resources.radioButton.tick_highlight.png");
                return _downImage;
            }
            set
            {
                if (value != null)
                {
                    _downImage = value;
                    this.Invalidate();
                }
            }
        }
        [Description("选中状态或者鼠标划过时的背景图片")]
        public virtual Image Move_focus
        {
            get { return _move_focus; }
            // Unlike the other image setters, this one stores null as well and has no resource
            // fallback. OnPaint passes whatever is stored straight to
            // DrawHelper.RendererBackground.
            set
            {
                _move_focus = value;
                this.Invalidate();
            }
        }
        /// <summary>
        /// Internal, so other code in the assembly can drive the visual state. Every assignment
        /// invalidates, even when the value does not change, which is what makes each mouse
        /// override trigger a repaint.
        /// </summary>
        internal MouseState MouseState
        {
            get { return _mouseState; }
            set
            {
                _mouseState = value;
                this.Invalidate();
            }
        }
        [Description("单选按钮上文字的对齐方式")]
        public override ContentAlignment TextAlign
        {
            get
            {
                return base.TextAlign;
            }
            // base.TextAlign is stored first, and the switch then maps each of the nine
            // ContentAlignment values to a vertical plus horizontal TextFormatFlags pair. For
            // example, BottomRight gives Bottom | Right. Top and Left are zero flags, so TopLeft
            // maps to Default. Any value outside the nine keeps the previous flags.
            set
            {
                base.TextAlign = value;
                switch (base.TextAlign)
                {
                    case ContentAlignment.BottomCenter:
                        _textAlign = TextFormatFlags.Bottom | TextFormatFlags.HorizontalCenter;
                        break;
                    case ContentAlignment.BottomLeft:
                        _textAlign = TextFormatFlags.Bottom;
                        break;
                    case ContentAlignment.BottomRight:
                        _textAlign = TextFormatFlags.Bottom | TextFormatFlags.Right;
                        break;
                    case ContentAlignment.MiddleCenter:
                        _textAlign = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter;
                        break;
                    case ContentAlignment.MiddleLeft:
                        _textAlign = TextFormatFlags.VerticalCenter;
                        break;
                    case ContentAlignment.MiddleRight:
                        _textAlign = TextFormatFlags.Right | TextFormatFlags.VerticalCenter;
                        break;
                    case ContentAlignment.TopCenter:
                        _textAlign = TextFormatFlags.HorizontalCenter;
                        break;
                    case ContentAlignment.TopLeft:
                        _textAlign = TextFormatFlags.Default;
                        break;
                    case ContentAlignment.TopRight:
                        _textAlign = TextFormatFlags.Right;
                        break;
                }
                // Repaint so OnPaint renders the text with the new flags.
                this.Invalidate();
            }
        }
        #endregion
        /// <summary>
        /// Returns a new bitmap of the same size that keeps each pixel's alpha and replaces R, G
        /// and B with one gray level. The cast needs img to be a Bitmap, otherwise it throws
        /// InvalidCastException. The caller owns the result; OnPaint disposes it after drawing.
        /// </summary>
        private Bitmap getGrayImage(Image img)
        {
            Bitmap _dstImg = new Bitmap(img.Width, img.Height);
            Bitmap _srcImg = (Bitmap)img;
            Color _color;
            // GetPixel and SetPixel are called once per pixel, so the cost grows with width times
            // height. It is paid on every paint while the control is disabled.
            for (int i = 0; i < img.Width; i++)
            {
                for (int a = 0; a < img.Height; a++)
                {
                    _color = _srcImg.GetPixel(i, a);
                    int R, G, B, average = 0;
                    R = _color.R;
                    G = _color.G;
                    B = _color.B;

                    // The switch is on the constant 2, so only the weighted case runs; cases 0 and
                    // 1 are not reached.
                    switch (2)
                    {
                        case 0://平均值法
                            average = (R + G + B) / 3;
                            break;
                        case 1://最大值法
                            average = R > G ? R : G;
                            average = average > B ? average : B;
                            break;
                        case 2://加权平均法
                            /*
                             * 彩色转灰度的目的是让图像看起来不会那么鲜艳艳，而是类似旧上海时期的黑白照片
                             * 但是由于人对颜色的敏感度不同，按照一定的权值对RGB进行加权得到灰度值的过程就是加权平均了
                             */
                            average = (int)(0.7 * R) + (int)(0.2 * G) + (int)(0.1 * B);
                            break;
                    }
                    // Each weighted term is truncated on its own. R 200, G 100, B 50 gives 140 +
                    // 20 + 5 = 165. Pure white gives 178 + 51 + 25 = 254, so the level stays
                    // within 0 to 255 and FromArgb accepts it. Copying alpha keeps transparent
                    // edges transparent.
                    _dstImg.SetPixel(i, a, Color.FromArgb(_color.A, average, average, average));
                }
            }
            return _dstImg;
        }

        /// <summary>
        /// Paints in four stages: the background strip; the state image choice plus optional state
        /// background; the layout of ImageRec and TextRec; and drawing in colour or gray depending
        /// on Enabled. All drawing happens here because the constructor turned on UserPaint, so the
        /// stock radio glyph does not appear.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pevent)
        {
            Graphics g = pevent.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;//文字抗锯齿

            // The strip is loaded from resources and disposed on every paint. Its 50 by 15 pixel
            // region at 5,5 is stretched over the whole client area, whatever the control's size.
            using (Image whiteSide = AssemblyHelper.GetImage("resources.radioButton.White-side.png"))
            {
                g.DrawImage(whiteSide, new Rectangle(0, 0, Width, Height), 5, 5, 50, 15, GraphicsUnit.Pixel);
            }

            // Both rectangles start all zero. The draw calls at the end skip a rectangle only
            // while it is still all zero, which is how an unassigned layout is recognised.
            Rectangle TextRec = new Rectangle();
            Rectangle ImageRec = new Rectangle();
            Image currentImage = null;    //存储当前使用的图片
            // Normal and Leave show the state background only when checked. Move, Up and Down
            // always show it. Any other state leaves currentImage null.
            switch (this.MouseState)
            {
                // Normal and Leave behave alike. When unchecked, only the strip shows behind the
                // glyph.
                case MouseState.Normal:
                case MouseState.Leave:
                    if (this.Checked)
                    {
                        currentImage = this.NormalSelectedImage;
                        DrawHelper.RendererBackground(g, new Rectangle(0, 0, Width, Height), _move_focus, true);
                    }
                    else
                    {
                        currentImage = this.NormalImage;
                    }
                    break;
                // Up is painted like Move, so the hover look stays after a release until
                // OnMouseLeave assigns Leave.
                case MouseState.Move:
                case MouseState.Up:
                    if (this.Checked)
                    {
                        currentImage = this.MoveSelectedImage;
                    }
                    else
                    {
                        currentImage = this.MoveImage;
                    }
                    DrawHelper.RendererBackground(g, new Rectangle(0, 0, Width, Height), _move_focus, true);
                    break;
                case MouseState.Down:
                    currentImage = this.DownImage;    //设置默认用点击图片 这样如果选中的点击后还是处于选中状态的  符合了我的需要
                    DrawHelper.RendererBackground(g, new Rectangle(0, 0, Width, Height), _move_focus, true);
                    break;
            }
            // The outer switch takes the anchor from CheckAlign, and the inner one takes the
            // arrangement from TextImageRelation. Every branch sizes ImageRec to the image's own
            // width and height, so images are drawn unscaled. The non-overlay branches leave at
            // least a 3-pixel gap between image and text.
            if (currentImage != null)
            {
                switch (CheckAlign)
                {
                    case ContentAlignment.TopLeft:
                        // Everything anchors at the top-left corner. Only the image-first
                        // arrangements push the text down or right by the image size plus 3.
                        switch (this.TextImageRelation)
                        {
                            case TextImageRelation.Overlay:                   //文字与图片重叠
                                ImageRec = new Rectangle(0, 0, currentImage.Width, currentImage.Height);
                                TextRec = new Rectangle(0, 0, Width, Height);
                                break;
                            case TextImageRelation.ImageAboveText:            //图片在文字上方
                                ImageRec = new Rectangle(0, 0, currentImage.Width, currentImage.Height);
                                // Height 40 with a 16-pixel image puts the text at y 19 with
                                // height 21. When less than 3 pixels remain, the height is clamped
                                // at 0 instead of going negative.
                                TextRec = new Rectangle(0, currentImage.Height + 3, Width, Height - currentImage.Height - 3 > 0 ? Height - currentImage.Height - 3 : 0);
                                break;
                            case TextImageRelation.ImageBeforeText:           //图片在文字左边
                                ImageRec = new Rectangle(0, 0, currentImage.Width, currentImage.Height);
                                // The same rule applies sideways: Width 100 and a 16-pixel image
                                // give text at x 19, 81 pixels wide.
                                TextRec = new Rectangle(currentImage.Width + 3, 0, Width - currentImage.Width - 3 > 0 ? Width - currentImage.Width - 3 : 0, Height);
                                break;
                            case TextImageRelation.TextAboveImage:            //文字在图片上面
                                // A switch block is one scope, so this declaration also serves the
                                // TextBeforeImage section below. That is why the later section
                                // assigns sizeWidth and sizeHeight without int. Each outer case
                                // has its own inner switch and declares them again.
                                int sizeWidth = (int)g.MeasureString(Text, Font).Width;
                                // MeasureString returns a floating-point size, and the cast
                                // truncates it, so 40.7 becomes 40.
                                int sizeHeight = (int)g.MeasureString(Text, Font).Height;
                                TextRec = new Rectangle(0, 0, Width, sizeHeight);
                                ImageRec = new Rectangle(0, sizeHeight + 3, currentImage.Width, currentImage.Height);
                                break;
                            case TextImageRelation.TextBeforeImage:           //图片在文字右边
                                sizeWidth = (int)g.MeasureString(Text, Font).Width;
                                sizeHeight = (int)g.MeasureString(Text, Font).Height;
                                // The text gets exactly its measured width, and the image starts 3
                                // pixels after it. Nothing limits the image to the control, so
                                // long text pushes it past the right edge.
                                TextRec = new Rectangle(0, 0, sizeWidth, Height);
                                ImageRec = new Rectangle(sizeWidth + 3, 0, currentImage.Width, currentImage.Height);
                                break;
                        }
                        break;
                    case ContentAlignment.TopCenter:
                        switch (this.TextImageRelation)
                        {
                            case TextImageRelation.Overlay:                   //文字与图片重叠
                                // Horizontal centring: Width 100 and a 16-pixel image give x 42. A
                                // control narrower than the image gets a negative x, for example
                                // (10 - 16) / 2 = -3.
                                ImageRec = new Rectangle((Width - currentImage.Width) / 2, 0, currentImage.Width, currentImage.Height);
                                TextRec = new Rectangle(0, 0, Width, Height);
                                break;
                            case TextImageRelation.ImageAboveText:            //图片在文字上方
                                ImageRec = new Rectangle((Width - currentImage.Width) / 2, 0, currentImage.Width, currentImage.Height);
                                TextRec = new Rectangle(0, currentImage.Height + 3, Width, Height - currentImage.Height - 3 > 0 ? Height - currentImage.Height - 3 : 0);
                                break;
                            case TextImageRelation.ImageBeforeText:           //图片在文字左边
                                // ImageBeforeText puts the image at x 0 under every CheckAlign.
                                // Between the rows, only the vertical part varies: top, centred or
                                // bottom.
                                ImageRec = new Rectangle(0, 0, currentImage.Width, currentImage.Height);
                                TextRec = new Rectangle(currentImage.Width + 3, 0, Width - currentImage.Width - 3 > 0 ? Width - currentImage.Width - 3 : 0, Height);
                                break;
                            case TextImageRelation.TextAboveImage:            //文字在图片上面
                                int sizeWidth = (int)g.MeasureString(Text, Font).Width;
                                int sizeHeight = (int)g.MeasureString(Text, Font).Height;
                                TextRec = new Rectangle(0, 0, Width, sizeHeight);
                                ImageRec = new Rectangle((Width - currentImage.Width) / 2, sizeHeight + 3, currentImage.Width, currentImage.Height);
                                break;
                            case TextImageRelation.TextBeforeImage:           //图片在文字右边
                                sizeWidth = (int)g.MeasureString(Text, Font).Width;
                                sizeHeight = (int)g.MeasureString(Text, Font).Height;
                                TextRec = new Rectangle(0, 0, sizeWidth, Height);
                                // The image is centred in the free space right of the text when it
                                // fits. Width 100, text 40 and image 16 leave 57, so x = 43 + (57
                                // - 16) / 2 = 63. Otherwise the image sits right after the text.
                                if ((Width - sizeWidth - 3) > currentImage.Width)
                                {
                                    ImageRec = new Rectangle(sizeWidth + 3 + (Width - sizeWidth - 3 - currentImage.Width) / 2, 0, currentImage.Width, currentImage.Height);
                                }
                                else
                                {
                                    ImageRec = new Rectangle(sizeWidth + 3, 0, currentImage.Width, currentImage.Height);
                                }
                                break;
                        }
                        break;
                    case ContentAlignment.TopRight:
                        switch (this.TextImageRelation)
                        {
                            case TextImageRelation.Overlay:                   //文字与图片重叠
                                ImageRec = new Rectangle(Width - currentImage.Width, 0, currentImage.Width, currentImage.Height);
                                TextRec = new Rectangle(0, 0, Width, Height);
                                break;
                            case TextImageRelation.ImageAboveText:            //图片在文字上方
                                ImageRec = new Rectangle(Width - currentImage.Width, 0, currentImage.Width, currentImage.Height);
                                TextRec = new Rectangle(0, currentImage.Height + 3, Width, Height - currentImage.Height - 3 > 0 ? Height - currentImage.Height - 3 : 0);
                                break;
                            case TextImageRelation.ImageBeforeText:           //图片在文字左边
                                ImageRec = new Rectangle(0, 0, currentImage.Width, currentImage.Height);
                                TextRec = new Rectangle(currentImage.Width + 3, 0, Width - currentImage.Width - 3 > 0 ? Width - currentImage.Width - 3 : 0, Height);
                                break;
                            case TextImageRelation.TextAboveImage:            //文字在图片上面
                                int sizeWidth = (int)g.MeasureString(Text, Font).Width;
                                int sizeHeight = (int)g.MeasureString(Text, Font).Height;
                                TextRec = new Rectangle(0, 0, Width, sizeHeight);
                                ImageRec = new Rectangle(Width - currentImage.Width, sizeHeight + 3, currentImage.Width, currentImage.Height);
                                break;
                            case TextImageRelation.TextBeforeImage:           //图片在文字右边
                                sizeWidth = (int)g.MeasureString(Text, Font).Width;
                                sizeHeight = (int)g.MeasureString(Text, Font).Height;
                                TextRec = new Rectangle(0, 0, sizeWidth, Height);
                                // If the free space right of the text is wider than the image, the
                                // image goes flush right: Width 100 and image 16 give x 84.
                                // Otherwise it follows the text at sizeWidth + 3.
                                if ((Width - sizeWidth - 3) > currentImage.Width)
                                {
                                    ImageRec = new Rectangle(Width - currentImage.Width, 0, currentImage.Width, currentImage.Height);
                                }
                                else
                                {
                                    ImageRec = new Rectangle(sizeWidth + 3, 0, currentImage.Width, currentImage.Height);
                                }
                                break;
                        }
                        break;
                    case ContentAlignment.MiddleLeft:
                        switch (this.TextImageRelation)
                        {
                            case TextImageRelation.Overlay:                   //文字与图片重叠
                                // Vertical centring: Height 30 and a 16-pixel image give y 7.
                                ImageRec = new Rectangle(0, (Height - currentImage.Height) / 2, currentImage.Width, currentImage.Height);
                                TextRec = new Rectangle(0, 0, Width, Height);
                                break;
                            case TextImageRelation.ImageAboveText:            //图片在文字上方
                                // ImageAboveText keeps the image at y 0 in every row, Middle and
                                // Bottom included. Only x follows the horizontal part of
                                // CheckAlign.
                                ImageRec = new Rectangle(0, 0, currentImage.Width, currentImage.Height);
                                TextRec = new Rectangle(0, currentImage.Height + 3, Width, Height - currentImage.Height - 3 > 0 ? Height - currentImage.Height - 3 : 0);
                                break;
                            case TextImageRelation.ImageBeforeText:           //图片在文字左边
                                ImageRec = new Rectangle(0, (Height - currentImage.Height) / 2, currentImage.Width, currentImage.Height);
                                TextRec = new Rectangle(currentImage.Width + 3, 0, Width - currentImage.Width - 3 > 0 ? Width - currentImage.Width - 3 : 0, Height);
                                break;
                            case TextImageRelation.TextAboveImage:            //文字在图片上面
                                int sizeWidth = (int)g.MeasureString(Text, Font).Width;
                                int sizeHeight = (int)g.MeasureString(Text, Font).Height;
                                TextRec = new Rectangle(0, 0, Width, sizeHeight);
                                // The image is centred in the space below the text when it fits.
                                // Height 60, text 15 and image 16 leave 42, so y = 18 + (42 - 16)
                                // / 2 = 31. Otherwise it sits directly under the text at
                                // sizeHeight + 3.
                                if ((Height - sizeHeight - 3) > currentImage.Height)
                                {
                                    ImageRec = new Rectangle(0, sizeHeight + 3 + (Height - sizeHeight - 3 - currentImage.Height) / 2, currentImage.Width, currentImage.Height);
                                }
                                else
                                {
                                    ImageRec = new Rectangle(0, sizeHeight + 3, currentImage.Width, currentImage.Height);
                                }
                                break;
                            case TextImageRelation.TextBeforeImage:           //图片在文字右边
                                sizeWidth = (int)g.MeasureString(Text, Font).Width;
                                sizeHeight = (int)g.MeasureString(Text, Font).Height;
                                TextRec = new Rectangle(0, 0, sizeWidth, Height);
                                ImageRec = new Rectangle(sizeWidth + 3, (Height - currentImage.Height) / 2, currentImage.Width, currentImage.Height);
                                break;
                        }
                        break;
                    case ContentAlignment.MiddleCenter:
                        switch (this.TextImageRelation)
                        {
                            case TextImageRelation.Overlay:                   //文字与图片重叠
                                // The image is centred both ways and the text covers the whole
                                // control. The text lands on top of the image wherever _textAlign
                                // places it.
                                ImageRec = new Rectangle((Width - currentImage.Width) / 2, (Height - currentImage.Height) / 2, currentImage.Width, currentImage.Height);
                                TextRec = new Rectangle(0, 0, Width, Height);
                                break;
                            case TextImageRelation.ImageAboveText:            //图片在文字上方
                                ImageRec = new Rectangle((Width - currentImage.Width) / 2, 0, currentImage.Width, currentImage.Height);
                                TextRec = new Rectangle(0, currentImage.Height + 3, Width, Height - currentImage.Height - 3 > 0 ? Height - currentImage.Height - 3 : 0);
                                break;
                            case TextImageRelation.ImageBeforeText:           //图片在文字左边
                                ImageRec = new Rectangle(0, (Height - currentImage.Height) / 2, currentImage.Width, currentImage.Height);
                                TextRec = new Rectangle(currentImage.Width + 3, 0, Width - currentImage.Width - 3 > 0 ? Width - currentImage.Width - 3 : 0, Height);
                                break;
                            case TextImageRelation.TextAboveImage:            //文字在图片上面
                                int sizeWidth = (int)g.MeasureString(Text, Font).Width;
                                int sizeHeight = (int)g.MeasureString(Text, Font).Height;
                                TextRec = new Rectangle(0, 0, Width, sizeHeight);
                                if ((Height - sizeHeight - 3) > currentImage.Height)
                                {
                                    ImageRec = new Rectangle((Width - currentImage.Width) / 2, sizeHeight + 3 + (Height - sizeHeight - 3 - currentImage.Height) / 2, currentImage.Width, currentImage.Height);
                                }
                                else
                                {
                                    ImageRec = new Rectangle((Width - currentImage.Width) / 2, sizeHeight + 3, currentImage.Width, currentImage.Height);
                                }
                                break;
                            case TextImageRelation.TextBeforeImage:           //图片在文字右边
                                sizeWidth = (int)g.MeasureString(Text, Font).Width;
                                sizeHeight = (int)g.MeasureString(Text, Font).Height;
                                TextRec = new Rectangle(0, 0, sizeWidth, Height);
                                if ((Width - sizeWidth - 3) > currentImage.Width)
                                {
                                    ImageRec = new Rectangle(sizeWidth + 3 + (Width - sizeWidth - 3 - currentImage.Width) / 2, (Height - currentImage.Height) / 2, currentImage.Width, currentImage.Height);
                                }
                                else
                                {
                                    ImageRec = new Rectangle(sizeWidth + 3, (Height - currentImage.Height) / 2, currentImage.Width, currentImage.Height);
                                }
                                break;
                        }
                        break;
                    case ContentAlignment.MiddleRight:
                        switch (this.TextImageRelation)
                        {
                            case TextImageRelation.Overlay:                   //文字与图片重叠
                                ImageRec = new Rectangle(Width - currentImage.Width, (Height - currentImage.Height) / 2, currentImage.Width, currentImage.Height);
                                TextRec = new Rectangle(0, 0, Width, Height);
                                break;
                            case TextImageRelation.ImageAboveText:            //图片在文字上方
                                ImageRec = new Rectangle(Width - currentImage.Width, 0, currentImage.Width, currentImage.Height);
                                TextRec = new Rectangle(0, currentImage.Height + 3, Width, Height - currentImage.Height - 3 > 0 ? Height - currentImage.Height - 3 : 0);
                                break;
                            case TextImageRelation.ImageBeforeText:           //图片在文字左边
                                ImageRec = new Rectangle(0, (Height - currentImage.Height) / 2, currentImage.Width, currentImage.Height);
                                TextRec = new Rectangle(currentImage.Width + 3, 0, Width - currentImage.Width - 3 > 0 ? Width - currentImage.Width - 3 : 0, Height);
                                break;
                            case TextImageRelation.TextAboveImage:            //文字在图片上面
                                int sizeWidth = (int)g.MeasureString(Text, Font).Width;
                                int sizeHeight = (int)g.MeasureString(Text, Font).Height;
                                TextRec = new Rectangle(0, 0, Width, sizeHeight);
                                if ((Height - sizeHeight - 3) > currentImage.Height)
                                {
                                    ImageRec = new Rectangle(Width - currentImage.Width, sizeHeight + 3 + (Height - sizeHeight - 3 - currentImage.Height) / 2, currentImage.Width, currentImage.Height);
                                }
                                else
                                {
                                    ImageRec = new Rectangle(Width - currentImage.Width, sizeHeight + 3, currentImage.Width, currentImage.Height);
                                }
                                break;
                            case TextImageRelation.TextBeforeImage:           //图片在文字右边
                                sizeWidth = (int)g.MeasureString(Text, Font).Width;
                                sizeHeight = (int)g.MeasureString(Text, Font).Height;
                                TextRec = new Rectangle(0, 0, sizeWidth, Height);
                                if ((Width - sizeWidth - 3) > currentImage.Width)
                                {
                                    // This sum reduces to Width - currentImage.Width, so the image
                                    // lands on the right edge. Width 100, text 40 and image 16
                                    // give x 84.
                                    ImageRec = new Rectangle(sizeWidth + 3 + (Width - sizeWidth - 3 - currentImage.Width), (Height - currentImage.Height) / 2, currentImage.Width, currentImage.Height);
                                }
                                else
                                {
                                    ImageRec = new Rectangle(sizeWidth + 3, (Height - currentImage.Height) / 2, currentImage.Width, currentImage.Height);
                                }
                                break;
                        }
                        break;
                    case ContentAlignment.BottomLeft:
                        switch (this.TextImageRelation)
                        {
                            case TextImageRelation.Overlay:                   //文字与图片重叠
                                // Bottom rows anchor at Height minus the image height: Height 30
                                // and image 16 give y 14.
                                ImageRec = new Rectangle(0, Height - currentImage.Height, currentImage.Width, currentImage.Height);
                                TextRec = new Rectangle(0, 0, Width, Height);
                                break;
                            case TextImageRelation.ImageAboveText:            //图片在文字上方
                                ImageRec = new Rectangle(0, 0, currentImage.Width, currentImage.Height);
                                TextRec = new Rectangle(0, currentImage.Height + 3, Width, Height - currentImage.Height - 3 > 0 ? Height - currentImage.Height - 3 : 0);
                                break;
                            case TextImageRelation.ImageBeforeText:           //图片在文字左边
                                ImageRec = new Rectangle(0, Height - currentImage.Height, currentImage.Width, currentImage.Height);
                                TextRec = new Rectangle(currentImage.Width + 3, 0, Width - currentImage.Width - 3 > 0 ? Width - currentImage.Width - 3 : 0, Height);
                                break;
                            case TextImageRelation.TextAboveImage:            //文字在图片上面
                                int sizeWidth = (int)g.MeasureString(Text, Font).Width;
                                int sizeHeight = (int)g.MeasureString(Text, Font).Height;
                                TextRec = new Rectangle(0, 0, Width, sizeHeight);
                                if ((Height - sizeHeight - 3) > currentImage.Height)
                                {
                                    // This sum reduces to Height - currentImage.Height, which puts
                                    // the image on the bottom edge when it fits below the text.
                                    ImageRec = new Rectangle(0, sizeHeight + 3 + (Height - sizeHeight - 3 - currentImage.Height), currentImage.Width, currentImage.Height);
                                }
                                else
                                {
                                    ImageRec = new Rectangle(0, sizeHeight + 3, currentImage.Width, currentImage.Height);
                                }
                                break;
                            case TextImageRelation.TextBeforeImage:           //图片在文字右边
                                sizeWidth = (int)g.MeasureString(Text, Font).Width;
                                sizeHeight = (int)g.MeasureString(Text, Font).Height;
                                TextRec = new Rectangle(0, 0, sizeWidth, Height);
                                ImageRec = new Rectangle(sizeWidth + 3, Height - currentImage.Height, currentImage.Width, currentImage.Height);
                                break;
                        }
                        break;
                    case ContentAlignment.BottomCenter:
                        switch (this.TextImageRelation)
                        {
                            case TextImageRelation.Overlay:                   //文字与图片重叠
                                ImageRec = new Rectangle((Width - currentImage.Width) / 2, Height - currentImage.Height, currentImage.Width, currentImage.Height);
                                TextRec = new Rectangle(0, 0, Width, Height);
                                break;
                            case TextImageRelation.ImageAboveText:            //图片在文字上方
                                ImageRec = new Rectangle((Width - currentImage.Width) / 2, 0, currentImage.Width, currentImage.Height);
                                TextRec = new Rectangle(0, currentImage.Height + 3, Width, Height - currentImage.Height - 3 > 0 ? Height - currentImage.Height - 3 : 0);
                                break;
                            case TextImageRelation.ImageBeforeText:           //图片在文字左边
                                ImageRec = new Rectangle(0, Height - currentImage.Height, currentImage.Width, currentImage.Height);
                                TextRec = new Rectangle(currentImage.Width + 3, 0, Width - currentImage.Width - 3 > 0 ? Width - currentImage.Width - 3 : 0, Height);
                                break;
                            case TextImageRelation.TextAboveImage:            //文字在图片上面
                                int sizeWidth = (int)g.MeasureString(Text, Font).Width;
                                int sizeHeight = (int)g.MeasureString(Text, Font).Height;
                                TextRec = new Rectangle(0, 0, Width, sizeHeight);
                                if ((Height - sizeHeight - 3) > currentImage.Height)
                                {
                                    // When the image fits below the text, it sits on the bottom
                                    // edge; otherwise it sits directly under the text. Height 60,
                                    // text 15 and image 16 leave 42, which is more than 16, so y =
                                    // 44.
                                    ImageRec = new Rectangle((Width - currentImage.Width) / 2, Height - currentImage.Height, currentImage.Width, currentImage.Height);
                                }
                                else
                                {
                                    ImageRec = new Rectangle((Width - currentImage.Width) / 2, sizeHeight + 3, currentImage.Width, currentImage.Height);
                                }
                                break;
                            case TextImageRelation.TextBeforeImage:           //图片在文字右边
                                sizeWidth = (int)g.MeasureString(Text, Font).Width;
                                sizeHeight = (int)g.MeasureString(Text, Font).Height;
                                TextRec = new Rectangle(0, 0, sizeWidth, Height);
                                if ((Width - sizeWidth - 3) > currentImage.Width)
                                {
                                    // This uses the same centring in the free space right of the
                                    // text as TopCenter, with the image resting on the bottom
                                    // edge.
                                    ImageRec = new Rectangle(sizeWidth + 3 + (Width - sizeWidth - 3 - currentImage.Width) / 2, Height - currentImage.Height, currentImage.Width, currentImage.Height);
                                }
                                else
                                {
                                    ImageRec = new Rectangle(sizeWidth + 3, Height - currentImage.Height, currentImage.Width, currentImage.Height);
                                }
                                break;
                        }
                        break;
                    case ContentAlignment.BottomRight:
                        switch (this.TextImageRelation)
                        {
                            case TextImageRelation.Overlay:                   //文字与图片重叠
                                ImageRec = new Rectangle(Width - currentImage.Width, Height - currentImage.Height, currentImage.Width, currentImage.Height);
                                TextRec = new Rectangle(0, 0, Width, Height);
                                break;
                            case TextImageRelation.ImageAboveText:            //图片在文字上方
                                ImageRec = new Rectangle(Width - currentImage.Width, 0, currentImage.Width, currentImage.Height);
                                TextRec = new Rectangle(0, currentImage.Height + 3, Width, Height - currentImage.Height - 3 > 0 ? Height - currentImage.Height - 3 : 0);
                                break;
                            case TextImageRelation.ImageBeforeText:           //图片在文字左边
                                ImageRec = new Rectangle(0, Height - currentImage.Height, currentImage.Width, currentImage.Height);
                                TextRec = new Rectangle(currentImage.Width + 3, 0, Width - currentImage.Width - 3 > 0 ? Width - currentImage.Width - 3 : 0, Height);
                                break;
                            case TextImageRelation.TextAboveImage:            //文字在图片上面
                                int sizeWidth = (int)g.MeasureString(Text, Font).Width;
                                int sizeHeight = (int)g.MeasureString(Text, Font).Height;
                                TextRec = new Rectangle(0, 0, Width, sizeHeight);
                                if ((Height - sizeHeight - 3) > currentImage.Height)
                                {
                                    ImageRec = new Rectangle(Width - currentImage.Width, sizeHeight + 3 + (Height - sizeHeight - 3 - currentImage.Height), currentImage.Width, currentImage.Height);
                                }
                                else
                                {
                                    ImageRec = new Rectangle(Width - currentImage.Width, sizeHeight + 3, currentImage.Width, currentImage.Height);
                                }
                                break;
                            case TextImageRelation.TextBeforeImage:           //图片在文字右边
                                sizeWidth = (int)g.MeasureString(Text, Font).Width;
                                sizeHeight = (int)g.MeasureString(Text, Font).Height;
                                TextRec = new Rectangle(0, 0, sizeWidth, Height);
                                if ((Width - sizeWidth - 3) > currentImage.Width)
                                {
                                    ImageRec = new Rectangle(sizeWidth + 3 + (Width - sizeWidth - 3 - currentImage.Width), Height - currentImage.Height, currentImage.Width, currentImage.Height);
                                }
                                else
                                {
                                    ImageRec = new Rectangle(sizeWidth + 3, Height - currentImage.Height, currentImage.Width, currentImage.Height);
                                }
                                break;
                        }
                        break;
                }
            }
            else
            {
                // With no state image, the text takes the whole control and ImageRec stays all
                // zero, so only the text is drawn.
                TextRec = new Rectangle(0, 0, this.Width, this.Height);
            }
            // Both paths use base.Font and _textAlign. Text placement inside TextRec therefore
            // follows TextAlign, while the image position follows CheckAlign.
            if (this.Enabled)
            {
                // IsEmpty is true only when X, Y, Width and Height are all zero. This skips an
                // ImageRec that was never assigned, not one that merely has a zero size at an
                // offset.
                if (currentImage != null && !ImageRec.IsEmpty)
                    g.DrawImage(currentImage, ImageRec);
                if (!TextRec.IsEmpty)
                    TextRenderer.DrawText(g, Text, base.Font, TextRec, foreColor: ForeColor, flags: _textAlign);
            }
            else
            {
                if (currentImage != null && !ImageRec.IsEmpty)
                    using (Bitmap grayImage = getGrayImage(currentImage))
                    {
                        g.DrawImage(grayImage, ImageRec);
                    }
                if (!TextRec.IsEmpty)
                    TextRenderer.DrawText(g, Text, base.Font, TextRec, foreColor: Color.Gray, flags: _textAlign);

            }
        }

        /// <summary>
        /// The base call runs first, so MouseEnter handlers fire before the state change. The
        /// MouseState setter invalidates, so the hover image and background appear on the next
        /// paint.
        /// </summary>
        protected override void OnMouseEnter(EventArgs eventargs)
        {
            base.OnMouseEnter(eventargs);
            this.MouseState = MouseState.Move;
            this.Cursor = Cursors.Hand;
        }
        protected override void OnMouseLeave(EventArgs eventargs)
        {
            base.OnMouseLeave(eventargs);
            // Leave paints like Normal, so the state background remains only when the button is
            // checked.
            this.MouseState = MouseState.Leave;
            this.Cursor = Cursors.Default;
        }
        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            base.OnMouseDown(mevent);
            // Pressed shows DownImage with the state background regardless of Checked.
            this.MouseState = MouseState.Down;
        }
        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            base.OnMouseUp(mevent);
            // Up is drawn like Move, so the hover image for the current Checked value shows after
            // release.
            this.MouseState = MouseState.Up;
        }
    }
}
