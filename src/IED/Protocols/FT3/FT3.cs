using System;
using System.Collections.Generic;

namespace IED.Protocols.FT3
{
    /// <summary>
    /// Класс, предоставляющий функциональность для обработки данных протокола ФТ-3.
    /// </summary>
    public class FT3 : DataProcessor
    {
        /// <summary>
        /// Начало отсчета времени (1 января 2000 года)
        /// </summary>
        private static DateTime Year2000 = DateTime.Parse("01.01.2000 00:00:00");

        /// <summary>
        /// Обработать буфер данных.
        /// </summary>
        /// <param name="data">Данные.</param>
        /// <returns>Результат обработки.</returns>
        public override DataProcessResult Process(byte[] data)
        {
            // A chunk is one read from the port; a frame can arrive split across any number of
            // calls.
            int dataSize = data.Length;
            if (dataSize == 0)
                return DataProcessResult.None;

            if (Response == null)
            {
                // Chunks shorter than the 3 header bytes (4 with the 255 prefix), or any chunk while
                // a partial header is buffered, are collected here until a full header is available.
                if (dataSize < (data[0] == 255 ? 4 : 3) || Buffer != null)
                {
                    if (Buffer == null)
                    {
                        // A leading 255 before the start byte 5 is dropped from the buffer, so
                        // buffered headers always begin with 5.
                        if (data[0] == 255 && dataSize > 1 && data[1] == 5)
                        {
                            Buffer = new byte[dataSize - 1];
                            Array.Copy(data, 1, Buffer, 0, Buffer.Length);
                        }

                        //Данные ответа еще не готовы
                        else if (data[0] == 5)
                            Buffer = data;
                        // A short chunk that starts with neither 255,5 nor 5 is discarded and
                        // nothing is buffered.
                        return DataProcessResult.Part;
                    }

                    #region Check Buffer
                    byte[] allData = new byte[Buffer.Length + dataSize];
                    Buffer.CopyTo(allData, 0);
                    data.CopyTo(allData, Buffer.Length);

                    // The joined bytes still lack a full header, so keep waiting for more.
                    if (allData.Length < 3)
                    {
                        Buffer = allData;
                        return DataProcessResult.Part;
                    }
                    else
                    {
                        Buffer = null;
                        data = allData;
                        dataSize = data.Length;
                    }
                    #endregion
                }

                // An optional 255 prefix shifts the header by one byte. The correction is counted
                // into ResponseLength and later into the data start in Check.
                int correction = data[0] == 255 ? 1 : 0;
                // The header is the start byte 5, then 100, then a nonzero data length; anything
                // else keeps waiting.
                if (data[correction] == 5 && data[1 + correction] == 100 && data[2 + correction] > 0)
                {
                    // Data travels in blocks of up to 14 bytes, each followed by a 2-byte CRC. For
                    // example, a length of 20 gives 2 blocks.
                    DataBlocksCount = (byte)Math.Ceiling(((double)data[2 + correction]) / 14);
                    // For length 20 with no prefix: 20 + 2 + 0 + 2 * 2 = 26 bytes in the whole
                    // frame.
                    ResponseLength = data[2 + correction] + 2 + correction + (2 * DataBlocksCount);
                    Response = new byte[ResponseLength];
                }
                else
                    return DataProcessResult.Part;
            }

            if (Response != null)
            {
                // When the chunk fits in the remaining space, it is appended whole; the frame is
                // checked only once exactly ResponseLength bytes are in.
                if (dataSize + ReceivedLength <= ResponseLength)
                {
                    //Контрольную сумму можно проверить
                    Array.Copy(data, 0, Response, ReceivedLength, data.Length);
                    ReceivedLength += dataSize;

                    if (ReceivedLength == ResponseLength)
                    {
                        Check(Response);
                        return DataProcessResult.Full;
                    }
                    else
                        return DataProcessResult.Part;
                }
                else
                {
                    //Получили некорректный заголовок и считали больше, чем должны
                    int remainingLength = ResponseLength - ReceivedLength;
                    // Only the bytes that complete the frame are copied; any surplus in this chunk
                    // is discarded.
                    Array.Copy(data, 0, Response, ReceivedLength, remainingLength);
                    Check(Response);
                    return DataProcessResult.Full;
                }
            }
            return DataProcessResult.None;
        }

