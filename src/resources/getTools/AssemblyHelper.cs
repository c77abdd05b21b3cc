using System.Drawing;

namespace com.eldenix.www.resources.getTools
{
    /// <summary>
    /// 读取程序集中嵌入的图片
    /// </summary>
    static class AssemblyHelper
    {
        /// <summary>
        /// 每次返回一张新的 Bitmap，name 如 "resources.button.normal.png"
        /// </summary>
        public static Image GetImage(string name)
        {
            // The stream is left open: a Bitmap reads from its stream for as long as it lives.
            return new Bitmap(typeof(AssemblyHelper).Assembly.GetManifestResourceStream("com.eldenix.www." + name));
        }
    }
}
