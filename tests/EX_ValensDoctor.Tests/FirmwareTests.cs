using System;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace EX_ValensDoctor.Tests
{
    public class FirmwareTests
    {
        /// <summary>
        /// A fixed seed gives the same bytes on every run, and different seeds give the old and new
        /// images different contents.
        /// </summary>
        static byte[] Bytes(int Length, int Seed)
        {
            byte[] Data = new byte[Length];
            new Random(Seed).NextBytes(Data);
            return Data;
        }

        /// <summary>
        /// Intel HEX with CRLF line ends; the first record, of type 03, carries the header.
        /// </summary>
        static string Hex(string Header, byte[] Image)
        {
            // Record type 03 with length 0x13, 19 bytes, carries the header as raw ASCII
            // characters, so the header string must be 19 characters long, as AT-HDR-EX-70-2PS-ZZ
            // is.
            StringBuilder Text = new StringBuilder(":13000003" + Header + "00\r\n");
            // One 16-byte data record per step, at a four-digit hex address, so Image.Length must
            // be a multiple of 16 and at most 0x10000; a 1536-byte image gives records at 0000
            // through 05F0.
            for (int a = 0; a < Image.Length; a += 16)
                Text.Append(":10" + a.ToString("X4") + "00" + BitConverter.ToString(Image, a, 16).Replace("-", "") + "00\r\n");
            // Type 01 is the end-of-file record.
            return Text.Append(":00000001FF\r\n").ToString();
        }

        static byte[] Header(Harness h)
        {
            // The header a TX unit's firmware must carry; a rollback file starts with it, followed
            // by the flash blocks that were saved.
            return Encoding.ASCII.GetBytes(h.Form.HEADER_TX);
        }

        /// <summary>
        /// Drops a file on the firmware panel.
        /// </summary>
        static void Choose(Harness h, string Name, byte[] Content)
        {
            string File = Path.Combine(h.Dir, Name);
            System.IO.File.WriteAllBytes(File, Content);
            // Calling the panel's OnDragDrop with a FileDrop data object goes through the
            // program's own drop handler, as a dragged file would.
            Harness.Raise(h.Get<Panel>("DropFilePanel"), "OnDragDrop", new DragEventArgs(
                new DataObject(DataFormats.FileDrop, new string[] { File }), 0, 0, 0, DragDropEffects.All, DragDropEffects.All));
        }

        static void Run(Harness h, ThreadStart Job)
        {
            // The job runs off the test thread so that WaitFor can keep pumping the window while
            // the job posts to it; the final DoEvents lets the last posted status text reach its
            // control.
            Thread Worker = new Thread(Job);
            Worker.Start();
            Assert.True(h.WaitFor(() => !Worker.IsAlive, 60));
            Application.DoEvents();
        }

        /// <summary>
        /// Puts the unit back on the line a second after it has dropped off.
        /// </summary>
        static void Replug(Harness h)
        {
            // IsUp goes false once a drop command has made the unit Stop itself; the one-second
            // gap then gives the program time to notice that the port is lost.
            new Thread(() =>
            {
                while (h.Unit.IsUp)
                    Thread.Sleep(10);
                Thread.Sleep(1000);
                h.Unit.Start();
            }).Start();
        }

        string RollbackFile(Harness h)
        {
            return Path.Combine(h.Dir, "Rollback_TX.bin");
        }

        [Fact]
        public void BrowseAndDropChooseTheFirmwareFile()
        {
            using (Harness h = new Harness())
            {
                string Browsed = Path.Combine(h.Dir, "browsed.hex");
                File.WriteAllText(Browsed, "");
                h.ChooseFile(h.Get<OpenFileDialog>("OpenFWFile"), Browsed);
                h.Click("BN_Loadfile");
                Assert.Equal("browsed.hex", h.Text("FilePath_L"));
                Assert.Equal(Browsed, h.Form.FW_FilePath);

                Choose(h, "dropped.bin", new byte[0]);
                Assert.Equal("dropped.bin", h.Text("FilePath_L"));
                // A .txt file is not taken, so the label keeps the earlier name.
                Choose(h, "notes.txt", new byte[0]);
                Assert.Equal("dropped.bin", h.Text("FilePath_L"));
            }
        }

        [Fact]
        public void LoadBacksUpTheFlashToTheFirstBlankBlockThenProgramsTheHexImage()
        {
            using (Harness h = new Harness())
            {
                // Old fills blocks 0 and 1, block 2 stays 0xFF, and the zero at 1536 keeps block 3
                // from being blank, so the backup must stop at block 2.
                byte[] Old = Bytes(1024, 1);
                byte[] New = Bytes(1536, 2);
                Array.Copy(Old, h.Unit.Flash, 1024);
                h.Unit.Flash[3 * 512] = 0;
                Choose(h, "fw.hex", Encoding.ASCII.GetBytes(Hex(h.Form.HEADER_TX, New)));
                h.Click("Start");
                Assert.Equal("Upgrade succeed", h.Text("StatusInfo"));
                Assert.Equal(Header(h).Concat(Old), File.ReadAllBytes(RollbackFile(h)));
                // New is three 512-byte blocks long.
                Assert.Equal(New, h.Unit.Flash.Take(1536));
                // At least one blank block of padding, rounded to whole blocks.
                Assert.Equal(2048, h.Form.m_pBuf_Analysis.Length);
                // The padding block is written blank over the zero placed at 1536.
                Assert.All(h.Unit.Flash.Skip(1536).Take(512), b => Assert.Equal(0xFF, b));

                ISPUpdate Check = new ISPUpdate();
                Check.p = h.Form;
                Run(h, Check.Verify);
                Assert.Equal("Verify succeed", h.Text("StatusInfo"));
                // Byte 600 lies in the second 512-byte block (600 / 512 = 1), which the message
                // counts from 1 as block2.
                h.Unit.Flash[600] ^= 0xFF;
                Run(h, Check.Verify);
                Assert.Equal("Verify block2 failed!", h.Text("StatusInfo"));

                // The port lost in the middle of a block read.
                h.Unit.Command("drop 0 read");
                Run(h, Check.Verify);
                // The read of the first block gets its echo but no data, and the program then
                // closes the port.
                Assert.Equal("Verify block1 failed!", h.Text("StatusInfo"));
                Assert.False(h.Get<SerialPort>("MyserialPort").IsOpen);
            }
        }

        [Fact]
        public void LoadRefusesNoFileAWrongHeaderAndASilentUnit()
        {
            using (Harness h = new Harness())
            {
                h.Click("Start");
                // With no file chosen, Start only shows a message box.
                Assert.Equal("Load firmware file.", h.Message(0));

                Choose(h, "other.hex", Encoding.ASCII.GetBytes(Hex("AT-HDR-EX-70-2PS-ZZ", Bytes(512, 3))));
                h.Click("Start");
                Assert.Equal("Firmware file not correct!!!", h.Text("StatusInfo"));

                // With boot off, the unit ignores the 0x81 request, so the program never gets into
                // boot mode.
                h.Unit.Command("set boot 0");
                Choose(h, "fw.hex", Encoding.ASCII.GetBytes(Hex(h.Form.HEADER_TX, Bytes(512, 3))));
                h.Click("Start");
                Assert.Equal("Boot connect failed!", h.Text("StatusInfo"));

                // A flash with no blank block gives no backup, and nothing is programmed.
                h.Unit.Command("set boot 1");
                // Random bytes fill every block, and an all-0xFF block among 128 random ones is
                // practically impossible.
                byte[] Full = Bytes(h.Unit.Flash.Length, 5);
                Array.Copy(Full, h.Unit.Flash, Full.Length);
                h.Click("Start");
                Assert.Equal("Get rollback firmware failed!", h.Text("StatusInfo"));
                Assert.False(File.Exists(RollbackFile(h)));
                Assert.Equal(Full, h.Unit.Flash);
            }
        }

        [Fact]
        public void LoadProgramsARollbackImageWithoutBackupAndRefusesAWrongLength()
        {
            using (Harness h = new Harness())
            {
                // 1000 bytes after the header is not a whole number of 512-byte blocks.
                Choose(h, "short.bin", Header(h).Concat(Bytes(1000, 4)).ToArray());
                h.Click("Start");
                Assert.Equal("Firmware file not correct.", h.Message(0));

                // Two whole blocks after the header are taken as an earlier version and programmed
                // as they are, with one blank block added (1024 + 512 = 1536).
                byte[] Image = Bytes(1024, 4);
                Choose(h, "old.bin", Header(h).Concat(Image).ToArray());
                h.Click("Start");
                Assert.StartsWith("The firmware file you upload is previous version.", h.Message(1));
                Assert.Equal("Upgrade succeed", h.Text("StatusInfo"));
                Assert.Equal(1536, h.Form.m_pBuf_Analysis.Length);
                Assert.Equal(Image, h.Unit.Flash.Take(1024));
                Assert.False(File.Exists(RollbackFile(h)));
            }
        }

        [Fact]
        public void SpaceShowsPassRollbackModeWhichSkipsTheBackup()
        {
            using (Harness h = new Harness())
            {
                Array.Copy(Bytes(512, 1), h.Unit.Flash, 512);
                // A space key press on the main window shows the hidden PassRollbackMode box.
                Harness.Raise(h.Form, "OnKeyPress", new KeyPressEventArgs(' '));
                CheckBox Pass = h.Get<CheckBox>("PassRollbackMode");
                Assert.True(Pass.Visible);
                Pass.Checked = true;
                byte[] New = Bytes(512, 2);
                Choose(h, "fw.hex", Encoding.ASCII.GetBytes(Hex(h.Form.HEADER_TX, New)));
                h.Click("Start");
                Assert.Equal("Upgrade succeed", h.Text("StatusInfo"));
                Assert.Equal(New, h.Unit.Flash.Take(512));
                Assert.False(File.Exists(RollbackFile(h)));

                // With no backup, a port lost while programming has nothing to roll back to.
                h.Unit.Command("drop 0");
                Replug(h);
                h.Click("Start");
                Assert.Equal("Loss of COM port connection", h.Message(0));
                // Index 2 is the third message box; the second is not checked here.
                Assert.Equal("Rollback firmwre file not exist", h.Message(2));
                Assert.Equal("Rollback firmware file load in failed", h.Text("StatusInfo"));
                // After the failure, both controls must be usable again.
                Assert.True(h.Get<Button>("TEST_BUTTON").Enabled);
                Assert.True(h.Get<Panel>("Panel_Debug").Enabled);
            }
        }

        [Fact]
        public void APortLostWhileProgrammingIsRolledBackWhenItReturns()
        {
            using (Harness h = new Harness())
            {
                byte[] Old = Bytes(1024, 1);
                Array.Copy(Old, h.Unit.Flash, 1024);
                // The unit counts down 2, 1, 0 on block writes, so the first two writes pass and
                // it drops at the third, after the old flash has been read into the backup; later
                // writes count below zero and never drop again.
                h.Unit.Command("drop 2");
                Choose(h, "fw.hex", Encoding.ASCII.GetBytes(Hex(h.Form.HEADER_TX, Bytes(1536, 2))));
                Replug(h);
                h.Click("Start");
                Assert.Equal("Loss of COM port connection", h.Message(0));
                Assert.StartsWith("An error occurred during the update processing!", h.Message(1));
                // The two backed-up blocks are written back once Replug has brought the unit back.
                Assert.Equal("Rollback succeed", h.Text("StatusInfo"));
                Assert.Equal(Old, h.Unit.Flash.Take(1024));
            }
        }

        [Fact]
        public void HexToBinPlacesDataRecordsBySegmentAndLinearBaseAndStopsAtEndOfFile()
        {
            using (Harness h = new Harness())
            {
                // 02 moves the base to 0x10 << 4; 04 moves it back to 0; 01 ends the file.
                string Text = ":020000020010EC\r\n:0400000001020304F2\r\n:020000040000FA\r\n:02001000AABB89\r\n"
                            + ":00000001FF\r\n:0400000009090909D8\r\n";
                // The text is padded with spaces to 0x200 bytes, and m_Len is given the same
                // length as Length.
                byte[] Data = Encoding.ASCII.GetBytes(Text.PadRight(0x200));
                long Length = Data.Length;
                h.Form.m_Len = Length;
                Assert.True(h.Form.hexTobin(ref Data, ref Length));
                // 0x104 is the end of the highest data written (0x100 + 4), not of the last record
                // read.
                Assert.Equal(0x104, Length);
                Assert.Equal(new byte[] { 1, 2, 3, 4 }, Data.Skip(0x100).Take(4));
                // 0x12 lies between records and holds 0xFF, as does address 0 below them; the
                // record after the end-of-file record is never placed.
                Assert.Equal(new byte[] { 0xAA, 0xBB, 0xFF }, Data.Skip(0x10).Take(3));
                Assert.Equal(0xFF, Data[0]);

                // A file cut short, with no end-of-file record, is refused.
                Data = Encoding.ASCII.GetBytes(":0400000001020304F2\r\n");
                Length = Data.Length;
                h.Form.m_Len = Length;
                Assert.False(h.Form.hexTobin(ref Data, ref Length));
            }
        }
    }
}
