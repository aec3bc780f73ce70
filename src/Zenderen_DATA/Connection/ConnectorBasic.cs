using System;
using System.Windows.Forms;

namespace Zenderen.Zenderen_DATA.Connection
{
    /// <summary>
    /// Базовый класс для соединителей.
    /// </summary>
    public abstract class ConnectorBasic
    {
        /// <summary>
        /// Команда получает тип газового счетчика, с которым происходит соединение.
        /// Абстрактный одинаковый метод для всех соединителей.
        /// </summary>
        /// <returns>Тип появится в результате соединения.</returns>
        public abstract Zenderen.Gauges.GaugeTypes GetGaugeType();

        /// <summary>
        /// Команда получает данные с газового счетчика.
        /// </summary>
        /// <param name="args">Объект-глобальная переменная, сохранающая данные для всех запущенных потоков.</param>
        public abstract void AcceptDeviceData(object args);
    };

    /// <summary>
    /// Класс исключений для ошибок работы с соединением.
    /// </summary>
    public class ConnectorException : Exception
    {
        /// <summary>
        /// Исключение всплывает с сообщением об отсутсвии связи.
        /// </summary>
        public ConnectorException() : base(strings_Connection.ErrorGeneral) { }
        /// <summary>
        /// Carries a caller-supplied message instead of the general connection error. ConnectorK6C
        /// throws the parameterless form and catches ConnectorException without showing anything,
        /// so that text never reaches the user there.
        /// </summary>
        public ConnectorException(string text) : base(text) { }
    };
}
