using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace com.eldenix.www.controls.expandControl
{
    /// <summary>
    /// 带水印文字的文本框：没有内容时显示 WaterText
    /// </summary>
    internal class MyTextBoxBase : TextBox
    {
        private string _waterText = "";
        private Color _waterColor = Color.DarkGray;

        [Description("用于提示用户的水印文字")]
        public string WaterText
        {
            get { return _waterText; }
            set { _waterText = value; Invalidate(); }
        }

        [Description("水印文字的颜色")]
        public Color WaterColor
        {
            get { return _waterColor; }
            set { _waterColor = value; Invalidate(); }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            // The text box paints itself, so the watermark is drawn over it after each WM_PAINT.
            if (m.Msg == 0x000F && Text.Length == 0 && !String.IsNullOrEmpty(_waterText))
            {
                using (Graphics g = CreateGraphics())
                {
                    TextRenderer.DrawText(g, _waterText, Font, ClientRectangle, _waterColor, TextFormatFlags.VerticalCenter | TextFormatFlags.NoPadding);
                }
            }
        }
    }
}
