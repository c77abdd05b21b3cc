using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace com.eldenix.www.controls.userContrl
{
    /// <summary>
    /// 进度面板：标题、进度条和一行动态信息
    /// </summary>
    [Description("显示标题、进度条和动态信息文本。")]
    public partial class DynamicLoadingPB : UserControl
    {
        public DynamicLoadingPB()
        {
            InitializeComponent();
        }

        [Description("标题文本")]
        public string TitleText
        {
            get { return titleLabel.Text; }
            set { titleLabel.Text = value; }
        }

        [Description("标题文本的字体")]
        public Font TitleTextFont
        {
            get { return titleLabel.Font; }
            set { titleLabel.Font = value; }
        }

        [Description("标题文本的颜色")]
        public Color TitleTextForeColor
        {
            get { return titleLabel.ForeColor; }
            set { titleLabel.ForeColor = value; }
        }

        [Description("动态信息文本")]
        public string DynamicText
        {
            get { return dynamicLabel.Text; }
            set { dynamicLabel.Text = value; }
        }

        [Description("动态信息文本的字体")]
        public Font DynamicTextFont
        {
            get { return dynamicLabel.Font; }
            set { dynamicLabel.Font = value; }
        }

        [Description("动态信息文本的颜色")]
        public Color DynamicTextForeColor
        {
            get { return dynamicLabel.ForeColor; }
            set { dynamicLabel.ForeColor = value; }
        }

        [Description("进度条的最小值")]
        public int Minimum
        {
            get { return progressBar.Minimum; }
            set { progressBar.Minimum = value; }
        }

        [Description("进度条的最大值")]
        public int Maximum
        {
            get { return progressBar.Maximum; }
            set { progressBar.Maximum = value; }
        }

        [Description("进度条的当前值")]
        public int ProgressBarValue
        {
            get { return progressBar.Value; }
            set { progressBar.Value = value; }
        }
    }
}
