namespace Zenderen.Gauges {
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и пр.
    /// </summary>
    // Этот класс был автоматически создан средством StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class strings_GaugeKTscales {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal strings_GaugeKTscales() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, используемый этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Zenderen.Zenderen_DATA.Resources.Strings.strings.GaugeKTscales", typeof(strings_GaugeKTscales).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Перезаписывает свойство CurrentUICulture потока текущего
        ///   потока для всех обращений к ресурсу с помощью этого класса ресурса со строгой типизацией.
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
        
        internal static string HB {
            get {
                return ResourceManager.GetString("HB", resourceCulture);
            }
        }
        
        internal static string HB_alum {
            get {
                return ResourceManager.GetString("HB_alum", resourceCulture);
            }
        }
        
        internal static string HB_brass {
            get {
                return ResourceManager.GetString("HB_brass", resourceCulture);
            }
        }
        
        internal static string HB_bronze {
            get {
                return ResourceManager.GetString("HB_bronze", resourceCulture);
            }
        }
        
        internal static string HB_forged_copper {
            get {
                return ResourceManager.GetString("HB_forged_copper", resourceCulture);
            }
        }
        
        internal static string HB_grey_iron {
            get {
                return ResourceManager.GetString("HB_grey_iron", resourceCulture);
            }
        }
        
        internal static string HB_HT_cast_iron {
            get {
                return ResourceManager.GetString("HB_HT_cast_iron", resourceCulture);
            }
        }
        
        internal static string HB_K1 {
            get {
                return ResourceManager.GetString("HB_K1", resourceCulture);
            }
        }
        
        internal static string HB_K2 {
            get {
                return ResourceManager.GetString("HB_K2", resourceCulture);
            }
        }
        
        internal static string HB_K3 {
            get {
                return ResourceManager.GetString("HB_K3", resourceCulture);
            }
        }
        
        internal static string HB_K4 {
            get {
                return ResourceManager.GetString("HB_K4", resourceCulture);
            }
        }
        
        internal static string HB_K5 {
            get {
                return ResourceManager.GetString("HB_K5", resourceCulture);
            }
        }
        
        internal static string HB_stainless_steel {
            get {
                return ResourceManager.GetString("HB_stainless_steel", resourceCulture);
            }
        }
        
        internal static string HL {
            get {
                return ResourceManager.GetString("HL", resourceCulture);
            }
        }
        
        internal static string HRA {
            get {
                return ResourceManager.GetString("HRA", resourceCulture);
            }
        }
        
        internal static string HRB {
            get {
                return ResourceManager.GetString("HRB", resourceCulture);
            }
        }
        
        internal static string HRB_alum {
            get {
                return ResourceManager.GetString("HRB_alum", resourceCulture);
            }
        }
        
        internal static string HRB_brass {
            get {
                return ResourceManager.GetString("HRB_brass", resourceCulture);
            }
        }
        
        internal static string HRC {
            get {
                return ResourceManager.GetString("HRC", resourceCulture);
            }
        }
        
        internal static string HRC_grey_iron {
            get {
                return ResourceManager.GetString("HRC_grey_iron", resourceCulture);
            }
        }
        
        internal static string HRC_HT_cast_iron {
            get {
                return ResourceManager.GetString("HRC_HT_cast_iron", resourceCulture);
            }
        }
        
        internal static string HRC_K1 {
            get {
                return ResourceManager.GetString("HRC_K1", resourceCulture);
            }
        }
        
        internal static string HRC_K2 {
            get {
                return ResourceManager.GetString("HRC_K2", resourceCulture);
            }
        }
        
        internal static string HRC_K3 {
            get {
                return ResourceManager.GetString("HRC_K3", resourceCulture);
            }
        }
        
        internal static string HRC_K4 {
            get {
                return ResourceManager.GetString("HRC_K4", resourceCulture);
            }
        }
        
        internal static string HRC_K5 {
            get {
                return ResourceManager.GetString("HRC_K5", resourceCulture);
            }
        }
        
        internal static string HRC_stainless_steel {
            get {
                return ResourceManager.GetString("HRC_stainless_steel", resourceCulture);
            }
        }
        
        internal static string HRC_tool_steel {
            get {
                return ResourceManager.GetString("HRC_tool_steel", resourceCulture);
            }
        }
        