        /// <summary>
        /// Проверяет валидность данных ответа.
        /// </summary>
        /// <param name="data">Данные ответа.</param>
        private void Check(byte[] data)
        {
            //Get & check data
            bool ok = true;
            // Data starts after 5 and 100 (plus 255 when present). The offset starts at the third
            // header byte, so that byte is included in the first block's data and CRC.
            int dataPosition = data[0] == 255 ? 3 : 2;
            int length = 14;
            // The data length is the frame minus the header and 2 CRC bytes per block. For the
            // 26-byte frame: 26 - 2 - 4 = 20.
            Data = new byte[data.Length - dataPosition - (DataBlocksCount * 2)];

            for (int block = 0; block < DataBlocksCount; block++)
            {
                // The CRC normally follows 14 data bytes. For the last, shorter block it is taken
                // as the final 2 bytes of the frame. For the 26-byte example, block 2 has its CRC
                // at index 24 and 6 data bytes.
                int crcIndex = dataPosition + 14;
                if (crcIndex + 2 > ResponseLength)
                {
                    crcIndex = ResponseLength - 2;
                    length = crcIndex - dataPosition;
                }

                // BitConverter reads the CRC in the machine's byte order, low byte first on x86.
                ushort getCrc = BitConverter.ToUInt16(data, crcIndex);
                for (int i = 0; i < length; i++)
                    Data[block * 14 + i] = data[dataPosition + i];

                // The first block with a bad CRC stops the check, and the partly filled Data is
                // then discarded.
                if (getCrc != FT3.Crc(data, dataPosition, length))
                {
                    ok = false;
                    break;
                }
                else
                {
                    // The stride is 16 bytes: 14 data bytes plus 2 CRC bytes.
                    dataPosition += 16;
                }
            }

            if (!ok)
                Data = null;
            CrcCheck = ok;
        }

        /// <summary>
        /// Команда: Подготовить датчик к записи во флеш-память
        /// </summary>
        public static Command AllowWriteCommand { get; private set; }

        /// <summary>
        /// Команда: Установить новый адрес датчика
        /// </summary>
        public static Command SetAddressCommand { get; private set; }

        /// <summary>
        /// Команда: Получить адрес датчика
        /// </summary>
        public static Command GetAddressCommand { get; private set; }

        /// <summary>
        /// Команда: Изменить пароли
        /// </summary>
        public static Command SetPasswordsCommand { get; private set; }

        /// <summary>
        /// Команда: Телеуправдение
        /// </summary>
        public static Command SetRemoteControlStateCommand { get; private set; }

        /// <summary>
        /// Команда: Разрешить запись уставок
        /// </summary>
        public static Command AllowWriteSettingsCommand { get; private set; }

        /// <summary>
        /// Команда: Получить данные
        /// </summary>
        public static Command GetDataCommand { get; private set; }

        /// <summary>
        /// Команда: Считать информацию о датчике
        /// </summary>
        public static Command GetDescriptionCommand { get; private set; }

        /// <summary>
        /// Команда: Записать уставки
        /// </summary>
        public static Command WriteSettingsCommand { get; private set; }

        /// <summary>
        /// Команда: Сбросить счетчики энергии
        /// </summary>
        public static Command NullEnergyCountersCommand { get; private set; }

        /// <summary>
        /// Команда: Сбросить счетчики импульсов
        /// </summary>
        public static Command NullImpulseCountersCommand { get; private set; }

        /// <summary>
        /// Команда: Установить скорость обмена данными
        /// </summary>
        public static Command SetBaudRateCommand { get; private set; }

        /// <summary>
        /// Команда: Зафиксировать данные
        /// </summary>
        public static Command FixDataCommand { get; private set; }

        /// <summary>
        /// Команда: Установить дату и время
        /// </summary>
        public static Command SetDateTime { get; private set; }

        /// <summary>
        /// Команда: Получить дату и время
        /// </summary>
        public static Command GetDateTime { get; private set; }

        /// <summary>
        /// Команда: Зафиксировать данные через заданный интервал времени
        /// </summary>
        public static Command AutoFixDataCommand { get; private set; }

        /// <summary>
        /// Команда: Считать калибровочные коэффициенты
        /// </summary>
        public static Command GetCalibrationDataCommand { get; private set; }

        /// <summary>
        /// Команда: Записать конфигурацию особых функций
        /// </summary>
        public static Command WriteEnipSpecialOptions { get; private set; }

        /// <summary>
        /// Команда: Считать конфигурацию особых функций
        /// </summary>
        public static Command ReadEnipSpecialOptions { get; private set; }

        /// <summary>
        /// Команда: Считать или установить коэффициенты по току и напряжению
        /// </summary>
        public static Command GetOrSetCoefficients { get; private set; }

