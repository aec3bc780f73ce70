/*
 * Hardness group whose units and number format come from an attached ScaleData object rather than
 * fixed strings. The raw-array constructor also stores a scale index. Neither constructor sets
 * scaleData, so it must be assigned before GetFormat, GetUnits or GetPointsTable is called, since
 * each reads it directly.
 */
using System.Data;

namespace Zenderen.Gauges.Groups
{
    public class GroupKTU : GroupBasic
    {
        private int _scaleIndex;
        private ScaleData _scaleData;

        /// <summary>
        /// Leaves scaleIndex at 0 and scaleData null; the caller fills them.
        /// </summary>
        public GroupKTU(GroupBasic otherGroupBasic)
            : base(otherGroupBasic)
        {
        }

        public GroupKTU(int chainLen, float[] rawPoints, int scaleIndex)
            : base(chainLen, rawPoints)
        {
            this.scaleIndex = scaleIndex;
        }

        public override string GetFormat()
        {
            return scaleData.format;
        }

        public override DataTable GetPointsTable()
        {
            DataTable res = base.GetPointsTable();
            // With a unit of HRC, the caption reads as the hardness label, a comma, then HRC.
            res.Columns["final"].Caption = GetMeasure() + ", " + GetUnits();
            return res;
        }

        public override string GetUnits()
        {
            return scaleData.unit;
        }

        public override string GetMeasure()
        {
            return strings_Gauges.Measure_Hardness;
        }

        // Индекс шкалы
        public int scaleIndex
        {
            get { return _scaleIndex; }
            set { _scaleIndex = value; }
        }

        // Структура данных для шкалы
        public ScaleData scaleData
        {
            get { return _scaleData; }
            set { _scaleData = value; }
        }
    }

    /// <summary>
    /// Plain holder for one scale's display data. The denominator is stored but not read in this
    /// file.
    /// </summary>
    public class ScaleData
    {
        private string _name;
        private float _denominator;
        private string _format;
        private string _unit;

        // Конструктор класса
        public ScaleData(string name, float denominator, string format, string unit)
        {
            this.name = name;
            this.denominator = denominator;
            this.format = format;
            this.unit = unit;
        }

        // Наименование шкадлы
        public string name 
        {
            get { return _name; }
            set { _name = value; }
        }

        // Знаменатель шкалы
        public float denominator
        {
            get { return _denominator; }
            set { _denominator = value; }
        }

        // Формат значений шкалы(точка и количество знаков после запятой)
        public string format
        {
            get { return _format; }
            set { _format = value; }
        }

        // Единица измерния для шкалы
        public string unit 
        {
            get { return _unit; }
            set { _unit = value; }
        }
    }
}
