/*
 * Runs a byte-level serial bootloader exchange that programs, rolls back and verifies device flash
 * in 512-byte blocks, and reports progress through the owning ValensDoctor form. Excute, Rollback
 * and Verify each open the port and handshake with BootConnect. Then, for each block, they set the
 * address with FlashAddr_Setting and either write from p.m_pBuf_Analysis or read the block back
 * into ReadBuf. Before programming, Excute can read the device's current image until it meets an
 * all-0xFF block, and saves that image with a header as a rollback file. Port, buffers, length and
 * flags all live on p, so p.m_Len and p.m_pBuf_Analysis must be filled before a call.
 */
using System;
using System.IO.Ports; 
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Threading;


namespace EX_ValensDoctor
{
    /// <summary>
    /// Keeps only two scratch buffers of its own; everything else is read from p, and results are
    /// reported back to p.
    /// </summary>
    public class ISPUpdate
    {
        /// <summary>
        /// Owning form. It must be assigned before any method runs, because every step uses its
        /// port, buffers, flags and status setters.
        /// </summary>
        public ValensDoctor p;

        /// <summary>
        /// Holds one 512-byte block filled by Bank0_Read and GetRollbackFirmware; Excute and Verify
        /// allocate it before any read.
        /// </summary>
        public byte[] ReadBuf;
        /// <summary>
        /// Raw blocks read back from the device, without the header that the copy on p receives.
        /// </summary>
        public byte[] RollbackFirmwareBuffer;
       
        




