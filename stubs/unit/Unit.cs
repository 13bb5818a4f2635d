// Stand-in for the TX or RX unit at the far end of the USB serial port (a device, not rebuilt
// here). It puts up its serial line with socat, a pty linked in /dev like a USB serial port,
// and answers from the state a tester sets: the status query, log lines, and the boot-mode
// protocol on a 64 KiB flash kept in a file. README.md lists its console commands.
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;

namespace ValensUnit
{
    public class Unit
    {
        public class Side
        {
            public byte Chip = 1;
            public string Hdbt = "1.0.0.0";
            public bool Link;
            public bool Hdmi5V;
            public bool Hpd;
            public int Tmds;
            public byte Length;
            public byte Ber;
            public byte[] Mse = new byte[4];
        }

        public Side[] Sides = new Side[] { new Side(), new Side() };
        public bool IsTX;
        public string Version = "1.0.0";
        public bool AnswersBoot = true;
        public string PortLink;
        public string FlashFile;
        public byte[] Flash = new byte[0x10000];

        private int m_DropAfter = -1;
        private int m_DropOn = 0x86;
        private bool m_Boot;
        private int m_Addr;
        private Process m_Line;
        private Stream m_In;
        private Stream m_Out;

        public Unit(bool TX, string Link, string File)
        {
            IsTX = TX;
            PortLink = Link;
            FlashFile = File;
            if (System.IO.File.Exists(FlashFile))
                Flash = System.IO.File.ReadAllBytes(FlashFile);
            else
                for (int i = 0; i < Flash.Length; i++)
                    Flash[i] = 0xFF;
        }

        public bool IsUp
        {
            get { return m_Line != null && !m_Line.HasExited; }
        }

        /// <summary>
        /// Puts the unit on the line: its port shows up, and it answers outside boot mode.
        /// </summary>
        public void Start()
        {
            if (IsUp)
                return;
            ProcessStartInfo Info = new ProcessStartInfo("socat", "pty,link=" + PortLink + ",raw,echo=0 -");
            Info.UseShellExecute = false;
            Info.RedirectStandardInput = true;
            Info.RedirectStandardOutput = true;
            m_Line = Process.Start(Info);
            m_In = m_Line.StandardOutput.BaseStream;
            m_Out = m_Line.StandardInput.BaseStream;
            for (int i = 0; i < 500 && !File.Exists(PortLink); i++)
                Thread.Sleep(10);
            m_Boot = false;
            Thread Serve = new Thread(this.Serve);
            Serve.IsBackground = true;
            Serve.Start();
        }

        /// <summary>
        /// Drops off the line: its port disappears until Start.
        /// </summary>
        public void Stop()
        {
            if (!IsUp)
                return;
            m_Line.Kill();
            m_Line.WaitForExit();
            File.Delete(PortLink);
        }

        /// <summary>
        /// set KEY VALUE..., log TEXT, drop N [read], start, stop. KEY is version, boot, or tx. or rx.
        /// followed by link, 5v, hpd, tmds, length, ber, mse (four values), hdbt or chip.
        /// </summary>
        public void Command(string Line)
        {
            string[] Words = Line.Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (Words.Length == 0)
                return;
            switch (Words[0])
            {
                case "set":
                    Set(Words[1].Split('.'), Words);
                    break;
                case "log":
                    // Each line goes out on its own, so the program reads it as one chunk.
                    if (!m_Boot)
                        Send(Encoding.UTF8.GetBytes(Line.Trim().Substring(4) + "\n"));
                    Thread.Sleep(100);
                    break;
                case "drop":
                    m_DropAfter = int.Parse(Words[1]);
                    m_DropOn = Words.Length > 2 && Words[2] == "read" ? 0x85 : 0x86;
                    break;
                case "start":
                    Start();
                    break;
                case "stop":
                    Stop();
                    break;
                default:
                    throw new ArgumentException("unknown command: " + Words[0]);
            }
        }

        private void Set(string[] Key, string[] Words)
        {
            string Value = Words[2];
            if (Key.Length == 1)
            {
                if (Key[0] == "version")
                    Version = Value;
                else if (Key[0] == "boot")
                    AnswersBoot = Value != "0";
                else
                    throw new ArgumentException("unknown setting: " + Key[0]);
                return;
            }
            Side S = Sides[Array.IndexOf(new string[] { "tx", "rx" }, Key[0])];
            switch (Key[1])
            {
                case "link": S.Link = Value != "0"; break;
                case "5v": S.Hdmi5V = Value != "0"; break;
                case "hpd": S.Hpd = Value != "0"; break;
                case "tmds": S.Tmds = ushort.Parse(Value); break;
                case "length": S.Length = byte.Parse(Value); break;
                case "ber": S.Ber = byte.Parse(Value); break;
                case "hdbt": S.Hdbt = Value; break;
                case "chip": S.Chip = byte.Parse(Value); break;
                case "mse":
                    for (int i = 0; i < 4; i++)
                        S.Mse[i] = byte.Parse(Words[2 + i]);
                    break;
                default: throw new ArgumentException("unknown setting: " + Key[1]);
            }
        }

