namespace Framework.Utils.Properties {
    /// <summary>
    /// Strongly typed access to the strings in Resources.resx.
    /// </summary>
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Framework.Utils.Properties.Resources", typeof(Resources).Assembly);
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
        
        internal static string strMillisecond {
            get {
                return ResourceManager.GetString("strMillisecond", resourceCulture);
            }
        }
        
        internal static string strSecond {
            get {
                return ResourceManager.GetString("strSecond", resourceCulture);
            }
        }
        
        internal static string strMinute {
            get {
                return ResourceManager.GetString("strMinute", resourceCulture);
            }
        }
        
        internal static string strHour {
            get {
                return ResourceManager.GetString("strHour", resourceCulture);
            }
        }
        
        internal static string strDay {
            get {
                return ResourceManager.GetString("strDay", resourceCulture);
            }
        }
    }
}
