// Stand-in for the maker's serial library (ConnectorTool.SerialConnector), which is not to be
// had here. It holds only the members the program calls, each working on the SerialPort handed
// in with SetSerialItem. Under Mono, which never raises SerialPort.DataReceived on Linux, it
// raises that event itself while data waits; on Windows the SerialPort raises it.
using System;
using System.IO.Ports;
using System.Reflection;
using System.Threading;

namespace ConnectorTool
{
    public class SerialConnector
    {
        private SerialPort m_Serial;
        private Thread m_DataReceivedPoll;

        public void SetSerialItem(SerialPort Item)
        {
            m_Serial = Item;
        }

        /// <summary>
        /// Lets go of a port still held open, as one lost while polling is, before the new name.
        /// </summary>
        public string PortName
        {
            set
            {
                ClearSerialItem();
                m_Serial.PortName = value;
            }
        }

        /// <summary>
        /// True when the port is open; false when it cannot be opened.
        /// </summary>
        public bool OpenPort()
        {
            try
            {
                if (!m_Serial.IsOpen)
                    m_Serial.Open();
            }
            catch
            {
                return false;
            }
            if (Type.GetType("Mono.Runtime") != null && (m_DataReceivedPoll == null || !m_DataReceivedPoll.IsAlive))
            {
                m_DataReceivedPoll = new Thread(RaiseDataReceived);
                m_DataReceivedPoll.IsBackground = true;
                m_DataReceivedPoll.Start(m_Serial);
            }
            return true;
        }

        public void ClosePort()
        {
            m_Serial.Close();
        }

        public bool IsOpen()
        {
            return m_Serial.IsOpen;
        }

        /// <summary>
        /// Lets go of a port that was lost; it never throws, and the port can be opened again.
        /// </summary>
        public void ClearSerialItem()
        {
            try
            {
                m_Serial.Close();
            }
            catch
            {
            }
        }

        public void ClearReadBuf()
        {
            m_Serial.DiscardInBuffer();
        }

        public void SendData(byte[] Buffer, int Offset, int Count)
        {
            m_Serial.Write(Buffer, Offset, Count);
        }

        /// <summary>
        /// The bytes waiting; it throws once the port is gone.
        /// </summary>
        public int GetReadBufferNum
        {
            get { return m_Serial.BytesToRead; }
        }

        /// <summary>
        /// Reads up to Count bytes, waiting up to the port's ReadTimeout for them, and returns how
        /// many were read. A timeout is no error; a lost port is.
        /// </summary>
        public int ReadData(byte[] Buffer, int Offset, int Count)
        {
            int Read = 0;
            try
            {
                while (Read < Count)
                {
                    int Num = m_Serial.Read(Buffer, Offset + Read, Count - Read);
                    if (Num == 0)
                        break;
                    Read += Num;
                }
            }
            catch (TimeoutException)
            {
            }
            return Read;
        }

        private static void RaiseDataReceived(object Item)
        {
            SerialPort Port = (SerialPort)Item;
            BindingFlags Flags = BindingFlags.Instance | BindingFlags.NonPublic;
            MethodInfo OnDataReceived = typeof(SerialPort).GetMethod("OnDataReceived", Flags, null,
                new Type[] { typeof(SerialDataReceivedEventArgs) }, null);
            object Args = Activator.CreateInstance(typeof(SerialDataReceivedEventArgs), Flags, null,
                new object[] { SerialData.Chars }, null);
            try
            {
                while (Port.IsOpen)
                {
                    if (Port.BytesToRead > 0)
                        OnDataReceived.Invoke(Port, new object[] { Args });
                    Thread.Sleep(10);
                }
            }
            catch
            {
                // The port was closed or lost; OpenPort starts the poll again.
            }
        }
    }
}
