using com.eldenix.www.biz;
using com.eldenix.www.entity;
using com.eldenix.www.forms.dataMenu.QRCode;
using com.eldenix.www.forms.itemMakeMenu;
using System.Collections.Generic;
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
            Assert.Equal("01", NationNameAndCode.getNationCodeFromNationName("汉族"));
            Assert.Equal("56", NationNameAndCode.getNationCodeFromNationName("基诺族"));
            Assert.Equal("维吾尔族", NationNameAndCode.getNationNameFromNationCode("05"));
            // a name, as an exported sheet holds, comes back unchanged, so it is still imported
            Assert.Equal("回族", NationNameAndCode.getNationNameFromNationCode("回族"));
            Assert.Equal("57", NationNameAndCode.getNationNameFromNationCode("57"));
            Assert.Null(NationNameAndCode.getNationCodeFromNationName(null));
        }

        [Fact]
        public void FormsLoadTheirSkinsIconsAndReportDefinition()
        {
            TestEnv.FreshDatabases();
            ExportMakeItem export = new ExportMakeItem("unused.xls", 0, null);
            Assert.NotNull(export.BackgroundImage);
            Assert.NotNull(export.Icon);

            PrintQRCode print = new PrintQRCode("二维码", new List<QRCodeOneInfo>(), "标题", "备注");
            print.Show();
            Application.DoEvents();
            Control viewer = TestEnv.Find<Control>(print, "reportViewer1");
            // the report definition was found and its data set filled: a grid and the two parameters
            Assert.Single(viewer.Controls.OfType<DataGridView>());
            Assert.Contains(viewer.Controls.OfType<Label>(), label => label.Text == "标题");
            Assert.NotNull(TestEnv.Find<PictureBox>(print, "pictureBox1").Image);
            print.Close();
        }
    }
}
