namespace DlaNexo.Properties {
    /// <summary>
    ///   Klasa zasobów silnie typizowanych, przeznaczona do wyszukiwania zlokalizowanych ciągów itd.
    /// </summary>
    // Ta klasa została wygenerowana automatycznie za pomocą narzędzia StronglyTypedResourceBuilder
    // za pośrednictwem narzędzia takiego jak ResGen lub Visual Studio.
    // Aby dodać lub usunąć składową, edytuj plik .ResX, a następnie ponownie uruchom narzędzie ResGen
    // z opcją /str lub ponownie utwórz projekt programu VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }

        /// <summary>
        ///   Zwraca buforowane wystąpienie ResourceManager używane przez tę klasę.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("DlaNexo.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Zastępuje bieżącą wartość właściwości CurrentUICulture wątku bieżącego dla wszystkich
        ///   przypadków przydziału zasobów za pomocą tej klasy zasobów silnie typizowanych.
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
        ///   Szuka zlokalizowanego zasobu typu System.Drawing.Icon.
        /// </summary>
        internal static System.Drawing.Icon _128_not_ok {
            get {
                object obj = ResourceManager.GetObject("_128_not_ok", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Szuka zlokalizowanego zasobu typu System.Drawing.Icon.
        /// </summary>
        internal static System.Drawing.Icon _128_ok {
            get {
                object obj = ResourceManager.GetObject("_128_ok", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Szuka zlokalizowanego zasobu typu System.Drawing.Icon.
        /// </summary>
        internal static System.Drawing.Icon _16_not_ok {
            get {
                object obj = ResourceManager.GetObject("_16_not_ok", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Szuka zlokalizowanego zasobu typu System.Drawing.Icon.
        /// </summary>
        internal static System.Drawing.Icon _16_ok {
            get {
                object obj = ResourceManager.GetObject("_16_ok", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Szuka zlokalizowanego zasobu typu System.Drawing.Icon.
        /// </summary>
        internal static System.Drawing.Icon _24_not_ok {
            get {
                object obj = ResourceManager.GetObject("_24_not_ok", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Szuka zlokalizowanego zasobu typu System.Drawing.Icon.
        /// </summary>
        internal static System.Drawing.Icon _24_ok {
            get {
                object obj = ResourceManager.GetObject("_24_ok", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Szuka zlokalizowanego zasobu typu System.Drawing.Icon.
        /// </summary>
        internal static System.Drawing.Icon _32_not_ok {
            get {
                object obj = ResourceManager.GetObject("_32_not_ok", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Szuka zlokalizowanego zasobu typu System.Drawing.Icon.
        /// </summary>
        internal static System.Drawing.Icon _32_ok {
            get {
                object obj = ResourceManager.GetObject("_32_ok", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Szuka zlokalizowanego zasobu typu System.Drawing.Icon.
        /// </summary>
        internal static System.Drawing.Icon _48_not_ok {
            get {
                object obj = ResourceManager.GetObject("_48_not_ok", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Szuka zlokalizowanego zasobu typu System.Drawing.Icon.
        /// </summary>
        internal static System.Drawing.Icon _48_ok {
            get {
                object obj = ResourceManager.GetObject("_48_ok", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Szuka zlokalizowanego zasobu typu System.Drawing.Icon.
        /// </summary>
        internal static System.Drawing.Icon _64_not_ok {
            get {
                object obj = ResourceManager.GetObject("_64_not_ok", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Szuka zlokalizowanego zasobu typu System.Drawing.Icon.
        /// </summary>
        internal static System.Drawing.Icon _64_ok {
            get {
                object obj = ResourceManager.GetObject("_64_ok", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Szuka zlokalizowanego zasobu typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap i_sys_logo {
            get {
                object obj = ResourceManager.GetObject("i_sys_logo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Szuka zlokalizowanego zasobu typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap loading {
            get {
                object obj = ResourceManager.GetObject("loading", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Szuka zlokalizowanego zasobu typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap odswierz {
            get {
                object obj = ResourceManager.GetObject("odswierz", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Szuka zlokalizowanego zasobu typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap refresh_animated {
            get {
                object obj = ResourceManager.GetObject("refresh_animated", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Szuka zlokalizowanego zasobu typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap refresh_icon {
            get {
                object obj = ResourceManager.GetObject("refresh_icon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