        internal static string HRN15 {
            get {
                return ResourceManager.GetString("HRN15", resourceCulture);
            }
        }
        
        internal static string HRN30 {
            get {
                return ResourceManager.GetString("HRN30", resourceCulture);
            }
        }
        
        internal static string HRN45 {
            get {
                return ResourceManager.GetString("HRN45", resourceCulture);
            }
        }
        
        internal static string HRT15 {
            get {
                return ResourceManager.GetString("HRT15", resourceCulture);
            }
        }
        
        internal static string HRT30 {
            get {
                return ResourceManager.GetString("HRT30", resourceCulture);
            }
        }
        
        internal static string HRT45 {
            get {
                return ResourceManager.GetString("HRT45", resourceCulture);
            }
        }
        
        internal static string HSD {
            get {
                return ResourceManager.GetString("HSD", resourceCulture);
            }
        }
        
        internal static string HV {
            get {
                return ResourceManager.GetString("HV", resourceCulture);
            }
        }
        
        internal static string HV_grey_iron {
            get {
                return ResourceManager.GetString("HV_grey_iron", resourceCulture);
            }
        }
        
        internal static string HV_HT_cast_iron {
            get {
                return ResourceManager.GetString("HV_HT_cast_iron", resourceCulture);
            }
        }
        
        internal static string HV_K1 {
            get {
                return ResourceManager.GetString("HV_K1", resourceCulture);
            }
        }
        
        internal static string HV_K2 {
            get {
                return ResourceManager.GetString("HV_K2", resourceCulture);
            }
        }
        
        internal static string HV_K3 {
            get {
                return ResourceManager.GetString("HV_K3", resourceCulture);
            }
        }
        
        internal static string HV_K4 {
            get {
                return ResourceManager.GetString("HV_K4", resourceCulture);
            }
        }
        
        internal static string HV_K5 {
            get {
                return ResourceManager.GetString("HV_K5", resourceCulture);
            }
        }
        
        internal static string HV_stainless_steel {
            get {
                return ResourceManager.GetString("HV_stainless_steel", resourceCulture);
            }
        }
        
        internal static string HV_tool_steel {
            get {
                return ResourceManager.GetString("HV_tool_steel", resourceCulture);
            }
        }
        
        internal static string MPa {
            get {
                return ResourceManager.GetString("MPa", resourceCulture);
            }
        }
        
        internal static string Table0Scale00 {
            get {
                return ResourceManager.GetString("Table0Scale00", resourceCulture);
            }
        }
        
        internal static string Table0Scale01 {
            get {
                return ResourceManager.GetString("Table0Scale01", resourceCulture);
            }
        }
        
        internal static string Table0Scale02 {
            get {
                return ResourceManager.GetString("Table0Scale02", resourceCulture);
            }
        }
        
        internal static string Table0Scale03 {
            get {
                return ResourceManager.GetString("Table0Scale03", resourceCulture);
            }
        }
        
        internal static string Table0Scale04 {
            get {
                return ResourceManager.GetString("Table0Scale04", resourceCulture);
            }
        }
        
        internal static string Table0Scale05 {
            get {
                return ResourceManager.GetString("Table0Scale05", resourceCulture);
            }
        }
        
        internal static string Table0Scale06 {
            get {
                return ResourceManager.GetString("Table0Scale06", resourceCulture);
            }
        }
        
        internal static string Table0Scale07 {
            get {
                return ResourceManager.GetString("Table0Scale07", resourceCulture);
            }
        }
        
        internal static string Table0Scale08 {
            get {
                return ResourceManager.GetString("Table0Scale08", resourceCulture);
            }
        }
        
        internal static string Table0Scale09 {
            get {
                return ResourceManager.GetString("Table0Scale09", resourceCulture);
            }
        }
        
        internal static string Table0Scale10 {
            get {
                return ResourceManager.GetString("Table0Scale10", resourceCulture);
            }
        }
        
        internal static string Table0Scale11 {
            get {
                return ResourceManager.GetString("Table0Scale11", resourceCulture);
            }
        }
        
        internal static string Table0Scale12 {
            get {
                return ResourceManager.GetString("Table0Scale12", resourceCulture);
            }
        }
        
        internal static string Table0Scale13 {
            get {
                return ResourceManager.GetString("Table0Scale13", resourceCulture);
            }
        }
        