        /// <summary>
        /// Shared failure exit for Excute and Rollback: it re-enables the start button, shows the
        /// message and closes the port, and callers return right after it.
        /// </summary>
        public void FAIL_PROCESS(string ERROR_MESSAGE)
        {
            p.SetStartBn(true);
            p.SetStatusInfo(ERROR_MESSAGE);
            p.m_Port.ClosePort();

        }
        public void Excute()
        {
            // Set later to p.m_Len / 512 with integer division, so only whole blocks count: 1300
            // bytes gives 2 blocks, and a length under 512 gives none.
            int num_block = 0;

            byte addr;
            byte ReadAckFrame;

            int total_len = 0;

            // Fresh buffers on each run; total_len, not the buffer length, tracks how much of
            // RollbackFirmwareBuffer holds data.
            RollbackFirmwareBuffer = new byte[512];
            ReadBuf = new byte[512];

          
            //打开串口
            if (!p.m_Port.OpenPort())
            {
                FAIL_PROCESS("Fail to open COM port!");
                return;
            }
            //计算需要的Block数
            num_block = (int)(p.m_Len / 512);



            //Boot连接
            if (!this.BootConnect())
            {
                FAIL_PROCESS("Boot connect failed!");
                return;
            }
            //PassRollback置1时，跳过Rollback
            if (p.ROLLBACK_Flag != true && p.PassRollbackModeFlag == false)
            {
                // Reads the device's current flash back block by block before it is overwritten;
                // the readout is also skipped when ROLLBACK_Flag is true.
                p.SetStatusInfo("Get rollback firmware...");

                //////////////Get _Rollback firmware
                for (int i = 0; i < 1000; i++)
                {
                    // Abort is checked once per block, so a stop request takes effect only between
                    // transfers.
                    if (p.AbortFlag)
                    {
                        FAIL_PROCESS("Stop update processing");

                        return;
                    }


                    // Block i uses the address bytes 0x84, i*2, 0; block 5 is sent as 0x84 0x0A
                    // 0x00 and must be echoed back.
                    addr = (byte)(i * 2);
                    if (!this.FlashAddr_Setting(0x84, addr, 0))
                    {


                        // Reading GetReadBufferNum acts as a probe. If it throws, the port is
                        // treated as lost and ErrorOccur_Index 1 marks the loss as happening
                        // during the rollback readout; otherwise the failure is reported as an
                        // address-echo error.
                        try
                        {
                            int ReadBuffLen = p.m_Port.GetReadBufferNum;
                        }
                        catch
                        {
                            p.m_Port.ClearSerialItem();
                            MessageBox.Show("Loss of COM port connection");
                            FAIL_PROCESS("Loss of COM port connection");

                            p.ErrorOccur_Index = 1;
                            return;
                        }

                        FAIL_PROCESS("Set addr failed!");
                        return;
                    }
                    // A result of 0 means the exchange failed, 2 means an all-0xFF block that ends
                    // the readout, and 1 means a data block left in ReadBuf.
                    ReadAckFrame = GetRollbackFirmware(i);

                    if (ReadAckFrame == 0)
                    {
                        try
                        {
                            int ReadBuffLen = p.m_Port.GetReadBufferNum;
                        }
                        catch
                        {
                            p.m_Port.ClearSerialItem();
                            MessageBox.Show("Loss of COM port connection");
                            FAIL_PROCESS("Loss of COM port connection");
                            p.ErrorOccur_Index = 1;
                            return;
                        }
                        FAIL_PROCESS("Ack error.");
                        return;
                    }
                    else if (ReadAckFrame == 2)  //原程序等于FF时停止读取
                    {
                        string FileType;
                        // The same FirmwareFIleType flag picks both this header string and the TX
                        // or RX file name below.
                        if (p.FirmwareFIleType) FileType = p.HEADER_TX;
                        else FileType = p.HEADER_RX;
                        byte[] ByteFileType = System.Text.Encoding.ASCII.GetBytes(FileType);

                        // The final image is a 19-byte header followed by the collected blocks:
                        // with three data blocks total_len is 1536 and the image is 1555 bytes.
                        // The blank block itself is not stored.
                        p.RollbackFileLength = total_len + 19;
                        p.GetRollbackIsDone = true;


                      
                        
                        p.RollbackFirmwareBuffer = new byte[p.RollbackFileLength];
                        // Array.Copy throws if the header encodes to fewer than 19 ASCII bytes; a
                        // longer header is cut to 19.
                        Array.Copy(ByteFileType, p.RollbackFirmwareBuffer, 19);

                        Array.Copy(RollbackFirmwareBuffer, 0, p.RollbackFirmwareBuffer, 19, total_len);






                        break;

                    }
                    else //正常
                    {
                        // Grows the buffer by one block and appends ReadBuf; on the first pass the
                        // initial 512-byte buffer is resized to the same 512.
                        Array.Resize<byte>(ref RollbackFirmwareBuffer, (total_len + 512));

                        
                        Array.Copy(ReadBuf, 0, RollbackFirmwareBuffer, total_len, 512);

                        total_len += 512;

                        p.SetStatusInfo("Get block " + (i+1));
                    }

                }
                // Reached either by the break on a blank block or after 1000 data blocks; in this
                // method only the blank-block branch sets GetRollbackIsDone.
                if (!p.GetRollbackIsDone)
                {
                    FAIL_PROCESS("Get rollback firmware failed!");
                    return;
                }

                if (p.FirmwareFIleType) p.Rollback_FileName ="\\Rollback_TX.bin";  //TX
                else p.Rollback_FileName = "\\Rollback_RX.bin"; //RX


                // The file goes in the current working directory, and FileMode.Create replaces any
                // earlier rollback file of the same name.
                string FilePath = System.Environment.CurrentDirectory;
                FilePath += p.Rollback_FileName;
                using (FileStream FileStream = new FileStream(FilePath, FileMode.Create))
                {
                    // Closing the writer also closes the stream; the later Close and the using
                    // block's dispose then have no further effect.
                    BinaryWriter BinaryWriter = new BinaryWriter(FileStream);
                    //开始写入
                    BinaryWriter.Write(p.RollbackFirmwareBuffer);
                    //关闭此文件
                    BinaryWriter.Close();
                    FileStream.Close();
                }
               
                

                p.SetStatusInfo("Get rollback firmware succeed");
                // Leaves the success message on screen for one second before the status switches
                // to programming.
                Thread.Sleep(1000);
            }






            p.SetStatusInfo("Programming...");




            //烧写程序
            for (int scan = 0; scan < num_block; scan++)
            {
                if (p.AbortFlag)
                {
                    FAIL_PROCESS("Stop update processing");
                    return;
                }

                // Uses the same address scheme as the readout: block scan goes to 0x84, scan*2, 0.
                addr = (byte)(scan * 2);
                if (!FlashAddr_Setting(0x84, addr, 0))
                {
                    FAIL_PROCESS("Set addr failed!");
                    return;
                }

                // Sends the 512 bytes of p.m_pBuf_Analysis that start at scan*512. Errors are
                // probed as in the readout, and ErrorOccur_Index 2 marks a loss during
                // programming.
                if (!Bank0_Write(scan))
                {
                    try
                    {
                        int ReadBuffLen = p.m_Port.GetReadBufferNum;
                    }
                    catch
                    {
                        p.m_Port.ClearSerialItem();
                        MessageBox.Show("Loss of COM port connection");
                        FAIL_PROCESS("Loss of COM port connection");

                        p.ErrorOccur_Index = 2;
                        return;
                    }


                    FAIL_PROCESS("Write flash failed!");

                    return;
                }




                // The percentage counts the blocks already written: after block index 3 of 8 it
                // shows 37%. The loop never shows 100, which is set after it, and a num_block of
                // zero skips the loop, so there is no division by zero.
                p.SetStatusInfo("Programming " + (scan *100/ num_block) + "%...");
            }

            p.SetStatusInfo("Programming 100%...");



            p.SetStartBn(true);
            p.SetStatusInfo("Upgrade succeed");
            p.m_Port.ClosePort();
        }

