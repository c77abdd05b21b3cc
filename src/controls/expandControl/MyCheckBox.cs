/*
 * Draws a check box by hand: OnPaint picks a state image from the mouse state and the Checked
 * flag, then lays that image and the text out inside the control. The mouse overrides only record
 * a new state through the MouseState property, whose setter invalidates the control, so each
 * transition leads to a repaint that reads the state back. Image properties fall back to embedded
 * resources loaded through AssemblyHelper on first read, while Move_focus is loaded in the
 * constructor. The TextAlign setter keeps a TextFormatFlags copy of the alignment for
 * TextRenderer. A disabled control draws a grayscale copy of the image and gray text.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using com.eldenix.www.enums;
using System.Drawing.Drawing2D;
using com.eldenix.www.tools;
using com.eldenix.www.resources.getTools;

namespace com.eldenix.www.controls.expandControl
{
    /// <summary>
    /// 自定义复选按钮控件
    /// </summary>
    [ToolboxBitmap(typeof(System.Windows.Forms.CheckBox)),
    DefaultEvent("CheckedChanged"), DefaultProperty("Text"),
    Description("允许用户选择或者清除关联选项。")]
    internal class MyCheckBox : System.Windows.Forms.CheckBox
    {
        #region 复选按钮属性
        /// <summary>
        /// Pointer state that OnPaint switches on to choose the image and whether the focus
        /// background is drawn. The shown code changes it only through the MouseState property, so
        /// each change is followed by Invalidate.
        /// </summary>
        private MouseState _mouseState = MouseState.Normal; //复选按钮自身的鼠标事件
        /// <summary>
        /// Flags handed to TextRenderer.DrawText in OnPaint and rewritten by the TextAlign setter.
        /// The starting value, VerticalCenter with no horizontal flag (left, middle), is the same
        /// value the setter produces for ContentAlignment.MiddleLeft.
        /// </summary>
        private System.Windows.Forms.TextFormatFlags _textAlign = System.Windows.Forms.TextFormatFlags.VerticalCenter; //文字的对齐方式
        /// <summary>
        /// The image fields are filled when their property getter runs or a non-null value is set.
        /// OnPaint reads the properties, so a state whose image was never set shows the default.
        /// </summary>
        private Image _normalImage = null; //正常时的图片(未选中)
        private Image _normalSelectedImage = null; //正常时的图片(选中)
        private Image _moveImage = null; //鼠标划过时的图片(未选中)
        private Image _moveSelectedImage = null; //鼠标划过时的图片(选中)
        private Image _downImage = null; //鼠标按下时的图片
        /// <summary>
        /// Unlike the other image fields, this one is filled in the constructor, and its getter has
        /// no fallback, so whatever Move_focus last received is what OnPaint hands to the
        /// background helper.
        /// </summary>
        private Image _move_focus = null;// 鼠标划过时的背景图片
        #endregion
        /// <summary>
        /// 无参数的构造函数
        /// </summary>
        public MyCheckBox()
        {
            // These flags make the control paint itself in OnPaint with double buffering and
            // repaint on resize. SupportsTransparentBackColor must be on before BackColor is set
            // to Color.Transparent below, since WinForms otherwise rejects a transparent back
            // color with an ArgumentException.
            SetStyle(ControlStyles.UserPaint |
               ControlStyles.ResizeRedraw |
               ControlStyles.Selectable |
               ControlStyles.SupportsTransparentBackColor |
               ControlStyles.AllPaintingInWmPaint | //指示控件在 WM_PAINT 消息中绘制自身
               ControlStyles.DoubleBuffer | //获取或设置一个值，该值指示是否使用双缓冲
               ControlStyles.OptimizedDoubleBuffer, true); //获取或设置一个值，该值指示控件是否应使用双缓冲
                                                           //不使用背景缓冲
            this.SetStyle(ControlStyles.Opaque, false);
            // Lets the parent show through wherever the painted images leave pixels transparent;
            // this works only because of the SupportsTransparentBackColor style set above.
            this.BackColor = Color.Transparent;
            // Applies the style bits set above to the underlying window so they take effect before
            // the first paint.
            this.UpdateStyles();  //强制重绘控件

            //默认复选按钮上图片与文字都存在，且图片显示在前
            this.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            // Loaded eagerly, unlike the state images, because OnPaint reads the _move_focus field
            // directly rather than through a getter that could fill it on demand.
            _move_focus = AssemblyHelper.GetImage("resources.checkBox.move_focus.png");
        }

        #region 重写的属性
        [Description("默认时的复选按钮图片(未选中)")]
        public virtual Image NormalImage
        {
            // The first read with nothing assigned loads the embedded unchecked image and caches
            // it in the field, so later reads, including those in OnPaint, reuse that same
            // instance.
            get
            {
                if (_normalImage == null)
                    _normalImage = AssemblyHelper.GetImage("resources.checkBox.normal.png");
                return _normalImage;
            }
            set
            {
                // A null value is ignored, so this property cannot be cleared; the current image,
                // or the default loaded on the next read, stays in use. Invalidate runs only when
                // a value is accepted.
                if (value != null)
                {
                    _normalImage = value;
                    this.Invalidate();
                }
            }
        }

        [Description("默认时的复选按钮图片(选中)")]
        public virtual Image NormalSelectedImage
        {
            get
            {
                // Same lazy pattern as NormalImage: the checked default is loaded once on first
                // read and cached; OnPaint uses it for a checked box in the Normal and Leave
                // states.
                if (_normalSelectedImage == null)
                    _normalSelectedImage = AssemblyHelper.GetImage("resources.checkBox.tick_normal.png");
                return _normalSelectedImage;
            }
            set
            {
                // Null is ignored here as well, keeping the cached or default checked image.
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
                // Lazily loads and caches the unchecked hover image, used when the state is Move
                // or Up and the box is not checked.
                if (_moveImage == null)
                    _moveImage = AssemblyHelper.GetImage("resources.checkBox.highlight.png");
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
                // Lazily loads and caches the checked hover image, used when the state is Move or
                // Up and the box is checked.
                if (_moveSelectedImage == null)
                    _moveSelectedImage = AssemblyHelper.GetImage("resources.checkBox.tick_highlight.png");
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
                // The default loads the same resource name as MoveSelectedImage, so until a
                // DownImage is assigned, a pressed box looks like the checked hover state whether
                // or not it is checked.
                if (_downImage == null)
                    _downImage = AssemblyHelper.GetImage("resources.checkBox.tick_highlight.png");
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
            get
            {
                return this._move_focus;
            }
            set
            {
                // Unlike the other image setters, this one stores the value as given, null
                // included, and always invalidates.
                this._move_focus = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// 复选按钮自身的鼠标事件
        /// </summary>
        internal MouseState MouseState
        {
            get
            {
                return _mouseState;
            }
            set
            {
                // Every assignment invalidates, even when the value does not change, so each mouse
                // override schedules a repaint just by setting this property.
                _mouseState = value;
                this.Invalidate();
            }
        }
        #endregion

        /// <summary>
        /// 获取或设置显示在按钮控件上的文本的对齐方式
        /// </summary>
        [Description("复选按钮上文字的对齐方式")]
        public override ContentAlignment TextAlign
        {
            get
            {
                return base.TextAlign;
            }
            set
            {
                // The base class stores the alignment first; the switch then reads it back and
                // derives the matching TextFormatFlags. Left and Top have no flag bits of their
                // own, so TopLeft maps to Default and BottomLeft needs only Bottom. Example:
                // BottomRight becomes Bottom | Right.
                base.TextAlign = value;

                // All nine ContentAlignment values have a case, so _textAlign is replaced on each
                // valid assignment.
                switch (base.TextAlign)
                {
                    case ContentAlignment.BottomCenter:
                        _textAlign = System.Windows.Forms.TextFormatFlags.Bottom | System.Windows.Forms.TextFormatFlags.HorizontalCenter;
                        break;
                    case ContentAlignment.BottomLeft:
                        _textAlign = System.Windows.Forms.TextFormatFlags.Bottom;
                        break;
                    case ContentAlignment.BottomRight:
                        _textAlign = System.Windows.Forms.TextFormatFlags.Bottom | System.Windows.Forms.TextFormatFlags.Right;
                        break;
                    case ContentAlignment.MiddleCenter:
                        _textAlign = System.Windows.Forms.TextFormatFlags.HorizontalCenter | System.Windows.Forms.TextFormatFlags.VerticalCenter;
                        break;
                    case ContentAlignment.MiddleLeft:
                        _textAlign = System.Windows.Forms.TextFormatFlags.VerticalCenter;
                        break;
                    case ContentAlignment.MiddleRight:
                        _textAlign = System.Windows.Forms.TextFormatFlags.Right | System.Windows.Forms.TextFormatFlags.VerticalCenter;
                        break;
                    case ContentAlignment.TopCenter:
                        _textAlign = System.Windows.Forms.TextFormatFlags.HorizontalCenter;
                        break;
                    case ContentAlignment.TopLeft:
                        _textAlign = System.Windows.Forms.TextFormatFlags.Default;
                        break;
                    case ContentAlignment.TopRight:
                        _textAlign = System.Windows.Forms.TextFormatFlags.Right;
                        break;
                }

                // Repaints so the next OnPaint draws the text with the new flags.
                this.Invalidate();
            }
        }

        /// <summary>
        /// 灰化图片
        /// </summary>
        /// <param name="img">原图像</param>
        /// <returns></returns>
        private Bitmap getGrayImage(Image img)
        {
            // Returns a new bitmap of the same size that the caller owns and must dispose, as
            // OnPaint does with its using block. A Bitmap built from just a width and height is
            // 32bpp ARGB, so the alpha copied below is kept.
            Bitmap bitmapGray = new Bitmap(img.Width, img.Height);
            // The cast requires img to be a Bitmap; any other Image subclass, such as a Metafile,
            // throws InvalidCastException here.
            Bitmap bitmap = (Bitmap)img;
            Color c;
            // Visits every pixel column by column through GetPixel and SetPixel. OnPaint calls
            // this on each paint of a disabled control, producing a fresh bitmap every time.
            for (int i = 0; i < img.Width; i++)
            {
                for (int j = 0; j < img.Height; j++)
                {
                    c = bitmap.GetPixel(i, j);
                    int Red, Green, Blue, Result = 0;
                    Red = c.R;
                    Green = c.G;
                    Blue = c.B;
                    // grayAlg is a constant 2, so the weighted case is the one taken.
                    const int grayAlg = 2;
                    switch (grayAlg)
                    {
                        case 0:
                            Result = (Red + Green + Blue) / 3;
                            break;
                        case 1:
                            Result = Red > Green ? Red : Green;
                            Result = Result > Blue ? Result : Blue;
                            break;
                        // The weights 0.7, 0.2 and 0.1 sum to 1, and each term is truncated on its
                        // own, so the result stays within 0 to 254 and is valid for
                        // Color.FromArgb: white gives 178 + 51 + 25 = 254. Example: R 200, G 100,
                        // B 50 gives 140 + 20 + 5 = 165.
                        case 2:
                            //按权重计算灰度
                            Result = (int)(0.7 * Red) + (int)(0.2 * Green) + (int)(0.1 * Blue);
                            break;
                    }
                    // Alpha comes from the source pixel, so transparent areas of the check image
                    // stay transparent; only the three color channels take the gray value.
                    bitmapGray.SetPixel(i, j, Color.FromArgb(c.A, Result, Result, Result));
                }
            }
            return bitmapGray;
        }

        #region 重写的事件函数
        /// <summary>
        /// 重绘控件
        /// </summary>
        /// <param name="pevent"></param>
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs pevent)
        {
            // Paint order matters because later draws cover earlier ones: the white-side backdrop
            // first, then the focus background for some states, then the image and the text.
            Graphics g = pevent.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

            // A backdrop image is loaded on each paint, and the using block disposes it once it
            // has been drawn.
            using (Image whiteSide = AssemblyHelper.GetImage("resources.checkBox.White-side.png"))
            {
                // Only the source region at (5, 5) of size 50 by 15 pixels is copied, stretched to
                // fill the whole control whatever its size.
                g.DrawImage(
                    whiteSide,
                    new Rectangle(0, 0, Width, Height),
                    5, 5, 50, 15, GraphicsUnit.Pixel
                    );
            }
            // Both rectangles start as all zeros; the IsEmpty checks at the end skip any part that
            // no branch assigned.
            Rectangle textRect = new Rectangle();
            Rectangle imgRect = new Rectangle();
            int textWidth, textHeight;
            // Stays null only for a state not listed below. The layout is then skipped and the
            // text gets the whole control.
            Image img = null;

            // Normal and Leave draw the focus background only when checked; Move, Up and Down
            // always draw it. Checked picks between the paired images, except in Down, which shows
            // DownImage whether or not the box is checked.
            switch (MouseState)
            {
                case MouseState.Normal:
                case MouseState.Leave:
                    if (this.Checked)
                    {
                        img = NormalSelectedImage;
                        // Reads the _move_focus field, which is the same value the Move_focus
                        // getter returns.
                        DrawHelper.RendererBackground(g, new Rectangle(0, 0, Width, Height), _move_focus, true);
                    }
                    else
                    {
                        img = NormalImage;
                    }
                    break;
                // Up draws exactly like hover: the checked or unchecked highlight image according
                // to Checked at paint time, plus the focus background.
                case MouseState.Move:
                case MouseState.Up:
                    if (this.Checked)
                    {
                        img = MoveSelectedImage;
                    }
                    else
                    {
                        img = MoveImage;
                    }
                    DrawHelper.RendererBackground(g, new Rectangle(0, 0, Width, Height), _move_focus, true);
                    break;
                case MouseState.Down:
                    // Reading the DownImage property fills its default on first use, so img is set
                    // here even if nothing was assigned.
                    img = DownImage;
                    DrawHelper.RendererBackground(g, new Rectangle(0, 0, Width, Height), _move_focus, true);
                    break;
            }

            //根据图片位置以及图文位置确定文字和图片绘制的位置
            if (img != null)
            {
                // The outer switch handles the image corner (CheckAlign), the inner one the text
                // and image arrangement. All nine alignments and all five TextImageRelation values
                // have cases, so both rectangles are assigned whenever an image exists. A fixed
                // 3-pixel gap separates image and text in stacked and side-by-side layouts.
                switch (this.CheckAlign)
                {
                    case ContentAlignment.TopLeft:
                        switch (this.TextImageRelation)
                        {
                            case System.Windows.Forms.TextImageRelation.Overlay:
                                // Overlay places the image in the corner named by CheckAlign and
                                // draws the text over the whole control, so the two can overlap.
                                imgRect = new Rectangle(0, 0, img.Width, img.Height);
                                textRect = new Rectangle(0, 0, Width, Height);
                                break;
                            case System.Windows.Forms.TextImageRelation.ImageAboveText:
                                imgRect = new Rectangle(0, 0, img.Width, img.Height);
                                // The text starts 3 pixels below the image; its height is clamped
                                // at 0 so a control shorter than the image plus the gap gives no
                                // negative size. Example: Height 20 and a 16-pixel image give y 19
                                // and height 1.
                                textRect = new Rectangle(0, img.Height + 3,
                                        Width, Height - img.Height - 3 > 0 ? Height - img.Height - 3 : 0);
                                break;
                            case System.Windows.Forms.TextImageRelation.ImageBeforeText:
                                imgRect = new Rectangle(0, 0, img.Width, img.Height);
                                // The text starts 3 pixels right of the image. Example: Width 100
                                // and a 16-pixel image give x 19 and width 81; with Width 15 the
                                // width clamps to 0.
                                textRect = new Rectangle(img.Width + 3, 0,
                                        Width - img.Width - 3 > 0 ? Width - img.Width - 3 : 0, Height);
                                break;
                            case System.Windows.Forms.TextImageRelation.TextAboveImage:
                                // MeasureString returns float sizes, and the casts truncate, so a
                                // measured width of 47.8 becomes 47.
                                textWidth = (int)g.MeasureString(this.Text, this.Font).Width;
                                textHeight = (int)g.MeasureString(this.Text, this.Font).Height;
                                // The text takes a strip of its measured height across the full
                                // width, and the image is placed 3 pixels below it.
                                textRect = new Rectangle(0, 0, Width, textHeight);
                                imgRect = new Rectangle(0, textHeight + 3, img.Width, img.Height);
                                break;
                            case System.Windows.Forms.TextImageRelation.TextBeforeImage:
                                textWidth = (int)g.MeasureString(this.Text, this.Font).Width;
                                textHeight = (int)g.MeasureString(this.Text, this.Font).Height;
                                // The text gets exactly its measured width and the full height;
                                // the image starts 3 pixels after it. This width is not clamped to
                                // the control.
                                textRect = new Rectangle(0, 0, textWidth, Height);
                                imgRect = new Rectangle(textWidth + 3, 0, img.Width, img.Height);
                                break;
                        }
                        break;
                    case ContentAlignment.TopCenter:
                        switch (this.TextImageRelation)
                        {
                            case System.Windows.Forms.TextImageRelation.Overlay:
                                // (Width - img.Width) / 2 centers with integer division: Width 101
                                // and a 16-pixel image give x 42. An image wider than the control
                                // gets a negative x and runs past both sides.
                                imgRect = new Rectangle((Width - img.Width) / 2, 0, img.Width, img.Height);
                                textRect = new Rectangle(0, 0, Width, Height);
                                break;
                            case System.Windows.Forms.TextImageRelation.ImageAboveText:
                                imgRect = new Rectangle((Width - img.Width) / 2, 0, img.Width, img.Height);
                                textRect = new Rectangle(0, img.Height + 3,
                                        Width, Height - img.Height - 3 > 0 ? Height - img.Height - 3 : 0);
                                break;
                            case System.Windows.Forms.TextImageRelation.ImageBeforeText:
                                // In ImageBeforeText the image stays at x 0 for every CheckAlign;
                                // only the top, middle or bottom part of CheckAlign changes its y.
                                imgRect = new Rectangle(0, 0, img.Width, img.Height);
                                textRect = new Rectangle(img.Width + 3, 0,
                                        Width - img.Width - 3 > 0 ? Width - img.Width - 3 : 0, Height);
                                break;
                            case System.Windows.Forms.TextImageRelation.TextAboveImage:
                                textWidth = (int)g.MeasureString(this.Text, this.Font).Width;
                                textHeight = (int)g.MeasureString(this.Text, this.Font).Height;
                                textRect = new Rectangle(0, 0, Width, textHeight);
                                imgRect = new Rectangle((Width - img.Width) / 2, textHeight + 3, img.Width, img.Height);
                                break;
                            case System.Windows.Forms.TextImageRelation.TextBeforeImage:
                                textWidth = (int)g.MeasureString(this.Text, this.Font).Width;
                                textHeight = (int)g.MeasureString(this.Text, this.Font).Height;
                                textRect = new Rectangle(0, 0, textWidth, Height);

                                // The image is centered only in the space right of the text and
                                // gap. Example: Width 120, text 50, image 16: free space 67 > 16,
                                // so x = 53 + (67 - 16) / 2 = 78. Without that room it follows the
                                // text at x 53.
                                if (Width - textWidth - 3 > img.Width)
                                {
                                    imgRect = new Rectangle(textWidth + 3 + (Width - textWidth - 3 - img.Width) / 2, 0, img.Width, img.Height);
                                }
                                else
                                {
                                    imgRect = new Rectangle(textWidth + 3, 0, img.Width, img.Height);
                                }
                                break;
                        }
                        break;
                    case ContentAlignment.TopRight:
                        switch (this.TextImageRelation)
                        {
                            case System.Windows.Forms.TextImageRelation.Overlay:
                                // x = Width - img.Width places the image flush with the right
                                // edge.
                                imgRect = new Rectangle(Width - img.Width, 0, img.Width, img.Height);
                                textRect = new Rectangle(0, 0, Width, Height);
                                break;
                            case System.Windows.Forms.TextImageRelation.ImageAboveText:
                                imgRect = new Rectangle(Width - img.Width, 0, img.Width, img.Height);
                                textRect = new Rectangle(0, img.Height + 3,
                                        Width, Height - img.Height - 3 > 0 ? Height - img.Height - 3 : 0);
                                break;
                            case System.Windows.Forms.TextImageRelation.ImageBeforeText:
                                imgRect = new Rectangle(0, 0, img.Width, img.Height);
                                textRect = new Rectangle(img.Width + 3, 0,
                                        Width - img.Width - 3 > 0 ? Width - img.Width - 3 : 0, Height);
                                break;
                            case System.Windows.Forms.TextImageRelation.TextAboveImage:
                                textWidth = (int)g.MeasureString(this.Text, this.Font).Width;
                                textHeight = (int)g.MeasureString(this.Text, this.Font).Height;
                                textRect = new Rectangle(0, 0, Width, textHeight);
                                imgRect = new Rectangle(Width - img.Width, textHeight + 3, img.Width, img.Height);
                                break;
                            case System.Windows.Forms.TextImageRelation.TextBeforeImage:
                                textWidth = (int)g.MeasureString(this.Text, this.Font).Width;
                                textHeight = (int)g.MeasureString(this.Text, this.Font).Height;
                                textRect = new Rectangle(0, 0, textWidth, Height);

                                // With room right of the text, the image goes flush right;
                                // otherwise it follows the text 3 pixels later, even if that runs
                                // past the right edge.
                                if (Width - textWidth - 3 > img.Width)
                                {
                                    imgRect = new Rectangle(Width - img.Width, 0, img.Width, img.Height);
                                }
                                else
                                {
                                    imgRect = new Rectangle(textWidth + 3, 0, img.Width, img.Height);
                                }
                                break;
                        }
                        break;
                    case ContentAlignment.MiddleLeft:
                        switch (this.TextImageRelation)
                        {
                            case System.Windows.Forms.TextImageRelation.Overlay:
                                // (Height - img.Height) / 2 centers vertically: Height 24 and a
                                // 16-pixel image give y 4.
                                imgRect = new Rectangle(0, (Height - img.Height) / 2, img.Width, img.Height);
                                textRect = new Rectangle(0, 0, Width, Height);
                                break;
                            case System.Windows.Forms.TextImageRelation.ImageAboveText:
                                // ImageAboveText keeps the image at y 0 for every CheckAlign so
                                // the text below it has the rest of the height; only the
                                // horizontal part of CheckAlign moves the image.
                                imgRect = new Rectangle(0, 0, img.Width, img.Height);
                                textRect = new Rectangle(0, img.Height + 3,
                                        Width, Height - img.Height - 3 > 0 ? Height - img.Height - 3 : 0);
                                break;
                            case System.Windows.Forms.TextImageRelation.ImageBeforeText:
                                imgRect = new Rectangle(0, (Height - img.Height) / 2, img.Width, img.Height);
                                textRect = new Rectangle(img.Width + 3, 0,
                                        Width - img.Width - 3 > 0 ? Width - img.Width - 3 : 0, Height);
                                break;
                            case System.Windows.Forms.TextImageRelation.TextAboveImage:
                                textWidth = (int)g.MeasureString(this.Text, this.Font).Width;
                                textHeight = (int)g.MeasureString(this.Text, this.Font).Height;
                                textRect = new Rectangle(0, 0, Width, textHeight);

                                // The image is centered in the space below the text and gap.
                                // Example: Height 60, text 15, image 16: space 42 > 16, so y = 18
                                // + (42 - 16) / 2 = 31. Otherwise it follows the text at y 18.
                                if (Height - textHeight - 3 > img.Height)
                                {
                                    imgRect = new Rectangle(0, textHeight + 3 + (Height - textHeight - 3 - img.Height) / 2, img.Width, img.Height);
                                }
                                else
                                {
                                    imgRect = new Rectangle(0, textHeight + 3, img.Width, img.Height);
                                }
                                break;
                            case System.Windows.Forms.TextImageRelation.TextBeforeImage:
                                textWidth = (int)g.MeasureString(this.Text, this.Font).Width;
                                textHeight = (int)g.MeasureString(this.Text, this.Font).Height;
                                textRect = new Rectangle(0, 0, textWidth, Height);
                                // The image is centered on the full height and placed 3 pixels
                                // after the measured text width.
                                imgRect = new Rectangle(textWidth + 3, (Height - img.Height) / 2, img.Width, img.Height);
                                break;
                        }
                        break;
                    case ContentAlignment.MiddleCenter:
                        switch (this.TextImageRelation)
                        {
                            case System.Windows.Forms.TextImageRelation.Overlay:
                                // Centered on both axes, with the text drawn over the whole
                                // control.
                                imgRect = new Rectangle((Width - img.Width) / 2, (Height - img.Height) / 2, img.Width, img.Height);
                                textRect = new Rectangle(0, 0, Width, Height);
                                break;
                            case System.Windows.Forms.TextImageRelation.ImageAboveText:
                                imgRect = new Rectangle((Width - img.Width) / 2, 0, img.Width, img.Height);
                                textRect = new Rectangle(0, img.Height + 3,
                                        Width, Height - img.Height - 3 > 0 ? Height - img.Height - 3 : 0);
                                break;
                            case System.Windows.Forms.TextImageRelation.ImageBeforeText:
                                imgRect = new Rectangle(0, (Height - img.Height) / 2, img.Width, img.Height);
                                textRect = new Rectangle(img.Width + 3, 0,
                                        Width - img.Width - 3 > 0 ? Width - img.Width - 3 : 0, Height);
                                break;
                            case System.Windows.Forms.TextImageRelation.TextAboveImage:
                                textWidth = (int)g.MeasureString(this.Text, this.Font).Width;
                                textHeight = (int)g.MeasureString(this.Text, this.Font).Height;
                                textRect = new Rectangle(0, 0, Width, textHeight);

                                if (Height - textHeight - 3 > img.Height)
                                {
                                    // Horizontal centering uses the full width, and vertical
                                    // centering only the space under the text, as in the
                                    // MiddleLeft case.
                                    imgRect = new Rectangle((Width - img.Width) / 2, textHeight + 3 + (Height - textHeight - 3 - img.Height) / 2, img.Width, img.Height);
                                }
                                else
                                {
                                    imgRect = new Rectangle((Width - img.Width) / 2, textHeight + 3, img.Width, img.Height);
                                }
                                break;
                            case System.Windows.Forms.TextImageRelation.TextBeforeImage:
                                textWidth = (int)g.MeasureString(this.Text, this.Font).Width;
                                textHeight = (int)g.MeasureString(this.Text, this.Font).Height;
                                textRect = new Rectangle(0, 0, textWidth, Height);

                                if (Width - textWidth - 3 > img.Width)
                                {
                                    // Horizontal centering uses only the space after the text;
                                    // vertical centering uses the full height.
                                    imgRect = new Rectangle(textWidth + 3 + (Width - textWidth - 3 - img.Width) / 2, (Height - img.Height) / 2, img.Width, img.Height);
                                }
                                else
                                {
                                    imgRect = new Rectangle(textWidth + 3, (Height - img.Height) / 2, img.Width, img.Height);
                                }
                                break;
                        }
                        break;
                    case ContentAlignment.MiddleRight:
                        switch (this.TextImageRelation)
                        {
                            case System.Windows.Forms.TextImageRelation.Overlay:
                                imgRect = new Rectangle(Width - img.Width, (Height - img.Height) / 2, img.Width, img.Height);
                                textRect = new Rectangle(0, 0, Width, Height);
                                break;
                            case System.Windows.Forms.TextImageRelation.ImageAboveText:
                                imgRect = new Rectangle(Width - img.Width, 0, img.Width, img.Height);
                                textRect = new Rectangle(0, img.Height + 3,
                                        Width, Height - img.Height - 3 > 0 ? Height - img.Height - 3 : 0);
                                break;
                            case System.Windows.Forms.TextImageRelation.ImageBeforeText:
                                imgRect = new Rectangle(0, (Height - img.Height) / 2, img.Width, img.Height);
                                textRect = new Rectangle(img.Width + 3, 0,
                                        Width - img.Width - 3 > 0 ? Width - img.Width - 3 : 0, Height);
                                break;
                            case System.Windows.Forms.TextImageRelation.TextAboveImage:
                                textWidth = (int)g.MeasureString(this.Text, this.Font).Width;
                                textHeight = (int)g.MeasureString(this.Text, this.Font).Height;
                                textRect = new Rectangle(0, 0, Width, textHeight);

                                if (Height - textHeight - 3 > img.Height)
                                {
                                    imgRect = new Rectangle(Width - img.Width, textHeight + 3 + (Height - textHeight - 3 - img.Height) / 2, img.Width, img.Height);
                                }
                                else
                                {
                                    imgRect = new Rectangle(Width - img.Width, textHeight + 3, img.Width, img.Height);
                                }
                                break;
                            case System.Windows.Forms.TextImageRelation.TextBeforeImage:
                                textWidth = (int)g.MeasureString(this.Text, this.Font).Width;
                                textHeight = (int)g.MeasureString(this.Text, this.Font).Height;
                                textRect = new Rectangle(0, 0, textWidth, Height);

                                if (Width - textWidth - 3 > img.Width)
                                {
                                    // Adding the whole free space instead of half lands the image
                                    // flush right. Example: Width 120, text 50, image 16: 53 + 51
                                    // = 104 = 120 - 16.
                                    imgRect = new Rectangle(textWidth + 3 + (Width - textWidth - 3 - img.Width), (Height - img.Height) / 2, img.Width, img.Height);
                                }
                                else
                                {
                                    imgRect = new Rectangle(textWidth + 3, (Height - img.Height) / 2, img.Width, img.Height);
                                }
                                break;
                        }
                        break;
                    case ContentAlignment.BottomLeft:
                        switch (this.TextImageRelation)
                        {
                            case System.Windows.Forms.TextImageRelation.Overlay:
                                // y = Height - img.Height puts the image's bottom edge on the
                                // control's bottom edge.
                                imgRect = new Rectangle(0, Height - img.Height, img.Width, img.Height);
                                textRect = new Rectangle(0, 0, Width, Height);
                                break;
                            case System.Windows.Forms.TextImageRelation.ImageAboveText:
                                imgRect = new Rectangle(0, 0, img.Width, img.Height);
                                textRect = new Rectangle(0, img.Height + 3,
                                        Width, Height - img.Height - 3 > 0 ? Height - img.Height - 3 : 0);
                                break;
                            case System.Windows.Forms.TextImageRelation.ImageBeforeText:
                                imgRect = new Rectangle(0, Height - img.Height, img.Width, img.Height);
                                textRect = new Rectangle(img.Width + 3, 0,
                                        Width - img.Width - 3 > 0 ? Width - img.Width - 3 : 0, Height);
                                break;
                            case System.Windows.Forms.TextImageRelation.TextAboveImage:
                                textWidth = (int)g.MeasureString(this.Text, this.Font).Width;
                                textHeight = (int)g.MeasureString(this.Text, this.Font).Height;
                                textRect = new Rectangle(0, 0, Width, textHeight);

                                if (Height - textHeight - 3 > img.Height)
                                {
                                    // Adding the whole remaining height gives Height - img.Height,
                                    // so the image sits on the bottom edge when it fits below the
                                    // text.
                                    imgRect = new Rectangle(0, textHeight + 3 + (Height - textHeight - 3 - img.Height), img.Width, img.Height);
                                }
                                else
                                {
                                    imgRect = new Rectangle(0, textHeight + 3, img.Width, img.Height);
                                }
                                break;
                            case System.Windows.Forms.TextImageRelation.TextBeforeImage:
                                textWidth = (int)g.MeasureString(this.Text, this.Font).Width;
                                textHeight = (int)g.MeasureString(this.Text, this.Font).Height;
                                textRect = new Rectangle(0, 0, textWidth, Height);
                                // The image follows the text by 3 pixels and rests on the bottom
                                // edge.
                                imgRect = new Rectangle(textWidth + 3, Height - img.Height, img.Width, img.Height);
                                break;
                        }
                        break;
                    case ContentAlignment.BottomCenter:
                        switch (this.TextImageRelation)
                        {
                            case System.Windows.Forms.TextImageRelation.Overlay:
                                imgRect = new Rectangle((Width - img.Width) / 2, Height - img.Height, img.Width, img.Height);
                                textRect = new Rectangle(0, 0, Width, Height);
                                break;
                            case System.Windows.Forms.TextImageRelation.ImageAboveText:
                                imgRect = new Rectangle((Width - img.Width) / 2, 0, img.Width, img.Height);
                                textRect = new Rectangle(0, img.Height + 3,
                                        Width, Height - img.Height - 3 > 0 ? Height - img.Height - 3 : 0);
                                break;
                            case System.Windows.Forms.TextImageRelation.ImageBeforeText:
                                imgRect = new Rectangle(0, Height - img.Height, img.Width, img.Height);
                                textRect = new Rectangle(img.Width + 3, 0,
                                        Width - img.Width - 3 > 0 ? Width - img.Width - 3 : 0, Height);
                                break;
                            case System.Windows.Forms.TextImageRelation.TextAboveImage:
                                textWidth = (int)g.MeasureString(this.Text, this.Font).Width;
                                textHeight = (int)g.MeasureString(this.Text, this.Font).Height;
                                textRect = new Rectangle(0, 0, Width, textHeight);

                                if (Height - textHeight - 3 > img.Height)
                                {
                                    // Writes the bottom position directly, which equals text
                                    // height + 3 + the whole free space; without room, the image
                                    // follows the text at textHeight + 3.
                                    imgRect = new Rectangle((Width - img.Width) / 2, Height - img.Height, img.Width, img.Height);
                                }
                                else
                                {
                                    imgRect = new Rectangle((Width - img.Width) / 2, textHeight + 3, img.Width, img.Height);
                                }
                                break;
                            case System.Windows.Forms.TextImageRelation.TextBeforeImage:
                                textWidth = (int)g.MeasureString(this.Text, this.Font).Width;
                                textHeight = (int)g.MeasureString(this.Text, this.Font).Height;
                                textRect = new Rectangle(0, 0, textWidth, Height);

                                if (Width - textWidth - 3 > img.Width)
                                {
                                    // Centered horizontally in the space after the text and
                                    // resting on the bottom edge.
                                    imgRect = new Rectangle(textWidth + 3 + (Width - textWidth - 3 - img.Width) / 2, Height - img.Height, img.Width, img.Height);
                                }
                                else
                                {
                                    imgRect = new Rectangle(textWidth + 3, Height - img.Height, img.Width, img.Height);
                                }
                                break;
                        }
                        break;
                    case ContentAlignment.BottomRight:
                        switch (this.TextImageRelation)
                        {
                            case System.Windows.Forms.TextImageRelation.Overlay:
                                // The image sits in the bottom-right corner under text that fills
                                // the control.
                                imgRect = new Rectangle(Width - img.Width, Height - img.Height, img.Width, img.Height);
                                textRect = new Rectangle(0, 0, Width, Height);
                                break;
                            case System.Windows.Forms.TextImageRelation.ImageAboveText:
                                imgRect = new Rectangle(Width - img.Width, 0, img.Width, img.Height);
                                textRect = new Rectangle(0, img.Height + 3,
                                        Width, Height - img.Height - 3 > 0 ? Height - img.Height - 3 : 0);
                                break;
                            case System.Windows.Forms.TextImageRelation.ImageBeforeText:
                                imgRect = new Rectangle(0, Height - img.Height, img.Width, img.Height);
                                textRect = new Rectangle(img.Width + 3, 0,
                                        Width - img.Width - 3 > 0 ? Width - img.Width - 3 : 0, Height);
                                break;
                            case System.Windows.Forms.TextImageRelation.TextAboveImage:
                                textWidth = (int)g.MeasureString(this.Text, this.Font).Width;
                                textHeight = (int)g.MeasureString(this.Text, this.Font).Height;
                                textRect = new Rectangle(0, 0, Width, textHeight);

                                if (Height - textHeight - 3 > img.Height)
                                {
                                    // When the image fits under the text, this sum equals Height -
                                    // img.Height, so it rests on the bottom edge at the right
                                    // side.
                                    imgRect = new Rectangle(Width - img.Width, textHeight + 3 + (Height - textHeight - 3 - img.Height), img.Width, img.Height);
                                }
                                else
                                {
                                    imgRect = new Rectangle(Width - img.Width, textHeight + 3, img.Width, img.Height);
                                }
                                break;
                            case System.Windows.Forms.TextImageRelation.TextBeforeImage:
                                textWidth = (int)g.MeasureString(this.Text, this.Font).Width;
                                textHeight = (int)g.MeasureString(this.Text, this.Font).Height;
                                textRect = new Rectangle(0, 0, textWidth, Height);

                                if (Width - textWidth - 3 > img.Width)
                                {
                                    // When the image fits after the text, this sum equals Width -
                                    // img.Width, the bottom-right corner.
                                    imgRect = new Rectangle(textWidth + 3 + (Width - textWidth - 3 - img.Width), Height - img.Height, img.Width, img.Height);
                                }
                                else
                                {
                                    imgRect = new Rectangle(textWidth + 3, Height - img.Height, img.Width, img.Height);
                                }
                                break;
                        }
                        break;
                }
            }
            else
            { //如果没有图片则不绘制图片
                // With no image the text fills the control and imgRect stays all zeros.
                textRect = new Rectangle(0, 0, Width, Height);
            }


            // Enabled chooses the colors: the image as is with ForeColor, or a gray copy with
            // Color.Gray.
            if (Enabled)
            {
                // Rectangle.IsEmpty is true only when X, Y, Width and Height are all zero, so this
                // skips an image rectangle that was never assigned.
                if ((img != null) && (!imgRect.IsEmpty))
                    g.DrawImage(img, imgRect);
                // A text rectangle clamped to zero width at a nonzero x is not IsEmpty, so it
                // still reaches DrawText; _textAlign places the text inside the rectangle.
                if (!textRect.IsEmpty)
                    System.Windows.Forms.TextRenderer.DrawText(g, this.Text, this.Font, textRect, this.ForeColor, _textAlign);
            }
            else
            {
                if ((img != null) && (!imgRect.IsEmpty))
                    using (Bitmap grayImage = getGrayImage(img))
                    {
                        g.DrawImage(grayImage, imgRect);
                    }
                if (!textRect.IsEmpty)
                    System.Windows.Forms.TextRenderer.DrawText(g, this.Text, this.Font, textRect, Color.Gray, _textAlign);
            }
        }

        /// <summary>
        /// 鼠标进入时进行重绘
        /// </summary>
        /// <param name="eventargs"></param>
        protected override void OnMouseEnter(System.EventArgs eventargs)
        {
            // The base call comes first so MouseEnter handlers run before the state changes;
            // setting MouseState then invalidates, and the next paint shows the hover image.
            base.OnMouseEnter(eventargs);
            MouseState = MouseState.Move;
            // Hand cursor while the pointer is over the control; OnMouseLeave restores the
            // default.
            this.Cursor = System.Windows.Forms.Cursors.Hand;
        }

        /// <summary>
        /// 鼠标离开时进行重绘
        /// </summary>
        /// <param name="eventargs"></param>
        protected override void OnMouseLeave(System.EventArgs eventargs)
        {
            base.OnMouseLeave(eventargs);
            // Leave is drawn the same as Normal, so the focus background stays only on a checked
            // box.
            MouseState = MouseState.Leave;
            this.Cursor = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// 鼠标按下的时候进行自绘制
        /// </summary>
        /// <param name="mevent"></param>
        protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs mevent)
        {
            base.OnMouseDown(mevent);
            // Down shows DownImage and the focus background whether or not the box is checked.
            MouseState = MouseState.Down;
        }

        /// <summary>
        /// 鼠标抬起时进行重绘
        /// </summary>
        /// <param name="mevent"></param>
        protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs mevent)
        {
            base.OnMouseUp(mevent);
            // After release the state is Up, which paints like hover and reads Checked at paint
            // time.
            MouseState = MouseState.Up;
        }
        #endregion
    }
}