        internal static string Table0Scale14 {
            get {
                return ResourceManager.GetString("Table0Scale14", resourceCulture);
            }
        }
        
        internal static string Table0Scale15 {
            get {
                return ResourceManager.GetString("Table0Scale15", resourceCulture);
            }
        }
        
        internal static string Table0Scale16 {
            get {
                return ResourceManager.GetString("Table0Scale16", resourceCulture);
            }
        }
        
        internal static string Table0Scale17 {
            get {
                return ResourceManager.GetString("Table0Scale17", resourceCulture);
            }
        }
        
        internal static string Table0Scale18 {
            get {
                return ResourceManager.GetString("Table0Scale18", resourceCulture);
            }
        }
        
        internal static string Table0Scale19 {
            get {
                return ResourceManager.GetString("Table0Scale19", resourceCulture);
            }
        }
        
        internal static string Table0Scale20 {
            get {
                return ResourceManager.GetString("Table0Scale20", resourceCulture);
            }
        }
        
        internal static string Table0Scale21 {
            get {
                return ResourceManager.GetString("Table0Scale21", resourceCulture);
            }
        }
        
        internal static string Table0Scale22 {
            get {
                return ResourceManager.GetString("Table0Scale22", resourceCulture);
            }
        }
        
        internal static string Table0Scale23 {
            get {
                return ResourceManager.GetString("Table0Scale23", resourceCulture);
            }
        }
        
        internal static string Table0Scale24 {
            get {
                return ResourceManager.GetString("Table0Scale24", resourceCulture);
            }
        }
        
        internal static string Table1Scale00 {
            get {
                return ResourceManager.GetString("Table1Scale00", resourceCulture);
            }
        }
        
        internal static string Table1Scale01 {
            get {
                return ResourceManager.GetString("Table1Scale01", resourceCulture);
            }
        }
        
        internal static string Table1Scale02 {
            get {
                return ResourceManager.GetString("Table1Scale02", resourceCulture);
            }
        }
        
        internal static string Table1Scale03 {
            get {
                return ResourceManager.GetString("Table1Scale03", resourceCulture);
            }
        }
        
        internal static string Table1Scale04 {
            get {
                return ResourceManager.GetString("Table1Scale04", resourceCulture);
            }
        }
        
        internal static string Table1Scale05 {
            get {
                return ResourceManager.GetString("Table1Scale05", resourceCulture);
            }
        }
        
        internal static string Table1Scale06 {
            get {
                return ResourceManager.GetString("Table1Scale06", resourceCulture);
            }
        }
        
        internal static string Table1Scale07 {
            get {
                return ResourceManager.GetString("Table1Scale07", resourceCulture);
            }
        }
        
        internal static string Table1Scale08 {
            get {
                return ResourceManager.GetString("Table1Scale08", resourceCulture);
            }
        }
        
        internal static string Table1Scale09 {
            get {
                return ResourceManager.GetString("Table1Scale09", resourceCulture);
            }
        }
        
        internal static string Table1Scale10 {
            get {
                return ResourceManager.GetString("Table1Scale10", resourceCulture);
            }
        }
        
        internal static string Table1Scale11 {
            get {
                return ResourceManager.GetString("Table1Scale11", resourceCulture);
            }
        }
        
        internal static string Table1Scale12 {
            get {
                return ResourceManager.GetString("Table1Scale12", resourceCulture);
            }
        }
        
        internal static string Table1Scale13 {
            get {
                return ResourceManager.GetString("Table1Scale13", resourceCulture);
            }
        }
        
        internal static string Table1Scale14 {
            get {
                return ResourceManager.GetString("Table1Scale14", resourceCulture);
            }
        }
        
        internal static string Table1Scale15 {
            get {
                return ResourceManager.GetString("Table1Scale15", resourceCulture);
            }
        }
        
        internal static string Table1Scale16 {
            get {
                return ResourceManager.GetString("Table1Scale16", resourceCulture);
            }
        }
        
        internal static string Table1Scale17 {
            get {
                return ResourceManager.GetString("Table1Scale17", resourceCulture);
            }
        }
        
        internal static string Table1Scale18 {
            get {
                return ResourceManager.GetString("Table1Scale18", resourceCulture);
            }
        }
        