        /// <summary>
        /// Reprograms the device from p.m_pBuf_Analysis with the same handshake and block loop as
        /// Excute's programming phase, but reads no rollback image first.
        /// </summary>
        public void Rollback()
        {
            int num_block;
            // If closing the port throws, the port settings are restored from p.m_Port_Copy before
            // the port is reopened.
            try
            {
                if (p.m_Port.IsOpen())
                {
                    p.m_Port.ClosePort();
                }
            }
            catch
            {
                p.m_Port.SetSerialItem(p.m_Port_Copy);
            }
            //打开串口
            if (!p.m_Port.OpenPort())
            {
                FAIL_PROCESS("Fail to open COM port!");

                return;
            }
            //计算需要的Block数
            

            num_block = (int)(p.m_Len / 512);



            //Boot连接
            if (!this.BootConnect())
            {
                FAIL_PROCESS("Boot connect failed!");

                return;
            }
            p.SetStatusInfo("Programming...");
            byte addr;

            //烧写程序
            for (int scan = 0; scan < num_block; scan++)
            {
                if (p.AbortFlag)
                {
                    FAIL_PROCESS("Stop update processing");

                    return;
                }

                addr = (byte)(scan * 2);
                if (!FlashAddr_Setting(0x84, addr, 0))
                {
                    FAIL_PROCESS("Set addr failed!");

                    return;
                }


                if (!Bank0_Write(scan))
                {
                    try
                    {
                        int ReadBuffLen = p.m_Port.GetReadBufferNum;
                    }
                    catch
                    {
                        // A connection loss here leaves ErrorOccur_Index unchanged and is reported
                        // as a write failure.
                        p.m_Port.ClearSerialItem();
                        MessageBox.Show("Loss of COM port connection");
                        FAIL_PROCESS("Write flash failed!");
                        return;
                    }
                    FAIL_PROCESS("Write flash failed!");
                    return;
                }



                p.SetStatusInfo("Programming " + (scan * 100 / num_block) + "%...");
            }

            p.SetStatusInfo("Programming 100%...");



            p.SetStartBn(true);
            p.SetStatusInfo("Rollback succeed");
            p.m_Port.ClosePort();
        }

        /// <summary>
        /// Reads every block back and compares it with p.m_pBuf_Analysis, stopping at the first
        /// mismatch or failed exchange. Failures are reported inline with the same three steps as
        /// FAIL_PROCESS.
        /// </summary>
        public void Verify()
        {
            string message = "";
            //打开串口
            int num_block=0;
            byte addr;

            if (p.m_Port.IsOpen())
            {
                p.m_Port.ClosePort();
            }

            if (!p.m_Port.OpenPort())
            {
                p.SetStartBn(true);
                p.SetStatusInfo("Fail to open COM port!");
                p.m_Port.ClosePort();

                return;
            }

            // Allocated here because Bank0_Read fills it for each block.
            ReadBuf = new byte[512];
            //计算需要的Block数
            num_block = (int)(p.m_Len / 512);


            p.SetStatusInfo("Verifying...");

            //Boot连接
            if (this.BootConnect() != true)
            {
                p.SetStartBn(true);
                p.SetStatusInfo("Boot connect failed!");
                p.m_Port.ClosePort();

                return;
            }

            for (int scan = 0; scan < num_block; scan++)
            {
                if (p.AbortFlag)
                {



                    p.SetStartBn(true);
                    p.SetStatusInfo("Stop Verifying");
                    p.m_Port.ClosePort();


                    return;
                }

                addr = (byte)(scan * 2);
                if (this.FlashAddr_Setting(0x84, addr, 0) != true)
                {
                    p.SetStartBn(true);
                    p.SetStatusInfo("Set addr failed!");
                    p.m_Port.ClosePort();

                    return;
                }

                // A failed exchange and a byte mismatch produce the same message, with the block
                // number counted from 1.
                if (this.Bank0_Read(scan) != true)
                {
                    message = "Verify block" + (scan + 1) + " failed!";


                    p.SetStartBn(true);
                    p.SetStatusInfo(message);
                    p.m_Port.ClosePort();
                    return;
                }
                p.SetStatusInfo("Verifying " + (scan * 100 / num_block) + "%...");
            }

            p.SetStatusInfo("Verifying 100%...");
            p.SetStartBn(true);
            p.SetStatusInfo("Verify succeed");

          
            p.m_Port.ClosePort();
        }

       
       

