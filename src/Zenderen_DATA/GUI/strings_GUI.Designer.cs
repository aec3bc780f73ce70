namespace Zenderen.Zenderen_DATA.GUI {
    using System;
    
    
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и пр.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл. CSPROJ и перезапустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class strings_GUI {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal strings_GUI() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Zenderen.Zenderen_DATA.Resources.Strings.strings.GUI", typeof(strings_GUI).Assembly);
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
        
        internal static string AllDocuments {
            get {
                return ResourceManager.GetString("AllDocuments", resourceCulture);
            }
        }
        
        internal static string ButtonApplyTemplate {
            get {
                return ResourceManager.GetString("ButtonApplyTemplate", resourceCulture);
            }
        }
        
        internal static string ButtonClose {
            get {
                return ResourceManager.GetString("ButtonClose", resourceCulture);
            }
        }
        
        internal static string ButtonCopy {
            get {
                return ResourceManager.GetString("ButtonCopy", resourceCulture);
            }
        }
        
        internal static string ButtonGaugeSelect {
            get {
                return ResourceManager.GetString("ButtonGaugeSelect", resourceCulture);
            }
        }
        
        internal static string ButtonOpen {
            get {
                return ResourceManager.GetString("ButtonOpen", resourceCulture);
            }
        }
        
        internal static string ButtonPaste {
            get {
                return ResourceManager.GetString("ButtonPaste", resourceCulture);
            }
        }
        
        internal static string ButtonReport {
            get {
                return ResourceManager.GetString("ButtonReport", resourceCulture);
            }
        }
        
        internal static string ButtonReportDoc {
            get {
                return ResourceManager.GetString("ButtonReportDoc", resourceCulture);
            }
        }
        
        internal static string ButtonReportNew {
            get {
                return ResourceManager.GetString("ButtonReportNew", resourceCulture);
            }
        }
        
        internal static string ButtonReportOpen {
            get {
                return ResourceManager.GetString("ButtonReportOpen", resourceCulture);
            }
        }
        
        internal static string ButtonReportPreview {
            get {
                return ResourceManager.GetString("ButtonReportPreview", resourceCulture);
            }
        }
        
        internal static string ButtonReportPrint {
            get {
                return ResourceManager.GetString("ButtonReportPrint", resourceCulture);
            }
        }
        
        internal static string ButtonReportRedo {
            get {
                return ResourceManager.GetString("ButtonReportRedo", resourceCulture);
            }
        }
        
        internal static string ButtonReportReset {
            get {
                return ResourceManager.GetString("ButtonReportReset", resourceCulture);
            }
        }
        
        internal static string ButtonReportSave {
            get {
                return ResourceManager.GetString("ButtonReportSave", resourceCulture);
            }
        }
        
        internal static string ButtonReportSaveToPDF {
            get {
                return ResourceManager.GetString("ButtonReportSaveToPDF", resourceCulture);
            }
        }
        
        internal static string ButtonReportUndo {
            get {
                return ResourceManager.GetString("ButtonReportUndo", resourceCulture);
            }
        }
        
        internal static string ButtonReportView {
            get {
                return ResourceManager.GetString("ButtonReportView", resourceCulture);
            }
        }
        
        internal static string ButtonSave {
            get {
                return ResourceManager.GetString("ButtonSave", resourceCulture);
            }
        }
        
        internal static string ButtonSaveHTML {
            get {
                return ResourceManager.GetString("ButtonSaveHTML", resourceCulture);
            }
        }
        
        internal static string ButtonSelectAll {
            get {
                return ResourceManager.GetString("ButtonSelectAll", resourceCulture);
            }
        }
        
        internal static string ButtonSettings {
            get {
                return ResourceManager.GetString("ButtonSettings", resourceCulture);
            }
        }
        
        internal static string CancelButtonText {
            get {
                return ResourceManager.GetString("CancelButtonText", resourceCulture);
            }
        }
        
        internal static string ChangesAfterReset {
            get {
                return ResourceManager.GetString("ChangesAfterReset", resourceCulture);
            }
        }
        
        internal static string ChartAxisTitle {
            get {
                return ResourceManager.GetString("ChartAxisTitle", resourceCulture);
            }
        }
        
        internal static string ChartPageDataGraphXAxis {
            get {
                return ResourceManager.GetString("ChartPageDataGraphXAxis", resourceCulture);
            }
        }
        
        internal static string ChartPageDropDownMenu {
            get {
                return ResourceManager.GetString("ChartPageDropDownMenu", resourceCulture);
            }
        }
        
        internal static string ChartPageDropDownMenuItemData {
            get {
                return ResourceManager.GetString("ChartPageDropDownMenuItemData", resourceCulture);
            }
        }
        
        internal static string ChartPageDropDownMenuItemStats {
            get {
                return ResourceManager.GetString("ChartPageDropDownMenuItemStats", resourceCulture);
            }
        }
        
        internal static string ChartPageLabelXmax {
            get {
                return ResourceManager.GetString("ChartPageLabelXmax", resourceCulture);
            }
        }
        
        internal static string ChartPageLabelXmin {
            get {
                return ResourceManager.GetString("ChartPageLabelXmin", resourceCulture);
            }
        }
        
        internal static string ChartPageLabelYmax {
            get {
                return ResourceManager.GetString("ChartPageLabelYmax", resourceCulture);
            }
        }
        
        internal static string ChartPageLabelYmin {
            get {
                return ResourceManager.GetString("ChartPageLabelYmin", resourceCulture);
            }
        }
        
        internal static string ChartPageResetButton {
            get {
                return ResourceManager.GetString("ChartPageResetButton", resourceCulture);
            }
        }
        
        internal static string ChartPageStatsGraphYAxis {
            get {
                return ResourceManager.GetString("ChartPageStatsGraphYAxis", resourceCulture);
            }
        }
        
        internal static string CoefOfVariation {
            get {
                return ResourceManager.GetString("CoefOfVariation", resourceCulture);
            }
        }
        
        internal static string Comments {
            get {
                return ResourceManager.GetString("Comments", resourceCulture);
            }
        }
        
        internal static string ConnectButtonText {
            get {
                return ResourceManager.GetString("ConnectButtonText", resourceCulture);
            }
        }
        
        internal static string ConnectTo {
            get {
                return ResourceManager.GetString("ConnectTo", resourceCulture);
            }
        }
        
        internal static string CoupleSizeTooSmall {
            get {
                return ResourceManager.GetString("CoupleSizeTooSmall", resourceCulture);
            }
        }
        
        internal static string Current {
            get {
                return ResourceManager.GetString("Current", resourceCulture);
            }
        }
        
        internal static string DialogBoxSaveToPdfHeader {
            get {
                return ResourceManager.GetString("DialogBoxSaveToPdfHeader", resourceCulture);
            }
        }
        
        internal static string DialogBoxSaveToPdfMessage {
            get {
                return ResourceManager.GetString("DialogBoxSaveToPdfMessage", resourceCulture);
            }
        }
        
        internal static string ErrorDatagramCorrupted {
            get {
                return ResourceManager.GetString("ErrorDatagramCorrupted", resourceCulture);
            }
        }
        
        internal static string ErrorHelp {
            get {
                return ResourceManager.GetString("ErrorHelp", resourceCulture);
            }
        }
        
        internal static string ErrorOpenCP2101SerialPort {
            get {
                return ResourceManager.GetString("ErrorOpenCP2101SerialPort", resourceCulture);
            }
        }
        
        internal static string ErrorOpenFile {
            get {
                return ResourceManager.GetString("ErrorOpenFile", resourceCulture);
            }
        }
        
        internal static string ErrorReportDamaged {
            get {
                return ResourceManager.GetString("ErrorReportDamaged", resourceCulture);
            }
        }
        
        internal static string ErrorUnsupportedFile {
            get {
                return ResourceManager.GetString("ErrorUnsupportedFile", resourceCulture);
            }
        }
        
        internal static string ErrorWritePermission {
            get {
                return ResourceManager.GetString("ErrorWritePermission", resourceCulture);
            }
        }
        
        internal static string FilePath {
            get {
                return ResourceManager.GetString("FilePath", resourceCulture);
            }
        }
        
        internal static string Font {
            get {
                return ResourceManager.GetString("Font", resourceCulture);
            }
        }
        
        internal static string FormConnectorHeader {
            get {
                return ResourceManager.GetString("FormConnectorHeader", resourceCulture);
            }
        }
        
        internal static string FormReportGroup {
            get {
                return ResourceManager.GetString("FormReportGroup", resourceCulture);
            }
        }
        
        internal static string FormReportTitle {
            get {
                return ResourceManager.GetString("FormReportTitle", resourceCulture);
            }
        }
        
        internal static string Frequency {
            get {
                return ResourceManager.GetString("Frequency", resourceCulture);
            }
        }
        
        internal static string GaugeInfoBoxHeader {
            get {
                return ResourceManager.GetString("GaugeInfoBoxHeader", resourceCulture);
            }
        }
        
        internal static string GaugeName {
            get {
                return ResourceManager.GetString("GaugeName", resourceCulture);
            }
        }
        
        internal static string GaugesCoatingThickness {
            get {
                return ResourceManager.GetString("GaugesCoatingThickness", resourceCulture);
            }
        }
        
        internal static string GaugesDefectoscopy {
            get {
                return ResourceManager.GetString("GaugesDefectoscopy", resourceCulture);
            }
        }
        
        internal static string GaugesHardness {
            get {
                return ResourceManager.GetString("GaugesHardness", resourceCulture);
            }
        }
        
        internal static string GaugesUltrasound {
            get {
                return ResourceManager.GetString("GaugesUltrasound", resourceCulture);
            }
        }
        
        internal static string GridGroupsHeader {
            get {
                return ResourceManager.GetString("GridGroupsHeader", resourceCulture);
            }
        }
        
        internal static string Help {
            get {
                return ResourceManager.GetString("Help", resourceCulture);
            }
        }
        
        internal static string HistogramTitle {
            get {
                return ResourceManager.GetString("HistogramTitle", resourceCulture);
            }
        }
        
        internal static string IndividualsTitle {
            get {
                return ResourceManager.GetString("IndividualsTitle", resourceCulture);
            }
        }
        
        internal static string Language {
            get {
                return ResourceManager.GetString("Language", resourceCulture);
            }
        }
        
        internal static string Max {
            get {
                return ResourceManager.GetString("Max", resourceCulture);
            }
        }
        
        internal static string Mean {
            get {
                return ResourceManager.GetString("Mean", resourceCulture);
            }
        }
        
        internal static string MenuAddGroupTitle {
            get {
                return ResourceManager.GetString("MenuAddGroupTitle", resourceCulture);
            }
        }
        
        internal static string MenuAddTitle {
            get {
                return ResourceManager.GetString("MenuAddTitle", resourceCulture);
            }
        }
        
        internal static string Min {
            get {
                return ResourceManager.GetString("Min", resourceCulture);
            }
        }
        
        internal static string Page {
            get {
                return ResourceManager.GetString("Page", resourceCulture);
            }
        }
        
        internal static string PureCOMConnectionHelp {
            get {
                return ResourceManager.GetString("PureCOMConnectionHelp", resourceCulture);
            }
        }
        
        internal static string Range {
            get {
                return ResourceManager.GetString("Range", resourceCulture);
            }
        }
        
        internal static string ReadingDate {
            get {
                return ResourceManager.GetString("ReadingDate", resourceCulture);
            }
        }
        
        internal static string Readings {
            get {
                return ResourceManager.GetString("Readings", resourceCulture);
            }
        }
        
        internal static string ReportBatchTemplate {
            get {
                return ResourceManager.GetString("ReportBatchTemplate", resourceCulture);
            }
        }
        
        internal static string ReportBrowserPageTitle {
            get {
                return ResourceManager.GetString("ReportBrowserPageTitle", resourceCulture);
            }
        }
        
        internal static string ReportEditorPageTitle {
            get {
                return ResourceManager.GetString("ReportEditorPageTitle", resourceCulture);
            }
        }
        
        internal static string ReportSelectBatches {
            get {
                return ResourceManager.GetString("ReportSelectBatches", resourceCulture);
            }
        }
        
        internal static string ReportTemplatePageTitle {
            get {
                return ResourceManager.GetString("ReportTemplatePageTitle", resourceCulture);
            }
        }
        
        internal static string SavePromptDialog {
            get {
                return ResourceManager.GetString("SavePromptDialog", resourceCulture);
            }
        }
        
        internal static string Select {
            get {
                return ResourceManager.GetString("Select", resourceCulture);
            }
        }
        
        internal static string SelectAll {
            get {
                return ResourceManager.GetString("SelectAll", resourceCulture);
            }
        }
        
        internal static string Settings {
            get {
                return ResourceManager.GetString("Settings", resourceCulture);
            }
        }
        
        internal static string StairsTitle {
            get {
                return ResourceManager.GetString("StairsTitle", resourceCulture);
            }
        }
        
        internal static string StandartDeviation {
            get {
                return ResourceManager.GetString("StandartDeviation", resourceCulture);
            }
        }
        
        internal static string Statistics {
            get {
                return ResourceManager.GetString("Statistics", resourceCulture);
            }
        }
        
        internal static string TemplateBatchNum {
            get {
                return ResourceManager.GetString("TemplateBatchNum", resourceCulture);
            }
        }
        
        internal static string TemplateChartHist {
            get {
                return ResourceManager.GetString("TemplateChartHist", resourceCulture);
            }
        }
        
        internal static string TemplateChartHistPath {
            get {
                return ResourceManager.GetString("TemplateChartHistPath", resourceCulture);
            }
        }
        
        internal static string TemplateChartPoints {
            get {
                return ResourceManager.GetString("TemplateChartPoints", resourceCulture);
            }
        }
        
        internal static string TemplateChartPointsPath {
            get {
                return ResourceManager.GetString("TemplateChartPointsPath", resourceCulture);
            }
        }
        
        internal static string TemplateCharts {
            get {
                return ResourceManager.GetString("TemplateCharts", resourceCulture);
            }
        }
        
        internal static string TemplateComment {
            get {
                return ResourceManager.GetString("TemplateComment", resourceCulture);
            }
        }
        
        internal static string TemplateDateChanged {
            get {
                return ResourceManager.GetString("TemplateDateChanged", resourceCulture);
            }
        }
        
        internal static string TemplateDateCreated {
            get {
                return ResourceManager.GetString("TemplateDateCreated", resourceCulture);
            }
        }
        
        internal static string TemplateDateCurrent {
            get {
                return ResourceManager.GetString("TemplateDateCurrent", resourceCulture);
            }
        }
        
        internal static string TemplateDates {
            get {
                return ResourceManager.GetString("TemplateDates", resourceCulture);
            }
        }
        
        internal static string TemplateGauge {
            get {
                return ResourceManager.GetString("TemplateGauge", resourceCulture);
            }
        }
        
        internal static string TemplateGaugeType {
            get {
                return ResourceManager.GetString("TemplateGaugeType", resourceCulture);
            }
        }
        
        internal static string TemplateGroupComment {
            get {
                return ResourceManager.GetString("TemplateGroupComment", resourceCulture);
            }
        }
        
        internal static string TemplateMeasType {
            get {
                return ResourceManager.GetString("TemplateMeasType", resourceCulture);
            }
        }
        
        internal static string TemplateMeasUnits {
            get {
                return ResourceManager.GetString("TemplateMeasUnits", resourceCulture);
            }
        }
        
        internal static string TemplateScaleName {
            get {
                return ResourceManager.GetString("TemplateScaleName", resourceCulture);
            }
        }
        
        internal static string TemplateStatistics {
            get {
                return ResourceManager.GetString("TemplateStatistics", resourceCulture);
            }
        }
        
        internal static string TemplateStatMax {
            get {
                return ResourceManager.GetString("TemplateStatMax", resourceCulture);
            }
        }
        
        internal static string TemplateStatMean {
            get {
                return ResourceManager.GetString("TemplateStatMean", resourceCulture);
            }
        }
        
        internal static string TemplateStatMin {
            get {
                return ResourceManager.GetString("TemplateStatMin", resourceCulture);
            }
        }
        
        internal static string TemplateStatStd {
            get {
                return ResourceManager.GetString("TemplateStatStd", resourceCulture);
            }
        }
        
        internal static string TemplateTableIndex {
            get {
                return ResourceManager.GetString("TemplateTableIndex", resourceCulture);
            }
        }
        
        internal static string TemplateTableLen {
            get {
                return ResourceManager.GetString("TemplateTableLen", resourceCulture);
            }
        }
        
        internal static string TemplateTableRowEnd {
            get {
                return ResourceManager.GetString("TemplateTableRowEnd", resourceCulture);
            }
        }
        
        internal static string TemplateTableRowStart {
            get {
                return ResourceManager.GetString("TemplateTableRowStart", resourceCulture);
            }
        }
        
        internal static string TemplateTableValue {
            get {
                return ResourceManager.GetString("TemplateTableValue", resourceCulture);
            }
        }
    }
}