        internal static string Table1Scale19 {
            get {
                return ResourceManager.GetString("Table1Scale19", resourceCulture);
            }
        }
        
        internal static string Table1Scale20 {
            get {
                return ResourceManager.GetString("Table1Scale20", resourceCulture);
            }
        }
        
        internal static string Table1Scale21 {
            get {
                return ResourceManager.GetString("Table1Scale21", resourceCulture);
            }
        }
        
        internal static string Table1Scale22 {
            get {
                return ResourceManager.GetString("Table1Scale22", resourceCulture);
            }
        }
        
        internal static string Table1Scale23 {
            get {
                return ResourceManager.GetString("Table1Scale23", resourceCulture);
            }
        }
        
        internal static string Table1Scale24 {
            get {
                return ResourceManager.GetString("Table1Scale24", resourceCulture);
            }
        }
        
        internal static string Table1Scale25 {
            get {
                return ResourceManager.GetString("Table1Scale25", resourceCulture);
            }
        }
        
        internal static string Table1Scale26 {
            get {
                return ResourceManager.GetString("Table1Scale26", resourceCulture);
            }
        }
        
        internal static string Table1Scale27 {
            get {
                return ResourceManager.GetString("Table1Scale27", resourceCulture);
            }
        }
        
        internal static string Table1Scale28 {
            get {
                return ResourceManager.GetString("Table1Scale28", resourceCulture);
            }
        }
        
        internal static string Table1Scale29 {
            get {
                return ResourceManager.GetString("Table1Scale29", resourceCulture);
            }
        }
        
        internal static string Table1Scale30 {
            get {
                return ResourceManager.GetString("Table1Scale30", resourceCulture);
            }
        }
        
        internal static string Table1Scale31 {
            get {
                return ResourceManager.GetString("Table1Scale31", resourceCulture);
            }
        }
        
        internal static string Table1Scale32 {
            get {
                return ResourceManager.GetString("Table1Scale32", resourceCulture);
            }
        }
        
        internal static string Table1Scale33 {
            get {
                return ResourceManager.GetString("Table1Scale33", resourceCulture);
            }
        }
        
        internal static string Table1Scale34 {
            get {
                return ResourceManager.GetString("Table1Scale34", resourceCulture);
            }
        }
        
        internal static string Table1Scale35 {
            get {
                return ResourceManager.GetString("Table1Scale35", resourceCulture);
            }
        }
        
        internal static string Table1Scale36 {
            get {
                return ResourceManager.GetString("Table1Scale36", resourceCulture);
            }
        }
        
        internal static string Table2Scale00 {
            get {
                return ResourceManager.GetString("Table2Scale00", resourceCulture);
            }
        }
        
        internal static string Table2Scale01 {
            get {
                return ResourceManager.GetString("Table2Scale01", resourceCulture);
            }
        }
        
        internal static string Table2Scale02 {
            get {
                return ResourceManager.GetString("Table2Scale02", resourceCulture);
            }
        }
        
        internal static string Table2Scale03 {
            get {
                return ResourceManager.GetString("Table2Scale03", resourceCulture);
            }
        }
        
        internal static string Table2Scale04 {
            get {
                return ResourceManager.GetString("Table2Scale04", resourceCulture);
            }
        }
        
        internal static string Table2Scale05 {
            get {
                return ResourceManager.GetString("Table2Scale05", resourceCulture);
            }
        }
        
        internal static string Table2Scale06 {
            get {
                return ResourceManager.GetString("Table2Scale06", resourceCulture);
            }
        }
        
        internal static string Table2Scale07 {
            get {
                return ResourceManager.GetString("Table2Scale07", resourceCulture);
            }
        }
        
        internal static string Table2Scale08 {
            get {
                return ResourceManager.GetString("Table2Scale08", resourceCulture);
            }
        }
        
        internal static string Table2Scale09 {
            get {
                return ResourceManager.GetString("Table2Scale09", resourceCulture);
            }
        }
        
        internal static string Table2Scale10 {
            get {
                return ResourceManager.GetString("Table2Scale10", resourceCulture);
            }
        }
        
        internal static string Table2Scale11 {
            get {
                return ResourceManager.GetString("Table2Scale11", resourceCulture);
            }
        }
        
        internal static string Table2Scale12 {
            get {
                return ResourceManager.GetString("Table2Scale12", resourceCulture);
            }
        }
        
