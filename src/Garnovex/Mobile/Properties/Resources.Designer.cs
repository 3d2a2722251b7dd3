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
        internal static global::System.Resources.ResourceManager ResourceStore {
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
        internal static System.Drawing.Bitmap GetBitmap1() {
            object obj = ResourceStore.GetObject("cancel", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap GetBitmap2() {
            object obj = ResourceStore.GetObject("cancelBigger", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap GetBitmap3() {
            object obj = ResourceStore.GetObject("castomerImg", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap GetBitmap4() {
            object obj = ResourceStore.GetObject("cetImgTIp", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap GetBitmap5() {
            object obj = ResourceStore.GetObject("issueImg", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap GetBitmap6() {
            object obj = ResourceStore.GetObject("loadingImg", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap GetBitmap7() {
            object obj = ResourceStore.GetObject("ok", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap GetBitmap8() {
            object obj = ResourceStore.GetObject("okBigger", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap GetBitmap9() {
            object obj = ResourceStore.GetObject("picture", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap GetBitmap10() {
            object obj = ResourceStore.GetObject("product", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap GetBitmap11() {
            object obj = ResourceStore.GetObject("productimg", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string GetStringResource() {
            return ResourceStore.GetString("Ribbon_CMDs", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap GetBitmap12() {
            object obj = ResourceStore.GetObject("setBarTxt", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap GetBitmap13() {
            object obj = ResourceStore.GetObject("setFont", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
}