        /// <summary>
        /// The 37-byte status reply: 0xAA, the TX side at 2, the RX side at 18, the unit type at
        /// 33 and its version as ASCII digits at 34.
        /// </summary>
        private byte[] Status()
        {
            byte[] Reply = new byte[37];
            Reply[0] = 0xAA;
            for (int s = 0; s < 2; s++)
            {
                Side S = Sides[s];
                int o = 2 + 16 * s;
                string[] V = S.Hdbt.Split('.');
                int Packed = (Convert.ToInt32(V[0], 16) << 20) | (Convert.ToInt32(V[1], 16) << 12)
                           | (Convert.ToInt32(V[2], 16) << 4) | Convert.ToInt32(V[3], 16);
                Reply[o] = S.Chip;
                Reply[o + 1] = (byte)(Packed >> 16);
                Reply[o + 2] = (byte)(Packed >> 8);
                Reply[o + 3] = (byte)Packed;
                Reply[o + 4] = (byte)(S.Link ? 1 : 0);
                Reply[o + 5] = (byte)(S.Hdmi5V ? 1 : 0);
                Reply[o + 6] = (byte)(S.Hpd ? 1 : 0);
                Reply[o + 7] = (byte)(S.Tmds >> 8);
                Reply[o + 8] = (byte)S.Tmds;
                Reply[o + 9] = S.Length;
                Reply[o + 10] = S.Ber;
                Array.Copy(S.Mse, 0, Reply, o + 11, 4);
            }
            Reply[33] = (byte)(IsTX ? 1 : 0);
            string[] Digits = Version.Split('.');
            for (int i = 0; i < 3; i++)
                Reply[34 + i] = (byte)('0' + int.Parse(Digits[i]));
            return Reply;
        }

        private void Serve()
        {
            try
            {
                int Cmd;
                while ((Cmd = m_In.ReadByte()) >= 0)
                {
                    if (Cmd == 0x56)
                    {
                        if (Read(1)[0] == 0x53)
                            Send(Status());
                        continue;
                    }
                    if (Cmd == 0x81 && AnswersBoot)
                        m_Boot = true;
                    if (!m_Boot)
                        continue;
                    switch (Cmd)
                    {
                        case 0x81:
                            Send(new byte[] { 0x81 });
                            break;
                        case 0x87:
                            byte[] Info = Encoding.ASCII.GetBytes(((IsTX ? "TX " : "RX ") + Version).PadRight(12));
                            Send(new byte[] { 0x87, 0x0C });
                            Send(Info);
                            break;
                        case 0x84:
                            byte[] Addr = Read(2);
                            m_Addr = (Addr[0] << 8) | Addr[1];
                            Send(new byte[] { 0x84, Addr[0], Addr[1] });
                            break;
                        case 0x85:
                            if (m_DropOn == 0x85 && m_DropAfter-- == 0)
                            {
                                // Echoes the read, then drops off the line before the block.
                                Send(new byte[] { 0x85 });
                                Thread.Sleep(200);
                                Console.WriteLine("Dropped off the line; 'start' brings it back.");
                                Stop();
                                return;
                            }
                            byte[] Block = new byte[514];
                            Block[0] = 0x85;
                            Array.Copy(Flash, m_Addr, Block, 1, 512);
                            Block[513] = 0x5A;
                            Send(Block);
                            break;
                        case 0x86:
                            if (m_DropOn == 0x86 && m_DropAfter-- == 0)
                            {
                                Console.WriteLine("Dropped off the line; 'start' brings it back.");
                                Stop();
                                return;
                            }
                            Send(new byte[] { 0x86 });
                            Array.Copy(Read(512), 0, Flash, m_Addr, 512);
                            File.WriteAllBytes(FlashFile, Flash);
                            Send(new byte[] { 0x5A });
                            break;
                    }
                }
            }
            catch (IOException)
            {
                // The line went down.
            }
        }

        private byte[] Read(int Count)
        {
            byte[] Data = new byte[Count];
            for (int Got = 0; Got < Count; )
            {
                int Num = m_In.Read(Data, Got, Count - Got);
                if (Num <= 0)
                    throw new IOException("line closed");
                Got += Num;
            }
            return Data;
        }

        private void Send(byte[] Data)
        {
            lock (this)
            {
                m_Out.Write(Data, 0, Data.Length);
                m_Out.Flush();
            }
        }

        static void Main(string[] Args)
        {
            // ValensUnit.exe TX|RX [port link] [flash file]
            string Type = Args.Length > 0 ? Args[0].ToUpper() : "TX";
            Unit U = new Unit(Type == "TX", Args.Length > 1 ? Args[1] : "/dev/ttyUSB0",
                              Args.Length > 2 ? Args[2] : "ValensUnit-" + Type + ".flash");
            U.Start();
            Console.WriteLine(Type + " unit on " + U.PortLink + ", flash in " + U.FlashFile + "; 'quit' ends it.");
            string Line;
            while ((Line = Console.ReadLine()) != null && Line.Trim() != "quit")
            {
                try
                {
                    U.Command(Line);
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                }
            }
            U.Stop();
        }
    }
}
