namespace EVRALIX.EE.Harmonics {
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class frmAstroTides {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal frmAstroTides() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("EVRALIX.EE.Harmonics.frmAstroTides", typeof(frmAstroTides).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static System.Drawing.Bitmap btnAdd_Image {
            get {
                object obj = ResourceManager.GetObject("btnAdd.Image", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap btnRemove_Image {
            get {
                object obj = ResourceManager.GetObject("btnRemove.Image", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static bool ColDays_UserAddedColumn {
            get {
                object obj = ResourceManager.GetObject("ColDays.UserAddedColumn", resourceCulture);
                return ((bool)(obj));
            }
        }
        
        public static bool ColHours_UserAddedColumn {
            get {
                object obj = ResourceManager.GetObject("ColHours.UserAddedColumn", resourceCulture);
                return ((bool)(obj));
            }
        }
        
        public static bool ColID_UserAddedColumn {
            get {
                object obj = ResourceManager.GetObject("ColID.UserAddedColumn", resourceCulture);
                return ((bool)(obj));
            }
        }
        
        public static bool ColMinutes_UserAddedColumn {
            get {
                object obj = ResourceManager.GetObject("ColMinutes.UserAddedColumn", resourceCulture);
                return ((bool)(obj));
            }
        }
        
        public static bool ColName_UserAddedColumn {
            get {
                object obj = ResourceManager.GetObject("ColName.UserAddedColumn", resourceCulture);
                return ((bool)(obj));
            }
        }
        
        public static bool ColSeconds_UserAddedColumn {
            get {
                object obj = ResourceManager.GetObject("ColSeconds.UserAddedColumn", resourceCulture);
                return ((bool)(obj));
            }
        }
        
        public static bool ColSpeed_UserAddedColumn {
            get {
                object obj = ResourceManager.GetObject("ColSpeed.UserAddedColumn", resourceCulture);
                return ((bool)(obj));
            }
        }
        
        public static bool cstAmp_UserAddedColumn {
            get {
                object obj = ResourceManager.GetObject("cstAmp.UserAddedColumn", resourceCulture);
                return ((bool)(obj));
            }
        }
        
        public static bool cstDays_UserAddedColumn {
            get {
                object obj = ResourceManager.GetObject("cstDays.UserAddedColumn", resourceCulture);
                return ((bool)(obj));
            }
        }
        
        public static bool cstHours_UserAddedColumn {
            get {
                object obj = ResourceManager.GetObject("cstHours.UserAddedColumn", resourceCulture);
                return ((bool)(obj));
            }
        }
        
        public static bool cstID_UserAddedColumn {
            get {
                object obj = ResourceManager.GetObject("cstID.UserAddedColumn", resourceCulture);
                return ((bool)(obj));
            }
        }
        
        public static bool cstMinutes_UserAddedColumn {
            get {
                object obj = ResourceManager.GetObject("cstMinutes.UserAddedColumn", resourceCulture);
                return ((bool)(obj));
            }
        }
        
        public static bool cstName_UserAddedColumn {
            get {
                object obj = ResourceManager.GetObject("cstName.UserAddedColumn", resourceCulture);
                return ((bool)(obj));
            }
        }
        
        public static bool cstPha_UserAddedColumn {
            get {
                object obj = ResourceManager.GetObject("cstPha.UserAddedColumn", resourceCulture);
                return ((bool)(obj));
            }
        }
        
        public static bool cstSeconds_UserAddedColumn {
            get {
                object obj = ResourceManager.GetObject("cstSeconds.UserAddedColumn", resourceCulture);
                return ((bool)(obj));
            }
        }
        
        public static bool cstSpeed_UserAddedColumn {
            get {
                object obj = ResourceManager.GetObject("cstSpeed.UserAddedColumn", resourceCulture);
                return ((bool)(obj));
            }
        }
    }
}
