// Stand-in for the mobile label printer (a Zebra ZPL printer the device reaches on a serial port, e.g. over
// Bluetooth). It is a serial port, a pseudo-terminal whose device is linked at the port name in the setting
// PRINTER_PORT (e.g. /tmp/printer/ttyPRN), and it appends every byte the program sends to the file in the setting
// PRINTER_OUTPUT. While it is not running the port does not exist: the printer is unreachable.
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;

namespace Printer
{
    /// <summary>
    /// The printer: a pseudo-terminal linked at the port name, read on a thread of its own into the output file.
    /// </summary>
    public class SerialPrinter
    {
        const int O_RDWR = 2;
        const int O_NOCTTY = 0x100;
        const short POLLIN = 1;
        const int TCSANOW = 0;

        [StructLayout(LayoutKind.Sequential)]
        struct PollFd
        {
            public int fd;
            public short events;
            public short revents;
        }

        [DllImport("libc", SetLastError = true)]
        static extern int posix_openpt(int flags);

        [DllImport("libc", SetLastError = true)]
        static extern int grantpt(int fd);

        [DllImport("libc", SetLastError = true)]
        static extern int unlockpt(int fd);

        [DllImport("libc")]
        static extern IntPtr ptsname(int fd);

        [DllImport("libc", SetLastError = true)]
        static extern int open(string sPath, int flags);

        [DllImport("libc", SetLastError = true)]
        static extern int close(int fd);

        [DllImport("libc", SetLastError = true)]
        static extern IntPtr read(int fd, byte[] buffer, IntPtr count);

        [DllImport("libc", SetLastError = true)]
        static extern int poll([In, Out] PollFd[] fds, uint nfds, int timeout);

        [DllImport("libc", SetLastError = true)]
        static extern int tcgetattr(int fd, byte[] termios);

        [DllImport("libc")]
        static extern void cfmakeraw(byte[] termios);

        [DllImport("libc", SetLastError = true)]
        static extern int tcsetattr(int fd, int action, byte[] termios);

        [DllImport("libc", SetLastError = true)]
        static extern int symlink(string sTarget, string sLink);

        [DllImport("libc", SetLastError = true)]
        static extern int unlink(string sPath);

        int m_master = -1;
        int m_slave = -1;
        Thread m_reader;
        volatile bool m_bStop;

        /// <summary>A printer on the port sPort that writes what it receives to sOutputFile.</summary>
        public SerialPrinter(string sPort, string sOutputFile)
        {
            Port = sPort;
            OutputFile = sOutputFile;
        }

        /// <summary>The port name the program opens (a link to the pseudo-terminal's device).</summary>
        public string Port { get; private set; }

        /// <summary>The file every byte received is appended to.</summary>
        public string OutputFile { get; private set; }

        /// <summary>Opens the pseudo-terminal in raw mode, links it at Port and starts receiving.</summary>
        public void Start()
        {
            m_master = posix_openpt(O_RDWR | O_NOCTTY);
            if (m_master < 0 || grantpt(m_master) != 0 || unlockpt(m_master) != 0)
            {
                throw new IOException("no pseudo-terminal: errno " + Marshal.GetLastWin32Error());
            }
            string sDevice = Marshal.PtrToStringAnsi(ptsname(m_master));

            // The printer keeps its own end open, so that the port stays up between the program's connections.
            m_slave = open(sDevice, O_RDWR | O_NOCTTY);
            byte[] termios = new byte[256];
            tcgetattr(m_slave, termios);
            cfmakeraw(termios);
            tcsetattr(m_slave, TCSANOW, termios);

            unlink(Port);
            if (symlink(sDevice, Port) != 0)
            {
                throw new IOException("cannot link " + Port + " to " + sDevice + ": errno " + Marshal.GetLastWin32Error());
            }

            m_reader = new Thread(Receive);
            m_reader.IsBackground = true;
            m_reader.Start();
        }

        /// <summary>Stops receiving, removes the port and closes the pseudo-terminal.</summary>
        public void Stop()
        {
            m_bStop = true;
            m_reader.Join();
            unlink(Port);
            close(m_slave);
            close(m_master);
        }

        void Receive()
        {
            byte[] buffer = new byte[4096];
            PollFd[] fds = new PollFd[] { new PollFd { fd = m_master, events = POLLIN } };
            while (!m_bStop)
            {
                if (poll(fds, 1, 100) <= 0 || (fds[0].revents & POLLIN) == 0)
                {
                    continue;
                }
                int nRead = (int)read(m_master, buffer, (IntPtr)buffer.Length);
                if (nRead > 0)
                {
                    using (FileStream output = new FileStream(OutputFile, FileMode.Append, FileAccess.Write))
                    {
                        output.Write(buffer, 0, nRead);
                    }
                }
            }
        }
    }
}
