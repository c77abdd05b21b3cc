/*
 * Wraps an inner text box in a user control that paints its own image border and, when
 * IconIsButton is on, an icon button at the right edge. Most text-related properties read and
 * write straight through to the inner box, so their values live only there. The outer control
 * keeps two mouse states, one for the border and one for the icon, which OnPaint reads to choose
 * which image to draw. Mouse movement over the inner box and over the outer margin both feed the
 * border state. Key events from the inner box are re-raised as this control's own, and text
 * changes surface through the custom textChanged event. The inner box's size depends on Height and
 * IconIsButton and is recomputed in three places that must agree.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using com.eldenix.www.enums;
using com.eldenix.www.tools;
using com.eldenix.www.resources.getTools;
using com.eldenix.www.controls.expandControl;

namespace com.eldenix.www.controls.userContrl
{
    /// <summary>
    /// 文本输入框
    /// </summary>
    [Description("允许用户输入文本，并提供多行编辑和密码字符掩码功能。")]
    [DefaultProperty("Text")]
    [DefaultEvent("textChanged")]
    [ToolboxBitmap(typeof(TextBox))]
    public class MyTextBox : UserControl
    {
        #region 属性

        /// <summary>
        /// 边框默认图片
        /// </summary>
        [Description("默认边框图片")]
        public virtual Image NormalBorderImage
        {
            // Loads the built-in image on first read while the field is null, so assigning null
            // brings back the default instead of leaving OnPaint without a border image.
            get { if (_normalBorderImage == null)_normalBorderImage = AssemblyHelper.GetImage("resources.textBox.normal.png");return _normalBorderImage; }
            // Invalidates the whole control because the border image is stretched over the entire
            // client area.
            set { _normalBorderImage = value; Invalidate(); }
        }

        /// <summary>
        /// 边框鼠标划过时的边框背景图片
        /// </summary>
        [Description("鼠标滑过时的边框图片")]
        public virtual Image MoveBorderImage
        {
            // Same lazy default as NormalBorderImage; OnPaint uses this image for every state
            // except an unfocused Normal or Leave.
            get { if (_moveBorderImage == null)_moveBorderImage = AssemblyHelper.GetImage("resources.textBox.move.png");return _moveBorderImage; }
            set { _moveBorderImage = value; Invalidate(); }
        }

        /// <summary>
        /// 文本框的图标是否是按钮
        /// </summary>
        [Description("文本框的图标是否是按钮")]
        public virtual Boolean IconIsButton
        {
            get { return _iconIsButton; }
            // The icon area is twice as wide as it is tall. With the default 186x20 control,
            // Height-6 is 14, so the icon takes 28 pixels and the inner box shrinks to 186-28-6 =
            // 152 by 14. Without the icon it is 180 by 14.
            set {
                if (value == true) {
                    // This formula is repeated in MySize and OnResize; changing one without the
                    // others makes the inner box overlap IconRect or leave a gap.
                    this.myTextBoxBase1.Width = this.Width - ((this.Height - 6) * 2)-6;
                    this.myTextBoxBase1.Height = this.Height-6;
                }
                else
                {
                    this.myTextBoxBase1.Width = this.Width - 6;
                    this.myTextBoxBase1.Height = this.Height-6;
                }
                // Stored after the layout step; OnPaint, OnMouseDown and OnMouseUp read the field
                // directly.
                _iconIsButton = value;
                Invalidate(); 
            }
        }

        /// <summary>
        /// 正常状态下的图标
        /// </summary>
        [Description("默认图标")]
        public virtual Image NormalIcon
        {
            // Lazily loads the default icon on first read. OnPaint draws it for the Normal and
            // Leave icon states.
            get { if (_normalIcon == null)_normalIcon = AssemblyHelper.GetImage("resources.textBox.normalIcon.png"); return _normalIcon; }
            // Repaints only IconRect, because a new icon image does not change the border.
            set { _normalIcon = value; Invalidate(IconRect); }
        }

        /// <summary>
        /// 鼠标划过时的图标
        /// </summary>
        [Description("鼠标划过时的图标")]
        public virtual Image MoveIcon
        {
            // Drawn for both the Move and the Up icon states.
            get { if (_moveIcon == null)_moveIcon = AssemblyHelper.GetImage("resources.textBox.moveIcon.png");return _moveIcon; }
            set { _moveIcon = value; Invalidate(IconRect); }
        }

        /// <summary>
        /// 鼠标按下时的图标
        /// </summary>
        [Description("鼠标按下时的图标")]
        public virtual Image DownIcon
        {
            // Drawn only while the icon state is Down, which OnMouseDown sets only for a left
            // press inside IconRect.
            get { if (_downIcon == null)_downIcon = AssemblyHelper.GetImage("resources.textBox.downIcon.png"); return _downIcon; }
            set { _downIcon = value; Invalidate(IconRect); }
        }

        /// <summary>
        /// 按钮图标的文本
        /// </summary>
        [Description("按钮图标上的文本")]
        public virtual string IconText
        {
            get { return _iconText; }
            // The caption is drawn centred over the icon image inside IconRect, so only that area
            // needs repainting.
            set { _iconText = value; Invalidate(IconRect); }
        }

        /// <summary>
        /// 文本输入框中内嵌图标的位置
        /// </summary>
        internal Rectangle IconRect
        {
            // Computed from the current size on every read, so it follows resizes. For 186x20 this
            // gives x = 186-3-28 = 155, y = 3 and a size of 28x14, which leaves a 3-pixel margin
            // on the right, top and bottom to match the inner box's offset of (3,3).
            get { return new Rectangle(this.Width - 3 - ((this.Height - 6) * 2),3, (this.Height - 6) * 2, this.Height-6); }
        }

        /// <summary>
        /// 控件的大小
        /// </summary>
        [Description("控件的大小（以像素为单位）")]
        public virtual Size MySize {
            get { return this.Size; }
            set { 
                // Setting Size raises a resize, which runs OnResize. The layout below is then
                // repeated using value rather than the current size.
                this.Size = value;
                if (this._iconIsButton == true)
                {
                    this.myTextBoxBase1.Width = value.Width - ((value.Height - 6) * 2) - 6;
                    this.myTextBoxBase1.Height = value.Height - 6;
                }
                else
                {
                    this.myTextBoxBase1.Width = value.Width - 6;
                    this.myTextBoxBase1.Height = value.Height - 6;
                }
                
                // Invalidate is needed because the border image is scaled to the client area and
                // must be redrawn at the new size.
                Invalidate();
            }
        }

        /// <summary>
        /// 指示在多行文本编辑控件中是否允许输入回车符。
        /// </summary>
        [Description("指示在多行文本编辑控件中是否允许输入回车符。")]
        public virtual Boolean AcceptsReturn
        {
            // Like the pass-through properties below, this keeps no state of its own; the inner
            // box holds the value.
            get { return this.myTextBoxBase1.AcceptsReturn; }
            set { this.myTextBoxBase1.AcceptsReturn = value; }
        }

        /// <summary>
        /// 指示是否接受制表符作为多行编辑控件的输入。
        /// </summary>
        [Description("指示是否接受制表符作为多行编辑控件的输入。")]
        public virtual Boolean AcceptsTab
        {
            get { return this.myTextBoxBase1.AcceptsTab; }
            set { this.myTextBoxBase1.AcceptsTab = value; }
        }

        /// <summary>
        /// 当AutoCompleteCustomSource属性设置成CustomSource时要使用的StringConllection。
        /// </summary>
        [Description("当AutoCompleteCustomSource属性设置成CustomSource时要使用的StringConllection。")]
        public virtual AutoCompleteStringCollection AutoCompleteCustomSource
        {
            get { return this.myTextBoxBase1.AutoCompleteCustomSource; }
            set { this.myTextBoxBase1.AutoCompleteCustomSource = value; }
        }

        /// <summary>
        /// 指示文本框的文本完成行为。
        /// </summary>
        [Description("指示文本框的文本完成行为。")]
        public virtual AutoCompleteMode AutoCompleteMode
        {
            get { return this.myTextBoxBase1.AutoCompleteMode; }
            set { this.myTextBoxBase1.AutoCompleteMode = value; }
        }

        /// <summary>
        /// 自动完成源，可以是AutoCompeletSource的枚举值之一。
        /// </summary>
        [Description("自动完成源，可以是AutoCompeletSource的枚举值之一。")]
        public AutoCompleteSource AutoCompleteSource
        {
            get
            {
                return this.myTextBoxBase1.AutoCompleteSource;
            }
            set
            {
                this.myTextBoxBase1.AutoCompleteSource = value;
            }
        }

        /// <summary>
        /// 指示是否启用为控件定义的快捷键。
        /// </summary>
        [Description("指示是否启用为控件定义的快捷键。")]
        public virtual Boolean ShortcutsEnabled
        {
            get { return this.myTextBoxBase1.ShortcutsEnabled; }
            set { this.myTextBoxBase1.ShortcutsEnabled = value; }
        }

        /// <summary>
        /// 指示所有字符应保持不变还是应转换为大写还是小写。
        /// </summary>
        [Description("指示所有字符应保持不变还是应转换为大写还是小写。")]
        public virtual CharacterCasing CharacterCasing
        {
            get { return this.myTextBoxBase1.CharacterCasing; }
            set { this.myTextBoxBase1.CharacterCasing = value; }
        }

        /// <summary>
        /// 指示可以在编辑控件中输入的最大字符数。
        /// </summary>
        [Description("指示可以在编辑控件中输入的最大字符数。")]
        public virtual Int32 MaxLength
        {
            get { return this.myTextBoxBase1.MaxLength; }
            set { this.myTextBoxBase1.MaxLength = value; }
        }

        /// <summary>
        /// 指示编辑控件的文本是否能够跨越多行。
        /// </summary>
        [Description("指示编辑控件的文本是否能够跨越多行。")]
        public virtual Boolean Multiline
        {
            // Reading and writing only touches the inner box; the outer layout does not change
            // when multiline is switched.
            get { return this.myTextBoxBase1.Multiline; }
            set
            {
                this.myTextBoxBase1.Multiline = value;
            }
        }

        /// <summary>
        /// 指示将为单行编辑控件的密码输入显示的字符。
        /// </summary>
        [Description("指示将为单行编辑控件的密码输入显示的字符。")]
        public virtual Char PasswordChar
        {
            get { return this.myTextBoxBase1.PasswordChar; }
            set { this.myTextBoxBase1.PasswordChar = value; }
        }

        /// <summary>
        /// 控制能否更改编辑控件中的文本。
        /// </summary>
        [Description("控制能否更改编辑控件中的文本。")]
        public virtual Boolean ReadOnly
        {
            get { return this.myTextBoxBase1.ReadOnly; }
            set { this.myTextBoxBase1.ReadOnly = value; }
        }

        /// <summary>
        /// 指示编辑控件中的文本是否以默认的密码字符显示。
        /// </summary>
        [Description("指示编辑控件中的文本是否以默认的密码字符显示。")]
        public virtual Boolean UseSystemPasswordChar
        {
            get { return this.myTextBoxBase1.UseSystemPasswordChar; }
            set { this.myTextBoxBase1.UseSystemPasswordChar = value; }
        }

        /// <summary>
        /// 指示多行编辑控件是否自动换行。
        /// </summary>
        [Description("指示多行编辑控件是否自动换行。")]
        public virtual Boolean WordWrap
        {
            get { return this.myTextBoxBase1.WordWrap; }
            set { this.myTextBoxBase1.WordWrap = value; }
        }

        /// <summary>
        /// 用于显示控件中文本的字体
        /// </summary>
        [Description("用于显示控件中文本的字体。")]
        public virtual Font MyFont
        {
            get { return this.myTextBoxBase1.Font; }
            set { this.myTextBoxBase1.Font = value; }
        }

        /// <summary>
        /// 控件的前景色
        /// </summary>
        [Description("此组件的前景色，用于显示文本。"), Category("外观")]
        public virtual Color MyForeColor
        {
            get { return this.myTextBoxBase1.ForeColor; }
            set { this.myTextBoxBase1.ForeColor = value; }
        }

        /// <summary>
        /// 多行编辑中的文本行，作为字符串值的数组。
        /// </summary>
        [Description("多行编辑中的文本行，作为字符串值的数组。")]
        public virtual String[] Lines
        {
            get { return this.myTextBoxBase1.Lines; }
            set { this.myTextBoxBase1.Lines = value; }
        }

        /// <summary>
        /// 指示对于多行编辑控件，将为此控件显示哪些滚动条。
        /// </summary>
        [Description("指示对于多行编辑控件，将为此控件显示哪些滚动条。")]
        public virtual ScrollBars ScrollBars
        {
            get { return this.myTextBoxBase1.ScrollBars; }
            set {this.myTextBoxBase1.ScrollBars = value;}
        }

        /// <summary>
        /// 指示应该如何对齐编辑控件的文本。
        /// </summary>
        [Description("指示应该如何对齐编辑控件的文本。")]
        public virtual HorizontalAlignment TextAlign
        {
            get { return this.myTextBoxBase1.TextAlign; }
            set { this.myTextBoxBase1.TextAlign = value; }
        }

        /// <summary>
        /// 水印文字
        /// </summary>
        [Description("用于提示用户的水印文字"),Category("自定义属性")]
        public virtual String WaterText
        {
            // The watermark is stored and drawn by the inner box, not by this control's OnPaint.
            get { return this.myTextBoxBase1.WaterText; }
            set { this.myTextBoxBase1.WaterText = value; }
        }

        /// <summary>
        /// 水印文字的颜色
        /// </summary>
        [Description("用于提示用户的水印文字的颜色"), Category("自定义属性")]
        public virtual Color WaterColor
        {
            get { return this.myTextBoxBase1.WaterColor; }
            set { this.myTextBoxBase1.WaterColor = value; }
        }

        /// <summary>
        /// 文本输入框的文本
        /// </summary>
        [Description("文本输入框的内容"),Browsable(true)]
        public override string Text
        {
            // The base Text storage is not used. Changes made here reach subscribers through
            // textChanged via the inner box's TextChanged handler.
            get { return this.myTextBoxBase1.Text; }
            set { this.myTextBoxBase1.Text = value; }
        }

        /// <summary>
        /// 文本输入框的最小尺寸
        /// </summary>
        [Description("文本输入框的最小尺寸")]
        public override Size MinimumSize
        {
            get { return base.MinimumSize; }
            set { 
                // A new minimum is accepted only when it is strictly larger than 58 wide and 20
                // high; any other value is ignored and the previous minimum stays in place. For
                // example, 100x20 is rejected because 20 is not greater than 20.
                if(value.Width>58 && value.Height>20)
                { 
                    base.MinimumSize = value;
                }
            }
        }
        #endregion

        #region 内部属性
        /// <summary>
        /// 文本输入框的鼠标状态
        /// </summary>
        [Description("文本输入框的鼠标状态")]
        internal MouseState MouseState
        {
            get { return _mouseState; }
            // Each assignment repaints the whole control, even when the state is unchanged, so the
            // border image follows every transition.
            set { _mouseState = value; Invalidate(); }
        }

        /// <summary>
        /// 文本输入框中的内嵌图标鼠标状态
        /// </summary>
        [Description("文本输入框中的内嵌图标鼠标状态")]
        internal MouseState IconMouseState
        {
            get { return _iconMouseState; }
            // Invalidates the whole control rather than just IconRect, so the border is redrawn
            // along with the icon.
            set { _iconMouseState = value; Invalidate(); }
        }
        #endregion

        public MyTextBox()
        {
            InitializeComponent();
            // Written through base to bypass the override's check. 61x20 would be rejected there
            // because a height of 20 is not greater than 20.
            base.MinimumSize = new Size(61, 20);
            // AutoSize is turned off so the inner box's height can be set to Height-6 instead of
            // following its font height.
            this.myTextBoxBase1.AutoSize = false;
            this.myTextBoxBase1.Size = new Size(180, 14);
            // UserPaint with AllPaintingInWmPaint makes OnPaint responsible for all drawing, and
            // ResizeRedraw repaints the stretched border whenever the size changes.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint|ControlStyles.ResizeRedraw | // 控件大小发生改变时重绘控件
                  ControlStyles.Selectable | // 控件可获得焦点
                  ControlStyles.SupportsTransparentBackColor | // 控件可拥有透明背景
                  ControlStyles.AllPaintingInWmPaint | // 禁止擦除背景.
                  ControlStyles.DoubleBuffer | // 双缓冲
                  ControlStyles.OptimizedDoubleBuffer,// 双缓冲
                  true);
            this.SetStyle(ControlStyles.Opaque, false); // 控件不是不透明的
            // SupportsTransparentBackColor is set above, before this line; WinForms refuses a
            // transparent BackColor on a control without that style, so the order matters.
            // Together with Opaque off, the parent shows through wherever the border image is
            // transparent.
            this.BackColor = Color.Transparent; // 设置控件背景色为透明
            // Applies the style bits set above to the already-created control.
            this.UpdateStyles();

            // The inner box covers most of the surface and receives its own mouse messages.
            // Without these handlers, the border state would stop following the mouse while it is
            // over the text.
            this.myTextBoxBase1.MouseMove += new MouseEventHandler(this.BaseText_MouseMove);
            this.myTextBoxBase1.MouseLeave += new EventHandler(this.BaseText_MouseLeave);
            // The three key handlers re-raise the inner box's key events as this control's own.
            this.myTextBoxBase1.KeyDown += new KeyEventHandler(this.BaseText_KeyDown);
            this.myTextBoxBase1.KeyPress += new KeyPressEventHandler(this.BaseText_KeyPress);
            this.myTextBoxBase1.KeyUp += new KeyEventHandler(this.BaseText_KeyUp);
            this.myTextBoxBase1.TextChanged += new EventHandler(this.BaseText_TextChanged);
            // When focus leaves the inner box, OnPaint must run again so an unfocused Normal or
            // Leave state switches back to the normal border.
            this.myTextBoxBase1.Leave += new EventHandler(this.BaseText_Leave);
        }

        #region 内部变量
        /// <summary>
        /// These two are loaded eagerly. OnPaint reads the properties, so a null set through a
        /// property goes through the lazy reload in the getter.
        /// </summary>
        private Image _normalBorderImage = AssemblyHelper.GetImage("resources.textBox.normal.png");
        private Image _moveBorderImage = AssemblyHelper.GetImage("resources.textBox.move.png");
        /// <summary>
        /// False by default, so the inner box spans the full width minus the margins.
        /// </summary>
        private Boolean _iconIsButton = false;
        /// <summary>
        /// The icon fields stay null until their getters first load the defaults.
        /// </summary>
        private Image _normalIcon;
        private Image _moveIcon;
        private Image _downIcon;
        /// <summary>
        /// Null by default, so the icon has no caption until one is assigned.
        /// </summary>
        private string _iconText;
        /// <summary>
        /// Normal and Leave are painted the same way; both depend on whether the inner box has
        /// focus.
        /// </summary>
        private MouseState _mouseState = MouseState.Normal;
        private MouseState _iconMouseState = MouseState.Normal;
        #endregion

        #region 方法
        /// <summary>
        /// 鼠标划过事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            // Entering the outer surface (the margin or the icon area) moves both states to Move,
            // repainting the border and icon, and shows the hand cursor.
            MouseState = MouseState.Move;
            IconMouseState =MouseState.Move;
            this.Cursor = Cursors.Hand;
        }

        /// <summary>
        /// 鼠标离开控件事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            // Leaving resets both states. Leave paints like Normal, so the border stays
            // highlighted only while the inner box is focused.
            MouseState = MouseState.Leave;
            IconMouseState = MouseState.Leave;
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// 鼠标按下事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Any button marks the border as Down. The icon goes Down only for a left press inside
            // IconRect while the icon is shown.
            MouseState = MouseState.Down;
            if (_iconIsButton)
            {
                if (e.Button == MouseButtons.Left && IconRect.Contains(e.Location))
                {
                    IconMouseState = MouseState.Down;
                }
            }
        }

        /// <summary>
        /// 鼠标抬起事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            MouseState = MouseState.Up;
            if (_iconIsButton)
            {
                // On release, the icon state returns to Up wherever the pointer is, which paints
                // MoveIcon.
                IconMouseState = MouseState.Up;
                // The click is decided by the release position alone: a left release inside
                // IconRect raises clikIcon.
                if (e.Button == MouseButtons.Left && IconRect.Contains(e.Location))
                {
                    IconMouseState = MouseState.Up;
                    onClikIcon(e: EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// 重绘控件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Same layout formula as IconIsButton and MySize. For example, a 200x30 control with
            // the icon gives the inner box 200-48-6 = 146 by 24.
            if (this._iconIsButton == true)
            {
                this.myTextBoxBase1.Width = this.Width - ((this.Height - 6) * 2)-6;
                this.myTextBoxBase1.Height = this.Height-6;
            }
            else
            {
                this.myTextBoxBase1.Width = this.Width - 6;
                this.myTextBoxBase1.Height = this.Height-6;
            }
            Invalidate();
        }

        /// <summary>
        /// 绘制控件界面
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // Everything below is painted onto the outer surface; the inner box draws its own text
            // on top as a child control.
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;

            #region 绘制文本框
            // In Normal or Leave, a focused inner box keeps the highlighted border while the mouse
            // is away. Move, Up and Down always use the highlighted border.
            switch (_mouseState)
            {
                case MouseState.Normal:
                case MouseState.Leave:
                    if (myTextBoxBase1.Focused)
                    {
                        DrawHelper.RendererBackground(g, ClientRectangle, MoveBorderImage, true);
                    }
                    else
                    {
                        DrawHelper.RendererBackground(g, ClientRectangle, NormalBorderImage, true);
                    }
                    break;
                case MouseState.Move:
                    DrawHelper.RendererBackground(g, ClientRectangle, MoveBorderImage, true);
                    break;
                case MouseState.Up:
                    DrawHelper.RendererBackground(g, ClientRectangle, MoveBorderImage, true);
                    break;
                case MouseState.Down:
                    DrawHelper.RendererBackground(g, ClientRectangle, MoveBorderImage, true);
                    break;
                default:
                    break;
            }
            #endregion

            #region 绘制按钮

            // The icon is drawn only when it acts as a button; otherwise that area is covered by
            // the widened inner box.
            if (_iconIsButton)
            {
                switch (_iconMouseState)
                {
                    case MouseState.Normal:
                    case MouseState.Leave:
                        // Each image's full source rectangle is scaled into IconRect, so icons of
                        // any size fit the area computed from Height.
                        g.DrawImage(NormalIcon, IconRect, 0, 0, NormalIcon.Width, NormalIcon.Height, GraphicsUnit.Pixel);
                        break;
                    case MouseState.Move:
                        g.DrawImage(MoveIcon, IconRect, 0, 0, MoveIcon.Width, MoveIcon.Height, GraphicsUnit.Pixel);
                        break;
                    case MouseState.Up:
                        g.DrawImage(MoveIcon, IconRect, 0, 0, MoveIcon.Width, MoveIcon.Height, GraphicsUnit.Pixel);
                        break;
                    case MouseState.Down:
                        g.DrawImage(DownIcon, IconRect, 0, 0, DownIcon.Width, DownIcon.Height, GraphicsUnit.Pixel);
                        break;
                    default:
                        break;
                }
                // The caption is drawn over whichever icon image was drawn above.
                using (Font iconFont = new Font("宋体", 10.5F, FontStyle.Regular, GraphicsUnit.Point, 134))
                {
                    // The font is created and disposed on every paint. The caption colour is fixed
                    // to black and ignores MyForeColor.
                    TextRenderer.DrawText(g, _iconText, iconFont, IconRect, Color.Black, TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter);
                }
            }
            #endregion

        }

        /// <summary>
        /// 文本框鼠标离开
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void BaseText_MouseLeave(object sender, EventArgs e)
        {
            // Only the border state changes here, so the icon keeps whatever state the outer
            // handlers last gave it.
            MouseState = MouseState.Leave;
        }

        protected void BaseText_MouseMove(object sender, MouseEventArgs e)
        {
            // Runs on every mouse move over the inner box, and each assignment repaints the whole
            // control.
            MouseState = MouseState.Move;
        }

        /// <summary>
        /// 输入框的KeyUp事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void BaseText_KeyUp(object sender, KeyEventArgs e)
        {
            // Re-raising lets code attached to this control's KeyUp see keys typed into the inner
            // box; the same event-args object is passed on.
            this.OnKeyUp(e);
        }

        /// <summary>
        /// 输入框的KeyPress事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void BaseText_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Same forwarding for KeyPress, using the inner box's event-args object.
            this.OnKeyPress(e);
        }

        /// <summary>
        /// 输入框的KeyDown事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void BaseText_KeyDown(object sender, KeyEventArgs e)
        {
            // Same forwarding for KeyDown.
            this.OnKeyDown(e);
        }

        /// <summary>
        /// 输入框的TextChanged事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void BaseText_TextChanged(object sender, EventArgs e)
        {
            // Raises the custom textChanged event, not the inherited TextChanged, so subscribers
            // must attach to textChanged.
            onTextChanged(e);
        }

        /// <summary>
        /// 输入框的Leave事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void BaseText_Leave(object sender, EventArgs e)
        {
            // Repaints so OnPaint re-evaluates focus and draws the normal border once the inner
            // box loses it.
            this.Invalidate();
        }
        #endregion

        #region Events and Event raisers
        /// <summary>
        /// ClikIcon的委托声明
        /// </summary>
        /// <param name="sender">引发事件的对象。</param>
        /// <param name="e">一个包含事件数据的 EventArgs 对象</param>
        public delegate void ClikIcon(object sender, EventArgs e);

        /// <summary>
        /// ClikIcon的委托
        /// </summary>
        private ClikIcon clikiconHandler;

        /// <summary>
        /// 单击图标按钮时引发的事件
        /// </summary>
        [Description("单击图标按钮时引发的事件")]
        public event ClikIcon clikIcon
        {
            // Subscribers are kept in the private delegate field. onClikIcon invokes it with this
            // control as sender only when at least one handler is attached.
            add { this.clikiconHandler += value; }
            remove { this.clikiconHandler -= value; }
        }

        /// <summary>
        /// 引发ClikIcon事件
        /// </summary>
        protected virtual void onClikIcon(EventArgs e) { if (this.clikiconHandler != null) this.clikiconHandler(this, e); }

        /// <summary>
        /// TextChanged的委托声明
        /// </summary>
        /// <param name="sender">引发事件的对象。</param>
        /// <param name="e">一个包含事件数据的 EventArgs 对象</param>
        public delegate void TextChanged(object sender, EventArgs e);

        /// <summary>
        /// TextChanged的委托
        /// </summary>
        private TextChanged textChangedHandler;

        /// <summary>
        /// 当 Text 属性值更改时发生
        /// </summary>
        [Description("在控件上更改Text属性值时引发的事件")]
        public event TextChanged textChanged
        {
            // Same accessor pattern as clikIcon. onTextChanged checks for null before invoking, so
            // raising with no subscribers does nothing.
            add { this.textChangedHandler += value; }
            remove { this.textChangedHandler -= value; }
        }

        /// <summary>
        /// 引发TextChanged事件
        /// </summary>
        protected virtual void onTextChanged(EventArgs e) { if (this.textChangedHandler != null) this.textChangedHandler(this, e); }

        #endregion

        #region 组件设计器生成的代码
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Created in InitializeComponent, which the constructor runs first. Every pass-through
        /// property and layout step dereferences this field.
        /// </summary>
        private MyTextBoxBase myTextBoxBase1;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // The inner box is not in components. It is a child control, so base.Dispose disposes
            // it with the Controls collection.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.myTextBoxBase1 = new MyTextBoxBase();
            this.SuspendLayout();
            // 
            // myTextBoxBase1
            // 
            this.myTextBoxBase1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.myTextBoxBase1.Location = new System.Drawing.Point(3, 3);
            this.myTextBoxBase1.Name = "myTextBoxBase1";
            this.myTextBoxBase1.Size = new System.Drawing.Size(180, 14);
            this.myTextBoxBase1.TabIndex = 0;
            this.myTextBoxBase1.WaterColor = System.Drawing.Color.DarkGray;
            this.myTextBoxBase1.WaterText = "";
            // 
            // MyTextBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.myTextBoxBase1);
            this.Name = "MyTextBox";
            this.Size = new System.Drawing.Size(186, 20);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
