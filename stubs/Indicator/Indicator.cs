// Stand-in for an indicator on the serial line, since none can be had here (see the device page,
// shared/device.md). It makes a pseudo-terminal, links it at a port name and answers as the given
// entry of the version table would: Modbus functions 3, 6 and 16 on address 0 from a register store,
// and the mimic-object functions 0x22-0x24. It ignores the FT3 preamble. Everything it returns is
// what it holds or was sent.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using IED;
using IED.Protocols.Modbus;
using SolvoZa;

namespace Stubs
{
    /// <summary>
    /// An indicator answering on a pseudo-terminal linked at a port name until disposed.
    /// </summary>
    public class Indicator : IDisposable
    {
        private readonly ushort[] registers = new ushort[65536];
        private readonly int registerCount;
        private readonly string link;
        private readonly int master, slave;
        private readonly Thread thread;
        private volatile bool running = true;
        // The payload of the last 0x22 frame: the object count, the records and the padding.
        private byte[] mimicObjects = { 0, 0 };

        public Indicator(IndicatorVersion version, string link)
        {
            // The id and the second version number are internal to the table.
            var flags = BindingFlags.NonPublic | BindingFlags.Instance;
            var id = (uint)typeof(IndicatorVersion).GetProperty("Id", flags).GetValue(version);
            var hw = (CymeDor)typeof(IndicatorVersion).GetProperty("FirmwareVersion", flags).GetValue(version);

            registerCount = version.RegisterCount;
            SetHighWordFirst(0x1400, id);
            SetHighWordFirst(0x1404, hw == null ? 0 : (uint)hw.Value);
            // Master mode, address 1, 19200 baud.
            registers[0] = 1;
            registers[1] = 1;
            registers[2] = 19200;

            if (openpty(out master, out slave, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero) < 0)
                throw new InvalidOperationException("openpty failed");
            // The slave stays open here too: with no slave open, reading the master fails.
            MakeRaw(master);
            MakeRaw(slave);

            this.link = link;
            if (symlink(Marshal.PtrToStringAnsi(ptsname(master)), link) < 0)
                throw new InvalidOperationException(string.Format("Cannot link {0} (errno {1})", link, Marshal.GetLastWin32Error()));

            thread = new Thread(Run) { IsBackground = true };
            thread.Start();
        }

        public void Dispose()
        {
            running = false;
            thread.Join();
            unlink(link);
            close(slave);
            close(master);
        }

        private void SetHighWordFirst(int register, uint value)
        {
            registers[register] = (ushort)(value >> 16);
            registers[register + 1] = (ushort)value;
        }

        private void Run()
        {
            var input = new List<byte>();
            var chunk = new byte[4096];
            while (running)
            {
                var pollFd = new PollFd { Fd = master, Events = 1 };
                if (poll(ref pollFd, 1, 50) <= 0)
                {
                    // 50 ms of silence ends whatever partial frame is held.
                    input.Clear();
                    continue;
                }

                int count = read(master, chunk, (IntPtr)chunk.Length);
                for (int i = 0; i < count; i++)
                    input.Add(chunk[i]);

                while (input.Count >= 2)
                {
                    int length = FrameLength(input);
                    if (length == 0)
                    {
                        input.RemoveAt(0);
                        continue;
                    }
                    if (input.Count < length)
                        break;

                    byte[] frame = input.GetRange(0, length).ToArray();
                    bool ft3 = frame[0] == 0x05 && frame[1] == 0x64;
                    // A frame with a bad CRC loses its first byte, so the next frame can be found.
                    if (!ft3 && Modbus.Crc(frame, 0, length - 2) != BitConverter.ToUInt16(frame, length - 2))
                    {
                        input.RemoveAt(0);
                        continue;
                    }

                    input.RemoveRange(0, length);
                    byte[] reply = ft3 || frame[0] != 0 ? null : Answer(frame);
                    if (reply != null)
                    {
                        // A few ms, as a device takes; the configurator expects no reply sooner.
                        Thread.Sleep(5);
                        write(master, reply, (IntPtr)reply.Length);
                    }
                }
            }
        }

