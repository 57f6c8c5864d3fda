// Stand-in for System.IO.Ports.SerialPort, compiled only into the Linux build (see ElleTra.csproj);
// a Windows build keeps the framework's class. Mono's SerialPort cannot open a pseudo-terminal and
// never raises DataReceived, while EnipIndicator hears replies only through that event. This class
// opens the port's device file in raw mode, reads it on a background thread and raises DataReceived
// on the thread pool, as the framework does. It has only the members EnipIndicator uses.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;

namespace IED
{
    /// <summary>
    /// A serial port read through its device file, e.g. /dev/ttyUSB0.
    /// </summary>
    public class SerialPort : IDisposable
    {
        private const int O_RDWR = 2, O_NOCTTY = 0x100, EACCES = 13, TCIFLUSH = 0;

        // The framework's event arguments have no public constructor.
        private static readonly SerialDataReceivedEventArgs CharsReceived = (SerialDataReceivedEventArgs)Activator.CreateInstance(
            typeof(SerialDataReceivedEventArgs), BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { SerialData.Chars }, null);

        private readonly List<byte> received = new List<byte>();
        // -1 while closed. A reader thread runs while this holds its descriptor, then closes it.
        private volatile int fd = -1;

        public event SerialDataReceivedEventHandler DataReceived;

        public string PortName { get; set; } = "COM1";

        public int BaudRate { get; set; } = 9600;

        public bool IsOpen => fd >= 0;

        public int BytesToRead
        {
            get { lock (received) return received.Count; }
        }

        /// <summary>
        /// Throws IOException for a port that is not there, as the framework does.
        /// </summary>
        public void Open()
        {
            int handle = open(PortName, O_RDWR | O_NOCTTY);
            if (handle < 0)
            {
                if (Marshal.GetLastWin32Error() == EACCES)
                    throw new UnauthorizedAccessException(string.Format("Access to the port '{0}' is denied.", PortName));
                throw new IOException(string.Format("The port '{0}' does not exist.", PortName));
            }

            // 8 data bits, no parity, no flow control, no line editing; glibc takes the rate as a number.
            var termios = new byte[256];
            tcgetattr(handle, termios);
            cfmakeraw(termios);
            cfsetspeed(termios, (uint)BaudRate);
            tcsetattr(handle, 0, termios);

            fd = handle;
            new Thread(() => Listen(handle)) { IsBackground = true }.Start();
        }

        public void Close()
        {
            fd = -1;
            lock (received) received.Clear();
        }

        public void Dispose()
        {
            Close();
        }

        public void Write(byte[] buffer, int offset, int count)
        {
            var data = new byte[count];
            Array.Copy(buffer, offset, data, 0, count);
            if (write(fd, data, (IntPtr)count) < 0)
                throw new IOException(string.Format("Write to the port '{0}' failed.", PortName));
        }

        public int Read(byte[] buffer, int offset, int count)
        {
            lock (received)
            {
                count = Math.Min(count, received.Count);
                received.CopyTo(0, buffer, offset, count);
                received.RemoveRange(0, count);
                return count;
            }
        }

        public void DiscardInBuffer()
        {
            tcflush(fd, TCIFLUSH);
            lock (received) received.Clear();
        }

        private void Listen(int handle)
        {
            var chunk = new byte[4096];
            while (fd == handle)
            {
                var pollFd = new PollFd { Fd = handle, Events = 1 };
                if (poll(ref pollFd, 1, 50) <= 0 || fd != handle)
                    continue;

                int length = read(handle, chunk, (IntPtr)chunk.Length);
                if (length <= 0)
                {
                    Thread.Sleep(50);
                    continue;
                }

                lock (received) received.AddRange(new ArraySegment<byte>(chunk, 0, length));
                // Like the framework, the event is raised only while bytes are waiting.
                ThreadPool.QueueUserWorkItem(state =>
                {
                    if (BytesToRead > 0)
                        DataReceived?.Invoke(this, CharsReceived);
                });
            }
            close(handle);
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct PollFd
        {
            public int Fd;
            public short Events;
            public short Revents;
        }

        [DllImport("libc", SetLastError = true)]
        private static extern int open(string path, int flags);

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

        [DllImport("libc")]
        private static extern int cfsetspeed(byte[] termios, uint speed);

        [DllImport("libc")]
        private static extern int tcflush(int fd, int queue);
    }
}