        /// <summary>
        /// Runs a two-step handshake: up to 20 single-byte 0x81 probes until the device echoes
        /// 0x81, then up to 10 tries of 0x87.
        /// </summary>
        private bool BootConnect()
        {
            byte[] ReadData = new byte[20];
            byte[] SendData = new byte[2];

            int i;
            SendData[0] = 0x81;
            for (i = 0; i < 20; i++)
            {
                // Clearing first means the byte read is the reply to this probe and not a stale
                // byte.
                p.m_Port.ClearReadBuf();
                p.m_Port.SendData(SendData, 0, 1);
                p.m_Port.ReadData(ReadData, 0, 1);

                if (ReadData[0] == 0x81)
                {
                    break;
                }
            }
            if (ReadData[0] != 0x81)
            {
                return false;
            }

            Thread.Sleep(10);
            SendData[0] = 0x87;
            for (i = 0; i < 10; i++)
            {
                p.m_Port.ClearReadBuf();
                p.m_Port.SendData(SendData, 0, 1);
                Thread.Sleep(10);
                p.m_Port.ReadData(ReadData, 0, 1);

                // With no echo it waits 50 ms more and retries, so each attempt takes roughly 60
                // ms.
                if (ReadData[0] != 0x87)
                {
                    Thread.Sleep(50);
                    continue;
                }
                else
                {
                    p.m_Port.ReadData(ReadData, 0, 1);
                    // After the 0x87 echo, a 0x0B or 0x0C byte must follow, and then 12 more bytes
                    // are read into the local buffer and go no further; any other byte ends the
                    // handshake with false at once.
                    if (ReadData[0] == 0x0B || ReadData[0] == 0x0C)
                    {
                        p.m_Port.ReadData(ReadData, 0, 0x0C);
                        ReadData[12] = 0;
                    }
                    else
                    {
                        return false;
                    }

                    break;

                }
            }
            // Fails when none of the 10 attempts echoed 0x87.
            return i < 10;
        }


