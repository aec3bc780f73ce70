/*
 * Maps GaugeTypes values to display names, connection prompts and file extensions, and maps an
 * extension back to a type. GetStringConnection builds on GetString. GetFileExtension and
 * GetTypeOfExtension are opposite lookups, but they are not exact inverses, because several types
 * share one name or one extension.
 */
using System;

namespace Zenderen.Gauges
{
    /// <summary>
    ///  Статический класс преобразования кодового представления типа объекта класса <c>Gauge</c>
    /// в строковое, сообщения о связи с прибором и обратно.
    /// </summary>
    public static class GaugeTypesStrings
    {
        /// <summary>
        /// Выдаёт строку для сообщения "Нажмите кнопку на приборе".
        /// </summary>
        /// <param name="type"></param>
        /// <returns>Восстановленная строка</returns>
        public static string GetStringConnection(GaugeTypes type)
        {
            // Only the four listed types get a suffix. For example, Bulat_5_USB yields the Bulat5
            // name followed by " (USB)", and any other type gets the bare name.
            string connTypeAdd = "";
            switch (type)
            {
                case GaugeTypes.Bulat_1M:
                case GaugeTypes.Bulat_5:
                    connTypeAdd = " (COM)";
                    break;
                case GaugeTypes.Bulat_1M10:
                case GaugeTypes.Bulat_5_USB:
                    connTypeAdd = " (USB)";
                    break;
            }

            // An unrecognised type yields "n/a" from GetString, with no suffix added.
            return GetString(type) + connTypeAdd;
        }

        /// <summary>
        /// Преобразует тип объекта класса <c>Gauge</c> в строку.
        /// </summary>
        /// <param name="type">Константа типа <c>Gauge.Type</c>.</param>
        /// <returns>Восстановленная строка</returns>
        public static string GetString(GaugeTypes type)
        {
            // "n/a" is returned for any type that has no case below, including the 0 returned by
            // GetTypeOfExtension.
            string retval = "n/a";

            switch (type)
            {
                case GaugeTypes.Bulat_1S:
                    retval = strings_Gauges_names.Bulat1s;
                    break;
                // Bulat_1S and Bulat_1SN share one display name, as do Bulat_5 and Bulat_5_USB, so
                // the name alone cannot tell them apart.
                case GaugeTypes.Bulat_1SN:
                    retval = strings_Gauges_names.Bulat1s;
                    break;
                case GaugeTypes.Bulat_1M:
                    retval = strings_Gauges_names.Bulat1m;
                    break;
                case GaugeTypes.Bulat_2:
                    retval = strings_Gauges_names.Bulat2;
                    break;
                case GaugeTypes.Bulat_5:
                case GaugeTypes.Bulat_5_USB:
                    retval = strings_Gauges_names.Bulat5;
                    break;
                case GaugeTypes.Zenderen_VD1:
                    retval = strings_Gauges_names.VD1;
                    break;
                case GaugeTypes.Zenderen_K5:
                    retval = strings_Gauges_names.K5;
                    break;
                case GaugeTypes.Zenderen_TU:
                    retval = strings_Gauges_names.Zenderen_TU;
                    break;
                case GaugeTypes.Zenderen_TD:
                    retval = strings_Gauges_names.Zenderen_TD;
                    break;
                case GaugeTypes.Bulat_1M10:
                    retval = strings_Gauges_names.Bulat1m10;
                    break;
                case GaugeTypes.Zenderen_K6c:
                    retval = strings_Gauges_names.K6C;
                    break;
                case GaugeTypes.Zenderen_K6ie:
                    retval = strings_Gauges_names.K6IE;
                    break;
                case GaugeTypes.Zenderen_K6:
                    retval = strings_Gauges_names.K6;
                    break;
                case GaugeTypes.Zenderen_T:
                    retval = strings_Gauges_names.Zenderen_T;
                    break;
                case GaugeTypes.Zenderen_TS:
                    retval = strings_Gauges_names.Zenderen_TS;
                    break;
            }

            return retval;
        }