        internal static string Table2Scale13 {
            get {
                return ResourceManager.GetString("Table2Scale13", resourceCulture);
            }
        }
        
        internal static string Table2Scale14 {
            get {
                return ResourceManager.GetString("Table2Scale14", resourceCulture);
            }
        }
        
        internal static string Table2Scale15 {
            get {
                return ResourceManager.GetString("Table2Scale15", resourceCulture);
            }
        }
        
        internal static string Table2Scale16 {
            get {
                return ResourceManager.GetString("Table2Scale16", resourceCulture);
            }
        }
        
        internal static string Table2Scale17 {
            get {
                return ResourceManager.GetString("Table2Scale17", resourceCulture);
            }
        }
        
        internal static string Table2Scale18 {
            get {
                return ResourceManager.GetString("Table2Scale18", resourceCulture);
            }
        }
        
        internal static string Table2Scale19 {
            get {
                return ResourceManager.GetString("Table2Scale19", resourceCulture);
            }
        }
        
        internal static string Table2Scale20 {
            get {
                return ResourceManager.GetString("Table2Scale20", resourceCulture);
            }
        }
        
        internal static string Table2Scale21 {
            get {
                return ResourceManager.GetString("Table2Scale21", resourceCulture);
            }
        }
        
        internal static string Table2Scale22 {
            get {
                return ResourceManager.GetString("Table2Scale22", resourceCulture);
            }
        }
        
        internal static string Table2Scale23 {
            get {
                return ResourceManager.GetString("Table2Scale23", resourceCulture);
            }
        }
        
        internal static string Table2Scale24 {
            get {
                return ResourceManager.GetString("Table2Scale24", resourceCulture);
            }
        }
        
        internal static string Table2Scale25 {
            get {
                return ResourceManager.GetString("Table2Scale25", resourceCulture);
            }
        }
        
        internal static string Table2Scale26 {
            get {
                return ResourceManager.GetString("Table2Scale26", resourceCulture);
            }
        }
        
        internal static string Table2Scale27 {
            get {
                return ResourceManager.GetString("Table2Scale27", resourceCulture);
            }
        }
        
        internal static string Table2Scale28 {
            get {
                return ResourceManager.GetString("Table2Scale28", resourceCulture);
            }
        }
        
        internal static string Table2Scale29 {
            get {
                return ResourceManager.GetString("Table2Scale29", resourceCulture);
            }
        }
        
        internal static string Table2Scale30 {
            get {
                return ResourceManager.GetString("Table2Scale30", resourceCulture);
            }
        }
        
        internal static string Table2Scale31 {
            get {
                return ResourceManager.GetString("Table2Scale31", resourceCulture);
            }
        }
        
        internal static string Table2Scale32 {
            get {
                return ResourceManager.GetString("Table2Scale32", resourceCulture);
            }
        }
        
        internal static string Table2Scale33 {
            get {
                return ResourceManager.GetString("Table2Scale33", resourceCulture);
            }
        }
        
        internal static string Table2Scale34 {
            get {
                return ResourceManager.GetString("Table2Scale34", resourceCulture);
            }
        }
        
        internal static string Table2Scale35 {
            get {
                return ResourceManager.GetString("Table2Scale35", resourceCulture);
            }
        }
        
        internal static string Table2Scale36 {
            get {
                return ResourceManager.GetString("Table2Scale36", resourceCulture);
            }
        }
        
        internal static string Table2Scale37 {
            get {
                return ResourceManager.GetString("Table2Scale37", resourceCulture);
            }
        }
        
        internal static string Table2Scale38 {
            get {
                return ResourceManager.GetString("Table2Scale38", resourceCulture);
            }
        }
        
        internal static string Table2Scale39 {
            get {
                return ResourceManager.GetString("Table2Scale39", resourceCulture);
            }
        }
        
        internal static string Table2Scale40 {
            get {
                return ResourceManager.GetString("Table2Scale40", resourceCulture);
            }
        }
        
        internal static string Table2Scale41 {
            get {
                return ResourceManager.GetString("Table2Scale41", resourceCulture);
            }
        }
        
        internal static string Table2Scale42 {
            get {
                return ResourceManager.GetString("Table2Scale42", resourceCulture);
            }
        }
    }
}
