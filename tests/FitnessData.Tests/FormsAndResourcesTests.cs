/*
 * Runs xUnit checks on four areas: the nation name and code lookup in both directions, the images
 * and report definition two forms load, the default skins the custom button, check box and radio
 * button paint with, and the tab control's icon-button path. The private Paint helper renders a
 * control into a bitmap of the control's own size, so the tests can compare single pixels with the
 * skin image. The form test starts from fresh databases before it builds either form.
 */
using com.eldenix.www.biz;
using com.eldenix.www.controls.expandControl;
using com.eldenix.www.entity;
using com.eldenix.www.forms.dataMenu.QRCode;
using com.eldenix.www.forms.itemMakeMenu;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace FitnessData.Tests
{
    public class FormsAndResourcesTests
    {
        [Fact]
        public void NationNamesAndCodesConvertBothWaysAndPassOtherTextThrough()
        {
            // Codes are two-character strings with a leading zero, so the first entry is "01", not
            // "1".
            Assert.Equal("01", NationNameAndCode.getNationCodeFromNationName("汉族"));
            Assert.Equal("56", NationNameAndCode.getNationCodeFromNationName("基诺族"));
            Assert.Equal("维吾尔族", NationNameAndCode.getNationNameFromNationCode("05"));
            // a name, as an exported sheet holds, comes back unchanged, so it is still imported
            Assert.Equal("回族", NationNameAndCode.getNationNameFromNationCode("回族"));
            // A code outside the table comes back unchanged, the same pass-through as a name.
            Assert.Equal("57", NationNameAndCode.getNationNameFromNationCode("57"));
            // A null name is expected to give null, not an exception.
            Assert.Null(NationNameAndCode.getNationCodeFromNationName(null));
        }

        [Fact]
        public void FormsLoadTheirSkinsIconsAndReportDefinition()
        {
            TestEnv.FreshDatabases();
            // The file name is never written to; only the form's background image and icon are
            // checked.
            ExportMakeItem export = new ExportMakeItem("unused.xls", 0, null);
            Assert.NotNull(export.BackgroundImage);
            Assert.NotNull(export.Icon);

            PrintQRCode print = new PrintQRCode("二维码", new List<QRCodeOneInfo>(), "标题", "备注");
            // Showing the form and pumping messages runs its load handlers before the controls are
            // inspected.
            print.Show();
            Application.DoEvents();
            // The viewer is taken as a plain Control because only its child grid and labels are
            // checked.
            Control viewer = TestEnv.Find<Control>(print, "reportViewer1");
            // the report definition was found and its data set filled: a grid and the two parameters
            Assert.Single(viewer.Controls.OfType<DataGridView>());
            Assert.Contains(viewer.Controls.OfType<Label>(), label => label.Text == "标题");
            Assert.NotNull(TestEnv.Find<PictureBox>(print, "pictureBox1").Image);
            print.Close();
        }

        [Fact]
        public void SkinControlsLeftWithTheirDefaultImagesPaintThem()
        {
            // the placeholder skins are plain colours, so the painted middle of the image shows it;
            // each property is read only after the paint, which must load the default itself
            MyButton button = new MyButton();
            Bitmap painted = Paint(button);
            // The pixel at (8, 8) of the skin is compared with the centre of the painted button,
            // because a single-colour skin has that colour everywhere.
            Assert.Equal(((Bitmap)button.NormalImage).GetPixel(8, 8), painted.GetPixel(button.Width / 2, button.Height / 2));

            MyCheckBox checkBox = new MyCheckBox();
            painted = Paint(checkBox);
            // The check box skin is expected to cover the point 8 pixels from the left edge at
            // mid-height, which is where its image is drawn.
            Assert.Equal(((Bitmap)checkBox.NormalImage).GetPixel(8, 8), painted.GetPixel(8, checkBox.Height / 2));

            MyRadioButton radioButton = new MyRadioButton();
            painted = Paint(radioButton);
            Assert.Equal(((Bitmap)radioButton.NormalImage).GetPixel(8, 8), painted.GetPixel(8, radioButton.Height / 2));
        }

        [Fact]
        public void TabControlIconButtonPaintsWithoutAnIconAndTakesAClickWithoutTabs()
        {
            MyTabControl tabControl = new MyTabControl();
            tabControl.IconIsButton = true;
            // OnMouseUp is protected, so reflection raises a left click at (10, 10) while the
            // control has no tabs; the test passes if nothing throws.
            typeof(Control).GetMethod("OnMouseUp", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(tabControl, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0) });

            tabControl.TabPages.Add("一");
            // With one tab and a null icon, painting must not throw; there is no assertion beyond
            // that.
            tabControl.NormalIcon = null;
            Paint(tabControl);
        }

        private static Bitmap Paint(Control control)
        {
            Bitmap bitmap = new Bitmap(control.Width, control.Height);
            // DrawToBitmap renders the control without it being on screen, so a control that was
            // never shown can still be sampled.
            control.DrawToBitmap(bitmap, new Rectangle(0, 0, control.Width, control.Height));
            return bitmap;
        }
    }
}
