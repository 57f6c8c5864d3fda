using System;
using System.IO.Ports;

namespace IED.Protocols
{
    /// <summary>
    /// Класс, предоставляющий функциональность для обработки получаемых в буфере массивов байт.
    /// </summary>
    public abstract class DataProcessor
    {
        /// <summary>
        /// Вычисленное количество блоков данных
        /// </summary>
        protected int DataBlocksCount;
        /// <summary>
        /// Количество полученных байт.
        /// </summary>
        protected int ReceivedLength;
        /// <summary>
        /// Ожидаемое количество байт ответа.
        /// </summary>
        protected int ResponseLength;
        /// <summary>
        /// Буфер для промежуточных данных.
        /// </summary>
        protected byte[] Buffer;
        /// <summary>
        /// Ответ.
        /// </summary>
        protected byte[] Response;
        /// <summary>
        /// Последний отправленный запрос
        /// </summary>
        protected byte[] Request;

        /// <summary>
        /// Обрабатывает данные в буфере.
        /// </summary>
        /// <param name="data">Массив полученных байт.</param>
        public abstract DataProcessResult Process(byte[] data);

        /// <summary>
        /// Устанавливается в значение true при успешной проверке контрольной суммы.
        /// </summary>
        public bool CrcCheck { get; protected set; }
        /// <summary>
        /// Данные ответа. Быстрый доступ к служебным данным.
        /// </summary>
        public byte[] Data { get; protected set; }

        /// <summary>
        /// Вызывается после отправки запроса. Сбрасывает сохраненные значения.
        /// </summary>
        public virtual void OnRequest(byte[] request)
        {
            // Every field is reset so that a new response is never merged with bytes or results
            // left over from the previous request.
            Request = request;
            Buffer = null;
            Response = null;
            ResponseLength = 0;
            ReceivedLength = 0;
            // CrcCheck and Data stay false and null until Check finishes a complete frame.
            CrcCheck = false;
            Data = null;
        }
    }
}
