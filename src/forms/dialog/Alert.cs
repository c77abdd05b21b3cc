/*
 * The message is set after InitializeComponent, which creates messageLabel; the OK button closes
 * the dialog with DialogResult.OK.
 */
namespace com.eldenix.www.forms.dialog
{
    /// <summary>
    /// 提示对话框：显示一条消息和“确定”按钮
    /// </summary>
    public partial class Alert : MyFormBase
    {
        public Alert(string message)
        {
            InitializeComponent();
            this.messageLabel.Text = message;
        }
    }
}