        /// <summary>
        /// The frame's length from its first bytes, more than the bytes held while the header is
        /// incomplete, or 0 where no frame starts.
        /// </summary>
        private static int FrameLength(List<byte> input)
        {
            if (input[0] == 0x05 && input[1] == 0x64)
                return 18;

            switch (input[1])
            {
                case 3:
                case 6:
                    return 8;
                case 16:
                    return input.Count < 7 ? 7 : 9 + input[6];
                case 0x22:
                case 0x23:
                case 0x24:
                    return input.Count < 4 ? 4 : 6 + (input[2] | input[3] << 8);
                default:
                    return 0;
            }
        }

        private byte[] Answer(byte[] frame)
        {
            int register = frame[2] << 8 | frame[3];
            int count = frame[4] << 8 | frame[5];
            switch (frame[1])
            {
                case 3:
                {
                    // Only the configuration and the version registers can be read; anything else is
                    // exception 2, illegal data address.
                    if (register + count > registerCount && (register < 0x1400 || register + count > 0x1406))
                        return Frame(new byte[] { 0, 0x83, 2 }, 3);

                    var reply = new byte[3 + 2 * count];
                    reply[1] = 3;
                    reply[2] = (byte)(2 * count);
                    for (int i = 0; i < count; i++)
                    {
                        reply[3 + 2 * i] = (byte)(registers[register + i] >> 8);
                        reply[4 + 2 * i] = (byte)registers[register + i];
                    }
                    return Frame(reply, reply.Length);
                }
                case 6:
                    registers[register] = (ushort)count;
                    // The switch back to master mode goes unanswered: the configurator closes the port
                    // without reading, so a reply would wait for it at the next open.
                    return register == 0 && count == 1 ? null : Frame(frame, 6);
                case 16:
                    for (int i = 0; i < count; i++)
                        registers[register + i] = (ushort)(frame[7 + 2 * i] << 8 | frame[8 + 2 * i]);
                    return Frame(frame, 6);
                case 0x22:
                    mimicObjects = new byte[frame.Length - 6];
                    Array.Copy(frame, 4, mimicObjects, 0, mimicObjects.Length);
                    return Frame(new byte[] { 0, 0x22, 0, 0 }, 4);
                case 0x23:
                    return Frame(new byte[] { 0, 0x23, 0, 0, 0 }, 5);
                default:
                {
                    var reply = new byte[4 + mimicObjects.Length];
                    reply[1] = 0x24;
                    reply[2] = (byte)mimicObjects.Length;
                    reply[3] = (byte)(mimicObjects.Length >> 8);
                    mimicObjects.CopyTo(reply, 4);
                    return Frame(reply, reply.Length);
                }
            }
        }

        /// <summary>
        /// The first length bytes of body with the Modbus CRC appended, low byte first.
        /// </summary>
        private static byte[] Frame(byte[] body, int length)
        {
            var frame = new byte[length + 2];
            Array.Copy(body, frame, length);
            BitConverter.GetBytes(Modbus.Crc(frame, 0, length)).CopyTo(frame, length);
            return frame;
        }

        private static void MakeRaw(int fd)
        {
            var termios = new byte[256];
            tcgetattr(fd, termios);
            cfmakeraw(termios);
            tcsetattr(fd, 0, termios);
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct PollFd
        {
            public int Fd;
            public short Events;
            public short Revents;
        }

        [DllImport("libc")]
        private static extern int openpty(out int master, out int slave, IntPtr name, IntPtr termios, IntPtr size);

        [DllImport("libc")]
        private static extern IntPtr ptsname(int fd);

        [DllImport("libc", SetLastError = true)]
        private static extern int symlink(string target, string path);

        [DllImport("libc")]
        private static extern int unlink(string path);

        [DllImport("libc")]
        private static extern int close(int fd);

        [DllImport("libc")]
        private static extern int read(int fd, byte[] buffer, IntPtr count);

        [DllImport("libc")]
        private static extern int write(int fd, byte[] buffer, IntPtr count);

        [DllImport("libc")]
        private static extern int poll(ref PollFd fds, uint count, int timeout);

        [DllImport("libc")]
        private static extern int tcgetattr(int fd, byte[] termios);

        [DllImport("libc")]
        private static extern int tcsetattr(int fd, int action, byte[] termios);

        [DllImport("libc")]
        private static extern void cfmakeraw(byte[] termios);
    }
}