        /// <summary>
        /// Преобразует тип объекта класса <c>Gauge</c> в соответствующее расширение имени файла.
        /// </summary>
        /// <param name="type">Константа типа <c>Gauge.Type</c>.</param>
        /// <param name="mode">Параметр: <c>true</c> - строка для Dialog, <c>false</c> - строка без преамбулы.</param>
        /// <returns>Расширение имени файла (если <b>type</b> соответствующего типа) или полная строка для Dialog</returns>
        public static String GetFileExtension(GaugeTypes type, bool mode)
        {
            // The "n/a" default also reaches the dialog form, which then gives " (*.n/a)|*.n/a".
            string retval = "n/a";
            switch (type)
            {
                case GaugeTypes.Bulat_1S:
                    retval = "1s";
                    break;
                // Three pairs of types share an extension: 1S and 1SN use "1s", 1M and 1M10 use
                // "1m", and 5 and 5_USB use "5b". Reading such a file back gives the first type of
                // each pair.
                case GaugeTypes.Bulat_1SN:
                    retval = "1s";
                    break;
                case GaugeTypes.Bulat_1M:
                    retval = "1m";
                    break;
                case GaugeTypes.Bulat_1M10:
                    retval = "1m";
                    break;
                case GaugeTypes.Bulat_2:
                    retval = "2b";
                    break;
                case GaugeTypes.Bulat_5:
                case GaugeTypes.Bulat_5_USB:
                    retval = "5b";
                    break;
                case GaugeTypes.Zenderen_VD1:
                    retval = "vd1";
                    break;
                case GaugeTypes.Zenderen_K5:
                    retval = "k5";
                    break;
                case GaugeTypes.Zenderen_TU:
                    retval = "kt";
                    break;
                case GaugeTypes.Zenderen_TD:
                    retval = "ktd";
                    break;
                case GaugeTypes.Zenderen_K6c:
                    retval = "k6c";
                    break;
                case GaugeTypes.Zenderen_K6:
                    retval = "k6";
                    break;
                case GaugeTypes.Zenderen_K6ie:
                    retval = "k6e";
                    break;
                case GaugeTypes.Zenderen_T:
                    retval = "ktc";
                    break;
                case GaugeTypes.Zenderen_TS:
                    retval = "kts";
                    break;
            }

            // With mode true the extension becomes a file-dialog filter fragment, for example "
            // (*.kt)|*.kt" for Zenderen_TU. The part before | is the shown text and the part after
            // it is the match pattern.
            if (mode)
            {
                retval = " (*." + retval + ")" + "|*." + retval;
            }

            return retval;
        }

        /// <summary>
        /// Обратное преобразование расширения файла прибора в тип.
        /// </summary>
        /// <param name="str">расширение файла</param>
        /// <returns>тип объекта из перечисления <c>GaugeTypes</c>, которое ставит в соответствие
        /// расширению файла объект конкретного класса, либо 0, если в перечислении нет данного расширения.
        /// </returns>
        public static GaugeTypes GetTypeOfExtension(string str)
        {
            // Matching is exact and case-sensitive, so "KT" returns 0. No extension maps to
            // Bulat_1SN, Bulat_1M10 or Bulat_5_USB.
            switch (str)
            {
                case "1s": return GaugeTypes.Bulat_1S;
                case "1m": return GaugeTypes.Bulat_1M;
                case "2b": return GaugeTypes.Bulat_2;
                case "5b": return GaugeTypes.Bulat_5;
                case "vd1": return GaugeTypes.Zenderen_VD1;
                case "k5": return GaugeTypes.Zenderen_K5;
                case "kt": return GaugeTypes.Zenderen_TU;
                case "ktd": return GaugeTypes.Zenderen_TD;
                case "k6c": return GaugeTypes.Zenderen_K6c;
                case "k6": return GaugeTypes.Zenderen_K6;
                case "k6e": return GaugeTypes.Zenderen_K6ie;
                case "ktc": return GaugeTypes.Zenderen_T;
                case "kts": return GaugeTypes.Zenderen_TS;
                // Any unmatched string, including null and "n/a", gives the value 0 cast to
                // GaugeTypes.
                default: return 0;
            }
        }
    }
}
