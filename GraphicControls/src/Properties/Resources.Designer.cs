namespace GraphicControls.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("GraphicControls.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static byte[] DS_DIGI {
            get {
                return ((byte[])(ResourceManager.GetObject("DS_DIGI", resourceCulture)));
            }
        }
        
        internal static byte[] DS_DIGIB {
            get {
                return ((byte[])(ResourceManager.GetObject("DS_DIGIB", resourceCulture)));
            }
        }
        
        internal static byte[] DS_DIGII {
            get {
                return ((byte[])(ResourceManager.GetObject("DS_DIGII", resourceCulture)));
            }
        }
        
        internal static byte[] DS_DIGIT {
            get {
                return ((byte[])(ResourceManager.GetObject("DS_DIGIT", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap M11 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("M11", resourceCulture)));
            }
        }
    }
}