        /// <summary>
        /// Команда: Считать или установить разрешение по току и напряжению
        /// </summary>
        public static Command GetOrSetEnipResolution { get; private set; }

        static FT3()
        {
            AllowWriteCommand = new Command(0x01, "Подготовить датчик к записи во флеш-память");
            SetAddressCommand = new Command(0x02, "Изменить адрес датчика");
            GetAddressCommand = new Command(0x03, "Получить адрес датчика");
            SetPasswordsCommand = new Command(0x04, "Изменить пароли");
            SetRemoteControlStateCommand = new Command(0x05, "Телеуправление");
            AllowWriteSettingsCommand = new Command(0x06, "Разрешить запись уставок");
            GetDataCommand = new Command(0x07, "Получить данные");
            GetDescriptionCommand = new Command(0x08, "Считать информацию о датчике");
            WriteSettingsCommand = new Command(0x12, "Записать уставки");
            NullEnergyCountersCommand = new Command(0x13, "Сбросить счетчики энергии");
            NullImpulseCountersCommand = new Command(0x14, "Сбросить счетчики импульсов");
            SetBaudRateCommand = new Command(0x15, "Установить скорость обмена данными");
            FixDataCommand = new Command(0x16, "Зафиксировать данные");
            SetDateTime = new Command(0x1a, "Установить дату и время");
            GetDateTime = new Command(0x1c, "Получить дату и время");
            AutoFixDataCommand = new Command(0x26, "Фиксировать данные через заданный интервал");
            GetCalibrationDataCommand = new Command(0x19, "Считать калибровочные коэффициенты");
            WriteEnipSpecialOptions = new Command(0x22, "Записать конфигурацию особых функций");
            ReadEnipSpecialOptions = new Command(0x23, "Считать конфигурацию особых функций");
            GetOrSetCoefficients = new Command(0x24, "Считать или установить коэффициенты по току и напряжению");
            GetOrSetEnipResolution = new Command(0x25, "Считать или установить разрешение по току и напряжению");
        }

        /// <summary>
        /// Возрвращает время по количеству секунд после начала 2000 года.
        /// </summary>
        /// <param name="secondsSinceYear2000">Количество секунд от 1 января 2000 года.</param>
        /// <returns>Время.</returns>
        public static DateTime GetTime(int secondsSinceYear2000)
        {
            // One second is 10,000,000 ticks. The long literal keeps the multiplication from
            // overflowing int after about 214 seconds.
            return new DateTime(Year2000.Ticks + secondsSinceYear2000 * 10000000L);
        }

        /// <summary>
        /// Вычисляет контрольную сумму блока данных.
        /// </summary>
        /// <param name="buffer">Данные.</param>
        /// <param name="startIndex">Начальный индекс в данных.</param>
        /// <param name="length">Количество байт, участвующих в проверке.</param>
        /// <returns>Контрольная сумма.</returns>
        public static ushort Crc(byte[] buffer, int startIndex, int length)
        {
            ushort crc = 0;
            // The end is clamped to buffer.Length - 2, so the checksum never covers the 2 CRC
            // bytes at the end of the frame, even when length overshoots.
            int max = length + startIndex;
            if (max > buffer.Length - 2)
                max = buffer.Length - 2;

            for (int i = startIndex; i < max; i++)
            {
                byte b = buffer[i];
                for (int j = 0; j < 8; j++)
                {
                    // The top bit of the current byte is moved to bit 15 and mixed into the
                    // register, so bits are processed most significant first.
                    crc ^= (ushort)((b & 0x80) * 0x100);
                    if ((crc & 0x8000) == 0x8000)
                    {
                        // When bit 15 is set, the register is shifted left with a 1 fed into bit 0
                        // and then combined with 0x9eb2; the final value depends on this exact
                        // sequence.
                        crc = (ushort)(crc << 1 | 1);
                        crc ^= 0x9eb2;
                    }
                    else
                    {
                        crc <<= 1;
                    }
                    b <<= 1;
                }
            }

            // Rotating a 16-bit value by 8 swaps its bytes. This matches the byte order in which
            // BitConverter reads the stored CRC in Check.
            return RotateBitsLeft(crc, 8);
        }

        private static ushort RotateBitsLeft(ushort x, short n)
        {
            // This is a true rotation only for n = 8. For other n, the right shift by n loses
            // bits.
            return (ushort)((x << n) | (x >> n));
        }
    }
}