        /// <summary>
        /// Sends three address bytes, waits 50 ms, and succeeds only if the same three bytes come
        /// back in order. An exception clears the port item, shows a message box and returns false.
        /// </summary>
        private bool FlashAddr_Setting(byte H_Addr, byte M_Addr, byte L_Addr)
        {
            byte[] ReadData = new byte[5];
            byte[] SendData = new byte[3];
            SendData[0] = H_Addr;
            SendData[1] = M_Addr;
            SendData[2] = L_Addr;

            try
            {
                p.m_Port.SendData(SendData, 0, 3);

                Thread.Sleep(50);
                p.m_Port.ReadData(ReadData, 0, 3);

                if (ReadData[0] != SendData[0] || ReadData[1] != SendData[1] || ReadData[2] != SendData[2])
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch
            {
                p.m_Port.ClearSerialItem();
                MessageBox.Show("Loss of COM port connection");
                return false;
            }
            
        }

        /// <summary>
        /// The write command 0x86 must be echoed. Then the block at index*512 of p.m_pBuf_Analysis
        /// is sent, and a 0x5A byte is expected after 10 ms; index 2 sends bytes 1024 to 1535.
        /// Exceptions return false without a message.
        /// </summary>
        private bool Bank0_Write(int index)
        {
            byte[] ReadData = new byte[2];
            byte[] SendData = new byte[2];
            SendData[0] = 0x86;

            try
            {
                p.m_Port.SendData(SendData, 0, 1);
                p.m_Port.ReadData(ReadData, 0, 1);

                if (ReadData[0] != 0x86)
                {
                    return false;
                }

                p.m_Port.SendData(p.m_pBuf_Analysis, index * 512, 512);

                Thread.Sleep(10);
                p.m_Port.ReadData(ReadData, 0, 1);

                if (ReadData[0] != 0x5A)
                {
                    return false;
                }
                return true;

            }
            catch
            {
                return false;
            }

            
        }

        /// <summary>
        /// Performs the same exchange as Bank0_Write, but takes the block from
        /// p.RollbackFirmwareBuffer and has no exception handling, so port errors reach the caller.
        /// </summary>
        private bool Rollback_Write(int index)
        {
            byte[] ReadData = new byte[2];
            byte[] SendData = new byte[2];
            SendData[0] = 0x86;

            p.m_Port.SendData(SendData, 0, 1);
            p.m_Port.ReadData(ReadData, 0, 1);

            if (ReadData[0] != 0x86)
            {
                return false;
            }

            p.m_Port.SendData(p.RollbackFirmwareBuffer, index * 512, 512);

            Thread.Sleep(10);
            p.m_Port.ReadData(ReadData, 0, 1);

            if (ReadData[0] != 0x5A)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// The read command 0x85 must be echoed; the device then sends 512 data bytes and a 0x5A
        /// trailer.
        /// </summary>
        private bool Bank0_Read(int index)
        {
            byte[] ReadData = new byte[2];
            byte[] SendData = new byte[2];
            int offset = 512 * index;
            SendData[0] = 0x85;
            try
            {
                p.m_Port.SendData(SendData, 0, 1);
                p.m_Port.ReadData(ReadData, 0, 1);

                if (ReadData[0] != 0x85)
                {
                    return false;
                }


                // Polls up to 20 times at 50 ms, about one second, for all 513 bytes. After that
                // it reads whatever has arrived, and the 512-byte count check decides.
                for (int i = 0; i < 20; i++)
                {
                    if (p.m_Port.GetReadBufferNum >= 513) break;
                    Thread.Sleep(50);
                }

                if (p.m_Port.ReadData(ReadBuf, 0, 512) != 512)
                {

                    return false;
                }


                p.m_Port.ReadData(ReadData, 0, 1);

                if (ReadData[0] != 0x5A)
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }

            // The comparison runs only after the exchange has succeeded; with offset = 512*index,
            // block 3 is checked against bytes 1536 to 2047.
            for (int i = 0; i < 512; i++)
            {
                if (p.m_pBuf_Analysis[offset + i] != ReadBuf[i])
                {
                    return false;
                }
            }
            return true;
        }



        /// <summary>
        /// Uses the same read exchange as Bank0_Read without the comparison, leaving the block in
        /// ReadBuf for Excute to copy.
        /// </summary>
        private byte GetRollbackFirmware(int index)
        {

            uint BlankCount = 0;

            byte[] ReadData = new byte[2];
            byte[] SendData = new byte[2];



            SendData[0] = 0x85;


            try
            {

                p.m_Port.SendData(SendData, 0, 1);
                p.m_Port.ReadData(ReadData, 0, 1);

                if (ReadData[0] != 0x85)
                {
                    return 0;
                }

                int i;
                for (i = 0; i < 20; i++)
                {
                    if (p.m_Port.GetReadBufferNum >= 513) break;
                    Thread.Sleep(50);
                }


                if (p.m_Port.ReadData(ReadBuf, 0, 512) != 512)
                {

                    return 0;
                }

                p.m_Port.ReadData(ReadData, 0, 1);

                if (ReadData[0] != 0x5A)
                {
                    return 0;
                }




                // A block counts as blank only if all 512 bytes are 0xFF; a single other byte
                // makes it data.
                for (i = 0; i < 512; i++)
                {
                    if (ReadBuf[i] == 255) BlankCount++;
                }

                if (BlankCount == 512)
                {

                    return 2;
                }
                else
                {
                    return 1;
                }



            }
            catch
            {
                return 0;

            }


        }

       
    }
}
