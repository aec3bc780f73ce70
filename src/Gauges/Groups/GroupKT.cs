/*
 * Hardness group that inherits the K6C table handling but takes its units and number format from a
 * selectable scale. Each instance holds a list of scales, each with a key, an optional localized
 * name, a units label and a format. SetScale picks one of them by key. GetFormat, GetUnits and the
 * caption logic inherited from GroupK6C.GetPointsTable then follow the chosen scale. Until a scale
 * is chosen, a shared default with empty strings is in effect.
 */
namespace Zenderen.Gauges.Groups
{
    public class GroupKT : GroupK6C
    {
        // Default scale will be a pseudo scale
        private Scale scale = scaleDefault;

        /// <summary>
        /// Rebuilt for every instance, reading localized names from resources under the UI culture
        /// in force at construction. Keys are the only lookup value; entries with a null name show
        /// their units as their name.
        /// </summary>
        private Scale[] scaleTemplate = new Scale[] {
            //Сталь неlегированная
            new Scale("HRC сталь нелег.", strings_GaugeKTscales.HRC, "HRC", "0.0"),
            new Scale("HB сталь нелег.", strings_GaugeKTscales.HB, "HB", "0."),
            new Scale("HV сталь нелег.", strings_GaugeKTscales.HV, "HV", "0."),
            new Scale("МПа сталь нелег.", strings_GaugeKTscales.MPa, strings_Gauges.UnitsMPa),
            new Scale("HRA сталь нелег.", strings_GaugeKTscales.HRA, "HRA", "0.0"),
            new Scale("HRB сталь нелег.", strings_GaugeKTscales.HRB, "HRB", "0.0"),
            new Scale("HRN15 сталь нелег.", strings_GaugeKTscales.HRN15, "HRN15", "0.0"),
            new Scale("HRN30 сталь нелег.", strings_GaugeKTscales.HRN30, "HRN30", "0.0"),
            new Scale("HRN45 сталь нелег.", strings_GaugeKTscales.HRN45, "HRN45", "0.0"),
            new Scale("HRT15 сталь нелег.", strings_GaugeKTscales.HRT15, "HRT15", "0.0"),
            new Scale("HRT30 сталь нелег.", strings_GaugeKTscales.HRT30, "HRT30", "0.0"),
            new Scale("HRT45 сталь нелег.", strings_GaugeKTscales.HRT45, "HRT45", "0.0"),
            new Scale("HSD сталь нелег.", strings_GaugeKTscales.HSD, "HSD"),
            new Scale("HL", strings_GaugeKTscales.HL, "HL"),
            //Инструментальная сталь
            new Scale("HRC инструм. сталь", strings_GaugeKTscales.HRC_tool_steel, "HRC", "0.0"),
            new Scale("HV инструм. сталь", strings_GaugeKTscales.HV_tool_steel, "HV"),
            //Нержавеющая сталь
            new Scale("HRC нерж. сталь", strings_GaugeKTscales.HRC_stainless_steel, "HRC", "0.0"),
            new Scale("HB нерж. сталь", strings_GaugeKTscales.HB_stainless_steel, "HB"),
            new Scale("HV нерж. сталь", strings_GaugeKTscales.HV_stainless_steel, "HV"),
            //Серый чугун
            new Scale("HRC серый чугун", strings_GaugeKTscales.HRC_grey_iron, "HRC", "0.0"),
            new Scale("HB серый чугун", strings_GaugeKTscales.HB_grey_iron, "HB"),
            new Scale("HV серый чугун", strings_GaugeKTscales.HV_grey_iron, "HV"),
            //Высокопрочный чугун
            new Scale("HRC высокопр. чугун", strings_GaugeKTscales.HRC_HT_cast_iron, "HRC", "0.0"),
            new Scale("HB высокопр. чугун", strings_GaugeKTscales.HB_HT_cast_iron, "HB"),
            new Scale("HV высокопр. чугун", strings_GaugeKTscales.HV_HT_cast_iron, "HV"),
            //Алюминиевый сплав
            new Scale("HB алюмин. сплав", strings_GaugeKTscales.HB_alum, "HB"),
            new Scale("HRB алюмин. сплав", strings_GaugeKTscales.HRB_alum, "HRB", "0.0"),
            //Латунь
            new Scale("HB латунь", strings_GaugeKTscales.HB_brass, "HB"),
            new Scale("HRB латунь", strings_GaugeKTscales.HRB_brass, "HRB", "0.0"),
            //Бронза
            new Scale("HB бронза", strings_GaugeKTscales.HB_bronze, "HB"),
            //Кованый сплав меди
            new Scale("HB кован.сплав меди", strings_GaugeKTscales.HB_forged_copper, "HB"),

            new Scale("мкм", null, strings_Gauges.UnitsMKM, "0.0"),
            new Scale("HB", null, "HB"),
            new Scale("HV", null, "HV"),
            new Scale("HRC", null, "HRC", "0.0"),
            new Scale("HLD", null, "HLD"),
            new Scale("HLDL", null, "HLDL"),
            new Scale("HLC", null, "HLC"),
            new Scale("HLG", null, "HLG")
            };



        public GroupKT(GroupBasic otherGroupBasic)
            : base(otherGroupBasic)
        {
        }

        public GroupKT(int chainLen, float[] rawPoints)
            : base(chainLen, rawPoints)
        { }

        public override string GetFormat()
        {
            // With the default scale this is an empty string, which formats values in the general
            // format.
            return scale.format;
        }

        public override string GetUnits()
        {
            return scale.units;
        }

        public override string GetMeasure()
        {
            return strings_Gauges.Measure_Hardness;
        }

        /// <summary>
        /// Linear search by exact, case-sensitive key; the first match wins, and an unknown key
        /// leaves the current scale unchanged. For "HRB латунь" the units become HRB and the format
        /// 0.0.
        /// </summary>
        public void SetScale(string key)
        {
            foreach (Scale s in scaleTemplate)
                if (s.key == key)
                {
                    scale = s;
                    break;
                }
        }

        public string GetScaleKey()
        {
            return scale.key;
        }

        public string GetScaleName()
        {
            // For key "HB" the name is null, so the units "HB" are returned; for the default scale
            // both are empty strings.
            return (scale.name == null) ? scale.units : scale.name;
        }

        /// <summary>
        /// Shared by every instance, which works because Scale exposes only getters.
        /// </summary>
        private static Scale scaleDefault = new Scale("", "", "", "");
        /// <summary>
        /// Immutable after construction. When format is omitted it is "0.", as for the HSD and HL
        /// entries.
        /// </summary>
        private class Scale
        {
            private string _key, _name, _format, _units;

            //key - уникальный идентификатор шкалы
            //name - имя шкалы
            //unit - единицы измерения
            //format - формат записи, если параметр не установлен, то будет содержать "0."

            public Scale(string key, string name, string units, string format = "0.")
            {
                _key = key;
                _name = name;
                _format = format;
                _units = units;
            }

            public string key { get { return _key; } }
            public string name { get { return _name; } }
            public string format { get { return _format; } }
            public string units { get { return _units; } }
        }

    }
}
