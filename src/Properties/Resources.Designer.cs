namespace com.eldenix.www.Properties
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {
        private static System.Resources.ResourceManager resourceMan;
        private static System.Globalization.CultureInfo resourceCulture;

        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources()
        {
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    System.Resources.ResourceManager temp = new System.Resources.ResourceManager("com.eldenix.www.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static System.Drawing.Bitmap addPeople16x16
        {
            get
            {
                object obj = ResourceManager.GetObject("addPeople16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap attach16x16
        {
            get
            {
                object obj = ResourceManager.GetObject("attach16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap barcode16x16
        {
            get
            {
                object obj = ResourceManager.GetObject("barcode16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap cancel16x16
        {
            get
            {
                object obj = ResourceManager.GetObject("cancel16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap cogfig32x32
        {
            get
            {
                object obj = ResourceManager.GetObject("cogfig32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap collectData128x128
        {
            get
            {
                object obj = ResourceManager.GetObject("collectData128x128", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap count16x16
        {
            get
            {
                object obj = ResourceManager.GetObject("count16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap database16x16
        {
            get
            {
                object obj = ResourceManager.GetObject("database16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap database32x32
        {
            get
            {
                object obj = ResourceManager.GetObject("database32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap download16x16
        {
            get
            {
                object obj = ResourceManager.GetObject("download16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap editServer16x16
        {
            get
            {
                object obj = ResourceManager.GetObject("editServer16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap export16x16
        {
            get
            {
                object obj = ResourceManager.GetObject("export16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap exportData128x128
        {
            get
            {
                object obj = ResourceManager.GetObject("exportData128x128", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap gradeRank16x16_1
        {
            get
            {
                object obj = ResourceManager.GetObject("gradeRank16x16_1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap gradeRank16x16_2
        {
            get
            {
                object obj = ResourceManager.GetObject("gradeRank16x16_2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap gradeRank16x16_3
        {
            get
            {
                object obj = ResourceManager.GetObject("gradeRank16x16_3", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap gradeRank16x16_4
        {
            get
            {
                object obj = ResourceManager.GetObject("gradeRank16x16_4", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap group16x16
        {
            get
            {
                object obj = ResourceManager.GetObject("group16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap help16x16
        {
            get
            {
                object obj = ResourceManager.GetObject("help16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap import16x16
        {
            get
            {
                object obj = ResourceManager.GetObject("import16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap importInformation128x128
        {
            get
            {
                object obj = ResourceManager.GetObject("importInformation128x128", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap information16x16
        {
            get
            {
                object obj = ResourceManager.GetObject("information16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap localServer16x16
        {
            get
            {
                object obj = ResourceManager.GetObject("localServer16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap login16x16
        {
            get
            {
                object obj = ResourceManager.GetObject("login16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap loginBackground
        {
            get
            {
                object obj = ResourceManager.GetObject("loginBackground", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap mainInterface128x128
        {
            get
            {
                object obj = ResourceManager.GetObject("mainInterface128x128", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap manage16x16
        {
            get
            {
                object obj = ResourceManager.GetObject("manage16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap openServer16x16
        {
            get
            {
                object obj = ResourceManager.GetObject("openServer16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap person128x128
        {
            get
            {
                object obj = ResourceManager.GetObject("person128x128", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap provisionalData16x16
        {
            get
            {
                object obj = ResourceManager.GetObject("provisionalData16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap query16x16
        {
            get
            {
                object obj = ResourceManager.GetObject("query16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap remoteServer16x16
        {
            get
            {
                object obj = ResourceManager.GetObject("remoteServer16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap resultset_first16x16
        {
            get
            {
                object obj = ResourceManager.GetObject("resultset_first16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap resultset_last16x16
        {
            get
            {
                object obj = ResourceManager.GetObject("resultset_last16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap resultset_next16x16
        {
            get
            {
                object obj = ResourceManager.GetObject("resultset_next16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap resultset_previous16x16
        {
            get
            {
                object obj = ResourceManager.GetObject("resultset_previous16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap set16x16_1
        {
            get
            {
                object obj = ResourceManager.GetObject("set16x16_1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap set16x16_2
        {
            get
            {
                object obj = ResourceManager.GetObject("set16x16_2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap set16x16_3
        {
            get
            {
                object obj = ResourceManager.GetObject("set16x16_3", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap set16x16_4
        {
            get
            {
                object obj = ResourceManager.GetObject("set16x16_4", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap set16x16_5
        {
            get
            {
                object obj = ResourceManager.GetObject("set16x16_5", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap setItem128x128
        {
            get
            {
                object obj = ResourceManager.GetObject("setItem128x128", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap sign16x16
        {
            get
            {
                object obj = ResourceManager.GetObject("sign16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap sports16x16
        {
            get
            {
                object obj = ResourceManager.GetObject("sports16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap symbol128x128
        {
            get
            {
                object obj = ResourceManager.GetObject("symbol128x128", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap takeNotes16x16
        {
            get
            {
                object obj = ResourceManager.GetObject("takeNotes16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap teacher16x16
        {
            get
            {
                object obj = ResourceManager.GetObject("teacher16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap update16x16
        {
            get
            {
                object obj = ResourceManager.GetObject("update16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap upload16x16
        {
            get
            {
                object obj = ResourceManager.GetObject("upload16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap uploadForCloud16x16
        {
            get
            {
                object obj = ResourceManager.GetObject("uploadForCloud16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap user16x16
        {
            get
            {
                object obj = ResourceManager.GetObject("user16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap wifi16x16
        {
            get
            {
                object obj = ResourceManager.GetObject("wifi16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap 动态加载图标
        {
            get
            {
                object obj = ResourceManager.GetObject("动态加载图标", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap 动态搜索图标
        {
            get
            {
                object obj = ResourceManager.GetObject("动态搜索图标", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap 画布背景图片
        {
            get
            {
                object obj = ResourceManager.GetObject("画布背景图片", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
