namespace Zenderen.Gauges {
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и т.д.
    /// </summary>
    // Этот класс был автоматически создан при помощи StronglyTypedResourceBuilder
    // класс с помощью таких средств, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class strings_Gauges_names {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal strings_Gauges_names() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, используемый этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Zenderen.Zenderen_DATA.Resources.Strings.strings.Gauges.names", typeof(strings_Gauges_names).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Перезаписывает свойство CurrentUICulture текущего потока для всех
        ///   обращений к ресурсу с помощью этого класса ресурса со строгой типизацией.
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
        ///   Ищет локализованную строку, похожую на БУЛАТ-1М.
        /// </summary>
        internal static string Bulat1m {
            get {
                return ResourceManager.GetString("Bulat1m", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на БУЛАТ-1М-10.
        /// </summary>
        internal static string Bulat1m10 {
            get {
                return ResourceManager.GetString("Bulat1m10", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на БУЛАТ-1С.
        /// </summary>
        internal static string Bulat1s {
            get {
                return ResourceManager.GetString("Bulat1s", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на БУЛАТ-2.
        /// </summary>
        internal static string Bulat2 {
            get {
                return ResourceManager.GetString("Bulat2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на БУЛАТ-5.
        /// </summary>
        internal static string Bulat5 {
            get {
                return ResourceManager.GetString("Bulat5", resourceCulture);
            }
        }
        
        internal static string Zenderen_T {
            get {
                return ResourceManager.GetString("Zenderen_T", resourceCulture);
            }
        }
        
        internal static string Zenderen_TD {
            get {
                return ResourceManager.GetString("Zenderen_TD", resourceCulture);
            }
        }
        
        internal static string Zenderen_TS {
            get {
                return ResourceManager.GetString("Zenderen_TS", resourceCulture);
            }
        }
        
        internal static string Zenderen_TU {
            get {
                return ResourceManager.GetString("Zenderen_TU", resourceCulture);
            }
        }
        
        internal static string K5 {
            get {
                return ResourceManager.GetString("K5", resourceCulture);
            }
        }
        
        internal static string K6 {
            get {
                return ResourceManager.GetString("K6", resourceCulture);
            }
        }
        
        internal static string K6C {
            get {
                return ResourceManager.GetString("K6C", resourceCulture);
            }
        }
        
        internal static string K6IE {
            get {
                return ResourceManager.GetString("K6IE", resourceCulture);
            }
        }
        
        internal static string VD1 {
            get {
                return ResourceManager.GetString("VD1", resourceCulture);
            }
        }
    }
}
