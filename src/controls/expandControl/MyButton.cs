/*
 * Draws a WinForms button entirely by hand from skin images. The background picture is chosen from
 * the current mouse state, focus and enabled flag, and the inherited Image and Text are then
 * placed according to ImageAlign and TextImageRelation. The mouse overrides at the bottom only
 * record a MouseState value. Its setter invalidates the control, and OnPaint reads that value on
 * the next paint to pick the normal, hover or pressed picture. A mouse-up is painted once with the
 * hover picture, after which OnPaint itself puts the state back to Normal, which schedules a
 * further repaint. A disabled button gets a gray skin, a per-pixel grayscale copy of its image and
 * gray text.
 */
using com.eldenix.www.enums;
using com.eldenix.www.resources.getTools;
using com.eldenix.www.tools;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace com.eldenix.www.controls.expandControl
{
    /// <summary>
    /// Button subclass that overrides painting and mouse handling. The attributes make Click the
    /// default event and Text the default property in the designer, and reuse the Button toolbox
    /// icon.
    /// </summary>
    [DefaultEvent("Click"),
    Description("当单用户单击它时引发事件。"), ToolboxBitmap(typeof(Button))]
    [DefaultProperty("Text")]
    internal class MyButton : Button
    {
        #region 构造函数
        /// <summary>
        /// Enables user painting, double buffering and transparent background support, so OnPaint
        /// alone draws the face. It also sets a transparent back color so the parent shows through
        /// wherever the skin images leave pixels uncovered.
        /// </summary>
        public MyButton()
        {
            // UserPaint routes all drawing through OnPaint. ResizeRedraw repaints the whole face
            // after a resize, which matters because every skin image is stretched to the current
            // size. AllPaintingInWmPaint together with the double-buffer flags draws into an
            // off-screen buffer so the layered images do not flicker.
            SetStyle(ControlStyles.UserPaint |
                    ControlStyles.ResizeRedraw |
                    ControlStyles.Selectable |
                    ControlStyles.SupportsTransparentBackColor |
                    ControlStyles.AllPaintingInWmPaint |
                    ControlStyles.DoubleBuffer |
                    ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.Opaque, false);//禁止重绘背景
            // Control.BackColor accepts a transparent color only once SupportsTransparentBackColor
            // is enabled, so this assignment must stay after the SetStyle call above or it throws
            // an ArgumentException.
            BackColor = Color.Transparent;
            // Pushes the changed style bits to the control so they take effect immediately rather
            // than on the next handle creation.
            UpdateStyles();
        }
        #endregion

        #region 默认属性
        /// <summary>
        /// Size a new instance takes when no size is given, for example when dropped onto a form in
        /// the designer. At 75 by 28 the inset TextRect is 71 by 24.
        /// </summary>
        protected override Size DefaultSize
        {
            get
            {
                return new Size(75, 28);
            }
        }
        #endregion

        #region 字段属性
        /// <summary>
        /// Current mouse interaction state, read by OnPaint to choose the background picture. It
        /// starts as Normal, so the first paint uses NormalImage or NormalFocusImage.
        /// </summary>
        private MouseState _mouseState = MouseState.Normal;
        /// <summary>
        /// Layout flags passed to TextRenderer.DrawText and kept in step with TextAlign by its
        /// setter. They start centered both ways to match Button's default MiddleCenter alignment.
        /// </summary>
        private TextFormatFlags _textAlign = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter;
        /// <summary>
        /// Backing fields for the four state pictures. A null value means the embedded default is
        /// loaded on the next get and then kept here for reuse.
        /// </summary>
        private Image _normalImage = null;
        private Image _normalFocusImage = null;
        private Image _moveImage = null;
        private Image _downImage = null;
        /// <summary>
        /// Whether a glow picture is drawn behind a focused button; it is read only inside OnPaint.
        /// </summary>
        private Boolean _isShowBorder = true;
        #endregion
        #region 公有属性
        /// <summary>
        /// Picture for the unfocused button at rest, or after the mouse leaves. If nothing was
        /// assigned it is loaded from embedded resources on first read, so assigning null brings
        /// back the built-in picture on the next paint.
        /// </summary>
        [Description("默认图片(无焦点)")]
        public virtual Image NormalImage
        {
            get
            {
                // Lazy load: the resource is read once and the same Image is reused for every
                // later paint.
                if (_normalImage == null)
                    _normalImage = AssemblyHelper.GetImage("resources.button.normal.png");
                return _normalImage;
            }
            set
            {
                _normalImage = value;
                // Repaints so a newly assigned picture appears without waiting for the next state
                // change.
                Invalidate();
            }
        }

        /// <summary>
        /// Picture for a focused button at rest. It replaces NormalImage whenever the control has
        /// focus and the mouse state is Normal or Leave.
        /// </summary>
        [Description("默认图片(有焦点)")]
        public virtual Image NormalFocusImage
        {
            get
            {
                // Same lazy load as NormalImage, from the focus resource.
                if (_normalFocusImage == null)
                    _normalFocusImage = AssemblyHelper.GetImage("resources.button.focus.png");
                return _normalFocusImage;
            }
            set
            {
                _normalFocusImage = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Hover picture, used while the pointer is over the control and for the single paint that
        /// follows a button release.
        /// </summary>
        [Description("鼠标划过时的图片")]
        public virtual Image MoveImage
        {
            get
            {
                if (_moveImage == null)
                    _moveImage = AssemblyHelper.GetImage("resources.button.highlight.png");
                return _moveImage;
            }
            set
            {
                _moveImage = value;
                Invalidate();
            }
        }
        /// <summary>
        /// Pressed picture, drawn from a mouse-down until the matching mouse-up.
        /// </summary>
        [Description("鼠标按下时的图片")]
        public virtual Image DownImage
        {
            get
            {
                if (_downImage == null)
                    _downImage = AssemblyHelper.GetImage("resources.button.down.png");
                return _downImage;
            }
            set
            {
                _downImage = value;
                Invalidate();
            }
        }
        /// <summary>
        /// When true and the control is focused, OnPaint draws a glow image over the full area. It
        /// then shrinks the state picture to TextRect, so a 2-pixel rim of the glow stays visible
        /// around it.
        /// </summary>
        [Description("获得焦点时是否显示发光边框")]
        public virtual Boolean IsShowBorder
        {
            get
            {
                return _isShowBorder;
            }
            set
            {
                _isShowBorder = value;
            }
        }

        /// <summary>
        /// Overridden because the text is drawn with TextRenderer rather than by the base Button,
        /// so the ContentAlignment chosen in the designer has to be translated into
        /// TextFormatFlags.
        /// </summary>
        [Description("按钮上文字的对齐方式")]
        public override ContentAlignment TextAlign
        {
            get
            {
                return base.TextAlign;
            }
            set
            {
                // The base value is stored first so the getter and the switch below both see the
                // new alignment.
                base.TextAlign = value;
                // Each ContentAlignment maps to a horizontal and a vertical flag. Left and top
                // need no flag because they are TextFormatFlags' default placement, so MiddleLeft
                // becomes VerticalCenter alone and TopLeft becomes Default.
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
                        // TextFormatFlags.Default has the value zero, which TextRenderer draws at
                        // the top left of the rectangle.
                        _textAlign = TextFormatFlags.Default;
                        break;
                    case ContentAlignment.TopRight:
                        _textAlign = TextFormatFlags.Right;
                        break;
                }
                // Only the inset area is repainted, since a new alignment does not change the
                // background.
                Invalidate(TextRect);
            }
        }
        #endregion
        #region 内部属性
        /// <summary>
        /// The whole client area, from the origin to the current Width and Height; backgrounds are
        /// stretched over it.
        /// </summary>
        internal Rectangle AllRect
        {
            get
            {
                return new Rectangle(0, 0, Width, Height);
            }
        }
        /// <summary>
        /// Client area shrunk by 2 pixels on every side, for example (2, 2, 71, 24) for a 75 by 28
        /// button. Besides bounding the TextAlign repaint, OnPaint uses it as the target of the
        /// state picture whenever the focus glow is drawn.
        /// </summary>
        internal Rectangle TextRect
        {
            get
            {
                return new Rectangle(2, 2, AllRect.Width - 4, AllRect.Height - 4);
            }
        }
        /// <summary>
        /// Every assignment invalidates the whole control, so each mouse override only has to set a
        /// value to get a repaint with the matching picture.
        /// </summary>
        internal MouseState MouseState
        {
            get
            {
                return _mouseState;
            }
            set
            {
                _mouseState = value;
                Invalidate();
            }
        }
        #endregion

        #region 私有方法
        /// <summary>
        /// Returns a new grayscale bitmap the same size as img by reading and writing each pixel in
        /// turn; the caller owns the result and disposes it. The work grows with width times height
        /// and runs on every paint of a disabled button that has an image.
        /// </summary>
        private Bitmap getGrayImage(Image img)
        {
            Bitmap bitmapGray = new Bitmap(img.Width, img.Height);
            // GetPixel is a Bitmap member, so the Image is cast; the source pixels are only read,
            // never changed.
            Bitmap bitmap = (Bitmap)img;
            Color color;
            // Columns are walked in the outer loop and rows in the inner one. The order does not
            // affect the result, because each pixel is converted on its own.
            for (int i = 0; i < img.Width; i++)
            {
                for (int j = 0; j < img.Height; j++)
                {
                    color = bitmap.GetPixel(i, j);
                    int red, green, blue;
                    red = color.R; green = color.G; blue = color.B;
                    int value = 0;
                    // type selects which of the three formulas below runs; it is set to 2, so the
                    // weighted sum is the one applied.
                    int type = 2;
                    switch (type)
                    {
                        case 0:
                            //平均值法  
                            value = (red + green + blue) / 3;
                            break;
                        case 1:
                            //最大值法  
                            value = red > green ? red : green;
                            value = value > blue ? value : blue;
                            break;
                        // Each channel is scaled and truncated separately before summing. Red 200,
                        // green 100 and blue 50 give 140 + 20 + 5 = 165. The largest possible
                        // result, with 255 in all channels, is 178 + 51 + 25 = 254, so the value
                        // always fits a color channel.
                        case 2:
                            //加权平均值法  
                            value = (int)(0.7 * red) + (int)(0.2 * green) + (int)(0.1 * blue);
                            break;
                    }
                    // The source alpha is kept, so transparent and semi-transparent parts of the
                    // icon stay that way in the gray copy.
                    bitmapGray.SetPixel(i, j, Color.FromArgb(color.A, value, value, value));
                }
            }
            return bitmapGray;
        }
        #endregion
        //
        // 摘要:
        //     引发 System.Windows.Forms.Control.Paint 事件。
        //
        // 参数:
        //   pevent:
        //     一个 System.Windows.Forms.PaintEventArgs，它包含事件数据。
        protected override void OnPaint(PaintEventArgs pevent)
        {
            // isBorder records whether the focus glow was drawn in this paint. It decides whether
            // the state picture fills AllRect or only the inset TextRect.
            bool isBorder = false;
            // Both rectangles start as the all-zero default, which the drawing checks at the end
            // treat as empty.
            Rectangle textRect = new Rectangle(), imagerRect = new Rectangle();
            // The inherited Button.Image is read once, so the layout and the drawing below use the
            // same picture.
            Image img = this.Image;
            Graphics g = pevent.Graphics;
            // Antialiasing is set before anything is drawn, so it applies to every image drawn on
            // this Graphics afterwards.
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            // Base layer for every state: the 50 by 15 pixel region starting at (5, 5) of this
            // image is stretched over the whole control. The using block disposes the returned
            // image as soon as it has been drawn.
            using (Image whiteSide = AssemblyHelper.GetImage("resources.button.White-side.png"))
            {
                g.DrawImage(whiteSide, AllRect, 5, 5, 50, 15, GraphicsUnit.Pixel);
            }
            // An enabled button gets the state-dependent skin; a disabled one gets a single gray
            // background.
            if (Enabled)
            {
                // The glow is drawn first over the full area, so the state picture drawn
                // afterwards into TextRect leaves its outer 2 pixels visible.
                if (Focused)
                {
                    if (_isShowBorder)
                    {//获得焦点时显示发光边框
                        // Loaded for this paint only and disposed right after drawing, unlike the
                        // cached state pictures.
                        using (Image bg = AssemblyHelper.GetImage("resources.button.light.png"))
                        {
                            DrawHelper.RendererBackground(g, AllRect, bg, true);
                        }
                        isBorder = true;
                    }
                }
                // Picks the background from the mouse state. Normal and Leave share a case because
                // leaving returns the button to its resting look.
                switch (MouseState)
                {
                    case MouseState.Normal:
                    case MouseState.Leave:
                        // Focus only changes the resting picture; the hover and pressed pictures
                        // are the same with or without focus.
                        if (Focused)
                        {
                            if (isBorder)
                            {
                                // Inset by 2 pixels so the glow drawn just before stays visible as
                                // a border.
                                DrawHelper.RendererBackground(g, TextRect, NormalFocusImage, true);
                            }
                            else
                            {
                                DrawHelper.RendererBackground(g, AllRect, NormalFocusImage, true);
                            }
                        }
                        else
                        {
                            if (isBorder)
                            {
                                DrawHelper.RendererBackground(g, TextRect, NormalImage, true);
                            }
                            else
                            {
                                DrawHelper.RendererBackground(g, AllRect, NormalImage, true);
                            }
                        }
                        break;
                    // Up shares the hover picture because the pointer is still over the button
                    // after release.
                    case MouseState.Move:
                    case MouseState.Up:
                        if (isBorder)
                        {
                            DrawHelper.RendererBackground(g, TextRect, MoveImage, true);
                        }
                        else
                        {
                            DrawHelper.RendererBackground(g, AllRect, MoveImage, true);
                        }
                        // After the release has been painted once with the hover picture, the
                        // state drops back to Normal. The MouseState setter calls Invalidate, so
                        // another paint follows with NormalImage or NormalFocusImage, and that
                        // resting picture stays until the pointer leaves and enters again.
                        if (MouseState == MouseState.Up)
                        {
                            MouseState = MouseState.Normal;
                        }
                        break;
                    // The pressed picture stays until OnMouseUp sets the Up state.
                    case MouseState.Down:
                        if (isBorder)
                        {
                            DrawHelper.RendererBackground(g, TextRect, DownImage, true);
                        }
                        else
                        {
                            DrawHelper.RendererBackground(g, AllRect, DownImage, true);
                        }
                        break;
                }
            }
            else
            {
                // A disabled button ignores focus and mouse state and shows only this gray skin,
                // stretched over the full area.
                using (Image grayBackground = AssemblyHelper.GetImage("resources.button.gray.png"))
                {
                    DrawHelper.RendererBackground(g, AllRect, grayBackground, true);
                }
            }
            // Layout step. With an image, both rectangles come from ImageAlign, which gives the
            // image's horizontal and vertical placement, and from TextImageRelation, which says
            // how text and image share the space. Without an image, the text gets the whole
            // control.
            if (img != null)
            {
                // Every ImageAlign case handles the same five relations. A gap of 3 pixels
                // separates image and text whenever they are placed side by side or stacked.
                switch (ImageAlign)
                {
                    case ContentAlignment.TopLeft:
                        // TopLeft: the image is pinned to (0, 0) when it comes first; when the
                        // text comes first, the image follows it after the 3-pixel gap.
                        switch (TextImageRelation)
                        {
                            // Overlay lays the text across the whole control, and the image is
                            // drawn over the same area before the text.
                            case TextImageRelation.Overlay:
                                imagerRect = new Rectangle(0, 0, img.Width, img.Height);
                                textRect = new Rectangle(0, 0, Width, Height);
                                break;
                            case TextImageRelation.ImageAboveText:
                                imagerRect = new Rectangle(0, 0, img.Width, img.Height);
                                // The text starts 3 pixels below the image and takes the remaining
                                // height, clamped at 0. A 16-pixel image on a 28-pixel button
                                // gives a text band at y 19 with height 9. A 30-pixel image gives
                                // 28 - 30 - 3 = -5, so the height is 0.
                                textRect = new Rectangle(0, img.Height + 3, Width, Height - img.Height - 3 > 0 ? Height - img.Height - 3 : 0);
                                break;
                            case TextImageRelation.ImageBeforeText:
                                imagerRect = new Rectangle(0, 0, img.Width, img.Height);
                                // The text starts 3 pixels right of the image. A 16-pixel-wide
                                // image on a 75-pixel button leaves the text at x 19 with width
                                // 56.
                                textRect = new Rectangle(img.Width + 3, 0, Width - img.Width - 3 > 0 ? Width - img.Width - 3 : 0, Height);
                                break;
                            case TextImageRelation.TextAboveImage:
                                // The text is measured with the current font. Its height sets the
                                // text band, and the image goes 3 pixels below it.
                                var textWidth = (int)g.MeasureString(Text, Font).Width;
                                var textHeight = (int)g.MeasureString(Text, Font).Height;
                                textRect = new Rectangle(0, 0, Width, textHeight);
                                imagerRect = new Rectangle(0, textHeight + 3, img.Width, img.Height);
                                break;
                            case TextImageRelation.TextBeforeImage:
                                var textWidth2 = (int)g.MeasureString(Text, Font).Width;
                                var textHeight2 = (int)g.MeasureString(Text, Font).Height;
                                // The text gets a band exactly as wide as the measured string, and
                                // the image starts 3 pixels to its right.
                                textRect = new Rectangle(0, 0, textWidth2, Height);
                                imagerRect = new Rectangle(textWidth2 + 3, 0, img.Width, img.Height);
                                break;
                        }
                        break;
                    // TopCenter: the image is centered horizontally at the top. A 16-pixel image
                    // on a 75-pixel button gets x = (75 - 16) / 2 = 29 with integer division.
                    case ContentAlignment.TopCenter:
                        switch (TextImageRelation)
                        {
                            case TextImageRelation.Overlay:
                                imagerRect = new Rectangle((Width - img.Width) / 2, 0, img.Width, img.Height);
                                textRect = new Rectangle(0, 0, Width, Height);
                                break;
                            case TextImageRelation.ImageAboveText:
                                imagerRect = new Rectangle((Width - img.Width) / 2, 0, img.Width, img.Height);
                                textRect = new Rectangle(0, img.Height + 3, Width, Height - img.Height - 3 > 0 ? Height - img.Height - 3 : 0);
                                break;
                            case TextImageRelation.ImageBeforeText:
                                // For ImageBeforeText the image stays at the left edge in every
                                // ImageAlign case. Only the vertical part of the alignment is
                                // applied, and only in the Middle and Bottom rows.
                                imagerRect = new Rectangle(0, 0, img.Width, img.Height);
                                textRect = new Rectangle(img.Width + 3, 0, Width - img.Width - 3 > 0 ? Width - img.Width - 3 : 0, Height);
                                break;
                            case TextImageRelation.TextAboveImage:
                                var textWidth = (int)g.MeasureString(Text, Font).Width;
                                var textHeight = (int)g.MeasureString(Text, Font).Height;
                                textRect = new Rectangle(0, 0, Width, textHeight);
                                imagerRect = new Rectangle((Width - img.Width) / 2, textHeight + 3, img.Width, img.Height);
                                break;
                            case TextImageRelation.TextBeforeImage:
                                var textWidth2 = (int)g.MeasureString(Text, Font).Width;
                                var textHeight2 = (int)g.MeasureString(Text, Font).Height;
                                textRect = new Rectangle(0, 0, textWidth2, Height);
                                // The free space right of the text is Width - textWidth2 - 3. If
                                // the image fits, it is centered there: Width 120 and text 40 give
                                // 77 free pixels, so a 16-pixel image gets x = 43 + (77 - 16) / 2
                                // = 73. Otherwise it sits right after the gap and can extend past
                                // the right edge.
                                if (Width - textWidth2 - 3 > img.Width)
                                {
                                    imagerRect = new Rectangle(textWidth2 + 3 + (Width - textWidth2 - 3 - img.Width) / 2, 0, img.Width, img.Height);
                                }
                                else
                                {
                                    imagerRect = new Rectangle(textWidth2 + 3, 0, img.Width, img.Height);
                                }
                                break;
                        }
                        break;
                    // TopRight: the image is flush with the right edge at x = Width - img.Width,
                    // along the top.
                    case ContentAlignment.TopRight:
                        switch (TextImageRelation)
                        {
                            case TextImageRelation.Overlay:
                                imagerRect = new Rectangle(Width - img.Width, 0, img.Width, img.Height);
                                textRect = new Rectangle(0, 0, Width, Height);
                                break;
                            case TextImageRelation.ImageAboveText:
                                imagerRect = new Rectangle(Width - img.Width, 0, img.Width, img.Height);
                                textRect = new Rectangle(0, img.Height + 3, Width, Height - img.Height - 3 > 0 ? Height - img.Height - 3 : 0);
                                break;
                            case TextImageRelation.ImageBeforeText:
                                imagerRect = new Rectangle(0, 0, img.Width, img.Height);
                                textRect = new Rectangle(img.Width + 3, 0, Width - img.Width - 3 > 0 ? Width - img.Width - 3 : 0, Height);
                                break;
                            case TextImageRelation.TextAboveImage:
                                var textWidth = (int)g.MeasureString(Text, Font).Width;
                                var textHeight = (int)g.MeasureString(Text, Font).Height;
                                textRect = new Rectangle(0, 0, Width, textHeight);
                                imagerRect = new Rectangle(Width - img.Width, textHeight + 3, img.Width, img.Height);
                                break;
                            case TextImageRelation.TextBeforeImage:
                                var textWidth2 = (int)g.MeasureString(Text, Font).Width;
                                var textHeight2 = (int)g.MeasureString(Text, Font).Height;
                                textRect = new Rectangle(0, 0, textWidth2, Height);
                                // If the image fits right of the text it is pinned to the right
                                // edge; otherwise it follows the text after the 3-pixel gap.
                                if (Width - textWidth2 - 3 > img.Width)
                                {
                                    imagerRect = new Rectangle(Width - img.Width, 0, img.Width, img.Height);
                                }
                                else
                                {
                                    imagerRect = new Rectangle(textWidth2 + 3, 0, img.Width, img.Height);
                                }
                                break;
                        }
                        break;

                    // MiddleLeft: the image sits at the left edge and is vertically centered
                    // wherever the relation allows.
                    case ContentAlignment.MiddleLeft:
                        switch (TextImageRelation)
                        {
                            case TextImageRelation.Overlay:
                                imagerRect = new Rectangle(0, (Height - img.Height) / 2, img.Width, img.Height);
                                textRect = new Rectangle(0, 0, Width, Height);
                                break;
                            case TextImageRelation.ImageAboveText:
                                // ImageAboveText always puts the image at the top, so for this
                                // relation only the horizontal part of ImageAlign applies in the
                                // Middle and Bottom rows.
                                imagerRect = new Rectangle(0, 0, img.Width, img.Height);
                                textRect = new Rectangle(0, img.Height + 3, Width, Height - img.Height - 3 > 0 ? Height - img.Height - 3 : 0);
                                break;
                            case TextImageRelation.ImageBeforeText:
                                imagerRect = new Rectangle(0, (Height - img.Height) / 2, img.Width, img.Height);
                                textRect = new Rectangle(img.Width + 3, 0, Width - img.Width - 3 > 0 ? Width - img.Width - 3 : 0, Height);
                                break;
                            case TextImageRelation.TextAboveImage:
                                var textWidth = (int)g.MeasureString(Text, Font).Width;
                                var textHeight = (int)g.MeasureString(Text, Font).Height;
                                textRect = new Rectangle(0, 0, Width, textHeight);
                                // If the band below the text is taller than the image, the image
                                // is centered in it. Height 60, text height 15 and a 16-pixel
                                // image leave 42 free pixels, so y = 18 + (42 - 16) / 2 = 31.
                                // Otherwise the image starts right below the gap.
                                if (Height - textHeight - 3 > img.Height)
                                {
                                    imagerRect = new Rectangle(0, textHeight + 3 + (Height - textHeight - 3 - img.Height) / 2, img.Width, img.Height);
                                }
                                else
                                {
                                    imagerRect = new Rectangle(0, textHeight + 3, img.Width, img.Height);
                                }
                                break;
                            case TextImageRelation.TextBeforeImage:
                                var textWidth2 = (int)g.MeasureString(Text, Font).Width;
                                var textHeight2 = (int)g.MeasureString(Text, Font).Height;
                                textRect = new Rectangle(0, 0, textWidth2, Height);
                                // The image follows the text band horizontally and is centered
                                // vertically with (Height - img.Height) / 2.
                                imagerRect = new Rectangle(textWidth2 + 3, (Height - img.Height) / 2, img.Width, img.Height);
                                break;
                        }
                        break;
                    // MiddleCenter: the image is centered in both directions for Overlay, and
                    // within the leftover space for the text-first relations.
                    case ContentAlignment.MiddleCenter:
                        switch (TextImageRelation)
                        {
                            case TextImageRelation.Overlay:
                                imagerRect = new Rectangle((Width - img.Width) / 2, (Height - img.Height) / 2, img.Width, img.Height);
                                textRect = new Rectangle(0, 0, Width, Height);
                                break;
                            case TextImageRelation.ImageAboveText:
                                imagerRect = new Rectangle((Width - img.Width) / 2, 0, img.Width, img.Height);
                                textRect = new Rectangle(0, img.Height + 3, Width, Height - img.Height - 3 > 0 ? Height - img.Height - 3 : 0);
                                break;
                            case TextImageRelation.ImageBeforeText:
                                imagerRect = new Rectangle(0, (Height - img.Height) / 2, img.Width, img.Height);
                                textRect = new Rectangle(img.Width + 3, 0, Width - img.Width - 3 > 0 ? Width - img.Width - 3 : 0, Height);
                                break;
                            case TextImageRelation.TextAboveImage:
                                var textWidth = (int)g.MeasureString(Text, Font).Width;
                                var textHeight = (int)g.MeasureString(Text, Font).Height;
                                textRect = new Rectangle(0, 0, Width, textHeight);
                                if (Height - textHeight - 3 > img.Height)
                                {
                                    // Centered horizontally in the whole control and vertically in
                                    // the band below the text.
                                    imagerRect = new Rectangle((Width - img.Width) / 2, textHeight + 3 + (Height - textHeight - 3 - img.Height) / 2, img.Width, img.Height);
                                }
                                else
                                {
                                    imagerRect = new Rectangle((Width - img.Width) / 2, textHeight + 3, img.Width, img.Height);
                                }
                                break;
                            case TextImageRelation.TextBeforeImage:
                                var textWidth2 = (int)g.MeasureString(Text, Font).Width;
                                var textHeight2 = (int)g.MeasureString(Text, Font).Height;
                                textRect = new Rectangle(0, 0, textWidth2, Height);
                                if (Width - textWidth2 - 3 > img.Width)
                                {
                                    // Centered horizontally in the space right of the text and
                                    // vertically in the control.
                                    imagerRect = new Rectangle(textWidth2 + 3 + (Width - textWidth2 - 3 - img.Width) / 2, (Height - img.Height) / 2, img.Width, img.Height);
                                }
                                else
                                {
                                    imagerRect = new Rectangle(textWidth2 + 3, (Height - img.Height) / 2, img.Width, img.Height);
                                }
                                break;
                        }
                        break;
                    // MiddleRight: the image sits at the right edge and is vertically centered.
                    case ContentAlignment.MiddleRight:
                        switch (TextImageRelation)
                        {
                            case TextImageRelation.Overlay:
                                imagerRect = new Rectangle(Width - img.Width, (Height - img.Height) / 2, img.Width, img.Height);
                                textRect = new Rectangle(0, 0, Width, Height);
                                break;
                            case TextImageRelation.ImageAboveText:
                                imagerRect = new Rectangle(Width - img.Width, 0, img.Width, img.Height);
                                textRect = new Rectangle(0, img.Height + 3, Width, Height - img.Height - 3 > 0 ? Height - img.Height - 3 : 0);
                                break;
                            case TextImageRelation.ImageBeforeText:
                                imagerRect = new Rectangle(0, (Height - img.Height) / 2, img.Width, img.Height);
                                textRect = new Rectangle(img.Width + 3, 0, Width - img.Width - 3 > 0 ? Width - img.Width - 3 : 0, Height);
                                break;
                            case TextImageRelation.TextAboveImage:
                                var textWidth = (int)g.MeasureString(Text, Font).Width;
                                var textHeight = (int)g.MeasureString(Text, Font).Height;
                                textRect = new Rectangle(0, 0, Width, textHeight);
                                if (Height - textHeight - 3 > img.Height)
                                {
                                    imagerRect = new Rectangle(Width - img.Width, textHeight + 3 + (Height - textHeight - 3 - img.Height) / 2, img.Width, img.Height);
                                }
                                else
                                {
                                    imagerRect = new Rectangle(Width - img.Width, textHeight + 3, img.Width, img.Height);
                                }
                                break;
                            case TextImageRelation.TextBeforeImage:
                                var textWidth2 = (int)g.MeasureString(Text, Font).Width;
                                var textHeight2 = (int)g.MeasureString(Text, Font).Height;
                                textRect = new Rectangle(0, 0, textWidth2, Height);
                                if (Width - textWidth2 - 3 > img.Width)
                                {
                                    // Unlike the center cases, the leftover is not halved, so the
                                    // image lands at the far end of the free space. textWidth2 + 3
                                    // + (Width - textWidth2 - 3 - img.Width) equals Width -
                                    // img.Width, which is 104 for a 16-pixel image on a 120-pixel
                                    // button.
                                    imagerRect = new Rectangle(textWidth2 + 3 + (Width - textWidth2 - 3 - img.Width), (Height - img.Height) / 2, img.Width, img.Height);
                                }
                                else
                                {
                                    imagerRect = new Rectangle(textWidth2 + 3, (Height - img.Height) / 2, img.Width, img.Height);
                                }
                                break;
                        }
                        break;

                    // BottomLeft: the image sits at the left, with its bottom on the bottom edge
                    // wherever the relation allows.
                    case ContentAlignment.BottomLeft:
                        switch (TextImageRelation)
                        {
                            case TextImageRelation.Overlay:
                                imagerRect = new Rectangle(0, Height - img.Height, img.Width, img.Height);
                                textRect = new Rectangle(0, 0, Width, Height);
                                break;
                            case TextImageRelation.ImageAboveText:
                                imagerRect = new Rectangle(0, 0, img.Width, img.Height);
                                textRect = new Rectangle(0, img.Height + 3, Width, Height - img.Height - 3 > 0 ? Height - img.Height - 3 : 0);
                                break;
                            case TextImageRelation.ImageBeforeText:
                                imagerRect = new Rectangle(0, Height - img.Height, img.Width, img.Height);
                                textRect = new Rectangle(img.Width + 3, 0, Width - img.Width - 3 > 0 ? Width - img.Width - 3 : 0, Height);
                                break;
                            case TextImageRelation.TextAboveImage:
                                var textWidth = (int)g.MeasureString(Text, Font).Width;
                                var textHeight = (int)g.MeasureString(Text, Font).Height;
                                textRect = new Rectangle(0, 0, Width, textHeight);
                                if (Height - textHeight - 3 > img.Height)
                                {
                                    // The full leftover is added, so the image's bottom lands on
                                    // the control's bottom edge at y = Height - img.Height.
                                    imagerRect = new Rectangle(0, textHeight + 3 + (Height - textHeight - 3 - img.Height), img.Width, img.Height);
                                }
                                else
                                {
                                    imagerRect = new Rectangle(0, textHeight + 3, img.Width, img.Height);
                                }
                                break;
                            case TextImageRelation.TextBeforeImage:
                                var textWidth2 = (int)g.MeasureString(Text, Font).Width;
                                var textHeight2 = (int)g.MeasureString(Text, Font).Height;
                                textRect = new Rectangle(0, 0, textWidth2, Height);
                                // The image follows the text band and is bottom-aligned at y =
                                // Height - img.Height.
                                imagerRect = new Rectangle(textWidth2 + 3, Height - img.Height, img.Width, img.Height);
                                break;
                        }
                        break;
                    // BottomCenter: the image is centered horizontally with its bottom on the
                    // bottom edge.
                    case ContentAlignment.BottomCenter:
                        switch (TextImageRelation)
                        {
                            case TextImageRelation.Overlay:
                                imagerRect = new Rectangle((Width - img.Width) / 2, Height - img.Height, img.Width, img.Height);
                                textRect = new Rectangle(0, 0, Width, Height);
                                break;
                            case TextImageRelation.ImageAboveText:
                                imagerRect = new Rectangle((Width - img.Width) / 2, 0, img.Width, img.Height);
                                textRect = new Rectangle(0, img.Height + 3, Width, Height - img.Height - 3 > 0 ? Height - img.Height - 3 : 0);
                                break;
                            case TextImageRelation.ImageBeforeText:
                                imagerRect = new Rectangle(0, Height - img.Height, img.Width, img.Height);
                                textRect = new Rectangle(img.Width + 3, 0, Width - img.Width - 3 > 0 ? Width - img.Width - 3 : 0, Height);
                                break;
                            case TextImageRelation.TextAboveImage:
                                var textWidth = (int)g.MeasureString(Text, Font).Width;
                                var textHeight = (int)g.MeasureString(Text, Font).Height;
                                textRect = new Rectangle(0, 0, Width, textHeight);
                                if (Height - textHeight - 3 > img.Height)
                                {
                                    // If the image fits below the text it goes straight to the
                                    // bottom edge; otherwise it sits right below the gap.
                                    imagerRect = new Rectangle((Width - img.Width) / 2, Height - img.Height, img.Width, img.Height);
                                }
                                else
                                {
                                    imagerRect = new Rectangle((Width - img.Width) / 2, textHeight + 3, img.Width, img.Height);
                                }
                                break;
                            case TextImageRelation.TextBeforeImage:
                                var textWidth2 = (int)g.MeasureString(Text, Font).Width;
                                var textHeight2 = (int)g.MeasureString(Text, Font).Height;
                                textRect = new Rectangle(0, 0, textWidth2, Height);
                                if (Width - textWidth2 - 3 > img.Width)
                                {
                                    // Centered horizontally in the space right of the text and
                                    // bottom-aligned.
                                    imagerRect = new Rectangle(textWidth2 + 3 + (Width - textWidth2 - 3 - img.Width) / 2, Height - img.Height, img.Width, img.Height);
                                }
                                else
                                {
                                    imagerRect = new Rectangle(textWidth2 + 3, Height - img.Height, img.Width, img.Height);
                                }
                                break;
                        }
                        break;
                    // BottomRight: for Overlay the image sits in the lower right corner at (Width
                    // - img.Width, Height - img.Height); the other relations follow the same rules
                    // as the rows above.
                    case ContentAlignment.BottomRight:
                        switch (TextImageRelation)
                        {
                            case TextImageRelation.Overlay:
                                imagerRect = new Rectangle(Width - img.Width, Height - img.Height, img.Width, img.Height);
                                textRect = new Rectangle(0, 0, Width, Height);
                                break;
                            case TextImageRelation.ImageAboveText:
                                imagerRect = new Rectangle(Width - img.Width, 0, img.Width, img.Height);
                                textRect = new Rectangle(0, img.Height + 3, Width, Height - img.Height - 3 > 0 ? Height - img.Height - 3 : 0);
                                break;
                            case TextImageRelation.ImageBeforeText:
                                imagerRect = new Rectangle(0, Height - img.Height, img.Width, img.Height);
                                textRect = new Rectangle(img.Width + 3, 0, Width - img.Width - 3 > 0 ? Width - img.Width - 3 : 0, Height);
                                break;
                            case TextImageRelation.TextAboveImage:
                                var textWidth = (int)g.MeasureString(Text, Font).Width;
                                var textHeight = (int)g.MeasureString(Text, Font).Height;
                                textRect = new Rectangle(0, 0, Width, textHeight);
                                if (Height - textHeight - 3 > img.Height)
                                {
                                    // The full leftover is added, so the image ends on the bottom
                                    // edge while staying at the right edge.
                                    imagerRect = new Rectangle(Width - img.Width, textHeight + 3 + (Height - textHeight - 3 - img.Height), img.Width, img.Height);
                                }
                                else
                                {
                                    imagerRect = new Rectangle(Width - img.Width, textHeight + 3, img.Width, img.Height);
                                }
                                break;
                            case TextImageRelation.TextBeforeImage:
                                var textWidth2 = (int)g.MeasureString(Text, Font).Width;
                                var textHeight2 = (int)g.MeasureString(Text, Font).Height;
                                textRect = new Rectangle(0, 0, textWidth2, Height);
                                if (Width - textWidth2 - 3 > img.Width)
                                {
                                    // The full leftover is added, so x becomes Width - img.Width
                                    // and y puts the image's bottom on the bottom edge.
                                    imagerRect = new Rectangle(textWidth2 + 3 + (Width - textWidth2 - 3 - img.Width), Height - img.Height, img.Width, img.Height);
                                }
                                else
                                {
                                    imagerRect = new Rectangle(textWidth2 + 3, Height - img.Height, img.Width, img.Height);
                                }
                                break;
                        }
                        break;
                }
            }
            else
            {
                // With no image the text area is the full control, and _textAlign alone positions
                // the text.
                textRect = new Rectangle(0, 0, Width, Height);
            }
            // Drawing step: the image goes first and the text second, so text stays on top of an
            // overlaid image.
            if (Enabled)
            {
                // Rectangle.IsEmpty is true only when X, Y, Width and Height are all zero, so this
                // skips a rectangle still at its initial value.
                if (img != null && !imagerRect.IsEmpty)
                    g.DrawImage(img, imagerRect);
                // Draws with the flags set by TextAlign, inside the rectangle computed above, in
                // ForeColor.
                if (!textRect.IsEmpty)
                    TextRenderer.DrawText(g, Text, Font, textRect, ForeColor, _textAlign);
            }
            else
            {
                // The gray copy is built for this paint only and disposed right after drawing.
                if (img != null && !imagerRect.IsEmpty)
                    using (Bitmap grayImage = getGrayImage(img))
                    {
                        g.DrawImage(grayImage, imagerRect);
                    }
                // Disabled text uses a fixed gray instead of ForeColor.
                if (!textRect.IsEmpty)
                    TextRenderer.DrawText(g, Text, Font, textRect, Color.Gray, _textAlign);
            }
        }
        //
        // 摘要:
        //     在 System.Windows.Forms.Control.MouseEnter 事件 引发该控件的时发生。
        //
        // 参数:
        //   e:
        //     一个包含事件数据的 System.EventArgs。
        protected override void OnMouseEnter(EventArgs e)
        {
            // The base runs first so the MouseEnter event is raised before the state changes. The
            // Move state makes the next paint use MoveImage, and the hand cursor is shown while
            // the pointer is over the button.
            base.OnMouseEnter(e);
            MouseState = MouseState.Move;
            this.Cursor = System.Windows.Forms.Cursors.Hand;
        }

        //
        // 摘要:
        //     在 System.Windows.Forms.Control.MouseLeave 事件 引发该控件的时发生。
        //
        // 参数:
        //   e:
        //     一个包含事件数据的 System.EventArgs。
        protected override void OnMouseLeave(EventArgs e)
        {
            // Leave is painted like Normal, so the resting picture returns, and the default cursor
            // is restored.
            base.OnMouseLeave(e);
            MouseState = MouseState.Leave;
            this.Cursor = System.Windows.Forms.Cursors.Default;
        }

        //
        // 摘要:
        //     在鼠标指针位于控件上并按下鼠标按钮时发生。
        //
        // 参数:
        //   mevent:
        //     一个包含事件数据的 System.Windows.Forms.MouseEventArgs。
        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            // The pressed state is recorded after the base handling; the setter repaints with
            // DownImage.
            base.OnMouseDown(mevent);
            MouseState = MouseState.Down;
        }
        //
        // 摘要:
        //     在鼠标指针位于控件上并释放鼠标按钮时发生。
        //
        // 参数:
        //   mevent:
        //     一个包含事件数据的 System.Windows.Forms.MouseEventArgs。
        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            // Up makes the next paint show MoveImage once, after which OnPaint returns the state
            // to Normal.
            base.OnMouseUp(mevent);
            MouseState = MouseState.Up;
        }
    }
}
