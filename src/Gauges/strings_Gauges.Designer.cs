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
    internal class strings_Gauges {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal strings_Gauges() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, используемый этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Zenderen.Zenderen_DATA.Resources.Strings.strings.Gauges", typeof(strings_Gauges).Assembly);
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
        ///   Ищет локализованную строку, похожую на Пачка.
        /// </summary>
        internal static string Batch {
            get {
                return ResourceManager.GetString("Batch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на ПАЧКА.
        /// </summary>
        internal static string BatchHeader {
            get {
                return ResourceManager.GetString("BatchHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Индекс пачки.
        /// </summary>
        internal static string BatchIndex {
            get {
                return ResourceManager.GetString("BatchIndex", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Точек в пачке.
        /// </summary>
        internal static string ChainLen {
            get {
                return ResourceManager.GetString("ChainLen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка контрольной суммы.
        /// </summary>
        internal static string CheckSumError {
            get {
                return ResourceManager.GetString("CheckSumError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Результат измерения.
        /// </summary>
        internal static string CommentDefault {
            get {
                return ResourceManager.GetString("CommentDefault", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Файл данных поврежден и не может быть прочитан.
        /// </summary>
        internal static string DataFileCorruptedException {
            get {
                return ResourceManager.GetString("DataFileCorruptedException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на ТАБЛИЦА ИЗМЕРЕНИЙ.
        /// </summary>
        internal static string DataTable {
            get {
                return ResourceManager.GetString("DataTable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Дата создания.
        /// </summary>
        internal static string DateCreate {
            get {
                return ResourceManager.GetString("DateCreate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Дата изменения.
        /// </summary>
        internal static string DateModif {
            get {
                return ResourceManager.GetString("DateModif", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Пустая дейтаграмма.
        /// </summary>
        internal static string EmptyDatagramException {
            get {
                return ResourceManager.GetString("EmptyDatagramException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка формата передачи данных.
        /// </summary>
        internal static string ErrorDataTransferFormat {
            get {
                return ResourceManager.GetString("ErrorDataTransferFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка.
        /// </summary>
        internal static string ErrorGeneral {
            get {
                return ResourceManager.GetString("ErrorGeneral", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Прибор.
        /// </summary>
        internal static string gaugeName {
            get {
                return ResourceManager.GetString("gaugeName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Электропроводность.
        /// </summary>
        internal static string Measure_Conductance {
            get {
                return ResourceManager.GetString("Measure_Conductance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Глубина дефекта.
        /// </summary>
        internal static string Measure_Defect {
            get {
                return ResourceManager.GetString("Measure_Defect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Твердость.
        /// </summary>
        internal static string Measure_Hardness {
            get {
                return ResourceManager.GetString("Measure_Hardness", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Толщина покрытия.
        /// </summary>
        internal static string Measure_Thickness {
            get {
                return ResourceManager.GetString("Measure_Thickness", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на №.
        /// </summary>
        internal static string NumberSign {
            get {
                return ResourceManager.GetString("NumberSign", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Шкала.
        /// </summary>
        internal static string scaleName {
            get {
                return ResourceManager.GetString("scaleName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка последовательного порта.
        /// </summary>
        internal static string SerialPortException {
            get {
                return ResourceManager.GetString("SerialPortException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на мкм.
        /// </summary>
        internal static string UnitsMKM {
            get {
                return ResourceManager.GetString("UnitsMKM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на мм.
        /// </summary>
        internal static string UnitsMM {
            get {
                return ResourceManager.GetString("UnitsMM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на МПа.
        /// </summary>
        internal static string UnitsMPa {
            get {
                return ResourceManager.GetString("UnitsMPa", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Неправильное расширение файла при записи.
        /// </summary>
        internal static string WrongReadFileExtensionException {
            get {
                return ResourceManager.GetString("WrongReadFileExtensionException", resourceCulture);
            }
        }
    }
}
