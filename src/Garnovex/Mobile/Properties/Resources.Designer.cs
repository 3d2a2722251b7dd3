using System.Text;

namespace Garnovex.Mobile.Properties {
    /// <summary>
    ///   Strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Garnovex.Mobile.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap GetCancel() {
            object obj = ResourceManager.GetObject("cancel", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap GetCancelBigger() {
            object obj = ResourceManager.GetObject("cancelBigger", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap GetCastomerImg() {
            object obj = ResourceManager.GetObject("castomerImg", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap GetCetImgTIp() {
            object obj = ResourceManager.GetObject("cetImgTIp", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap GetIssueImg() {
            object obj = ResourceManager.GetObject("issueImg", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap GetLoadingImg() {
            object obj = ResourceManager.GetObject("loadingImg", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap GetOk() {
            object obj = ResourceManager.GetObject("ok", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap GetOkBigger() {
            object obj = ResourceManager.GetObject("okBigger", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap GetPicture() {
            object obj = ResourceManager.GetObject("picture", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap GetProduct() {
            object obj = ResourceManager.GetObject("product", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap GetProductimg() {
            object obj = ResourceManager.GetObject("productimg", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string GetRibbon_CMDs() {
            return ResourceManager.GetString("Ribbon_CMDs", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap GetSetBarTxt() {
            object obj = ResourceManager.GetObject("setBarTxt", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap GetSetFont() {
            object obj = ResourceManager.GetObject("setFont", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
}
