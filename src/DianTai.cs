/*
 * Sends a firmware file over a serial port to either a control board (.upg) or a built-in radio
 * (.dwn), chosen by two radio buttons, and shows progress in a Windows Forms window. The start
 * button launches three background threads that share UpdateProcess, DWNInfo and TimeOutCnt.
 * DownLoadBin writes the command for the current Step whenever IsSuccess is set. ProcessRecvData
 * matches each reply against the expected ack bytes, then advances Step and sets IsSuccess again.
 * ProcessTimeOut counts 100 ms ticks while IsSuccess stays false. Steps run FIRST, SECOND, START,
 * then PAGE and CODE alternating per frame, then FINISH; IsComplete ends all three loops.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.IO.Ports;
using System.Threading;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

namespace DianTai
{
    public class DianTai : Form
    {   /// <summary>
        /// 升级过程结构变量
        /// </summary>
        public struct t_BinFileInfo
        {
            /// <summary>
            /// Byte length of the opened file; together with CntNum it decides when padding starts
            /// and when the last frame has gone.
            /// </summary>
            public long Len;	    //文件长度
            public long Addr;
            /// <summary>
            /// Set to Len / 512 rounded down when a file is opened, so a 1000-byte file gives 1;
            /// the frame loop ends on CntNum reaching Len, not on this count.
            /// </summary>
            public long Page;	    //页数
            public bool LastPage;   //最后一页
            /// <summary>
            /// File offset of the next frame. It grows by the whole frame size, padding included,
            /// so after the last frame it can pass Len. It is reset to 0 on finish, on stop and
            /// when a new file is chosen.
            /// </summary>
            public int CntNum;	    //下载计数
            public int CntNumLast;	//前期
            /// <summary>
            /// Set back to 0 whenever a boot or start ack matches.
            /// </summary>
            public int ErrorCnt;//下载错误计数
        };
        public struct t_UpdateProcess
        {
            public bool IsReSend; //重发数据标志位
            /// <summary>
            /// Handshake flag. The receive thread (or the start button) sets it when the next
            /// command is due, and DownLoadBin clears it just before sending. While it is false,
            /// ProcessTimeOut keeps counting.
            /// </summary>
            public bool IsSuccess;//成功发送数据标志位
            /// <summary>
            /// Once true, ends the loops of all three worker threads. It is set by the stop button,
            /// by a timeout, by the success dialog, or by ProcessRecvData when Step holds a value
            /// it does not handle.
            /// </summary>
            public bool IsComplete;//全部完成
            /// <summary>
            /// Holds one of the ID_CMD_UPDATE_BOOT_* values below and is the state that both
            /// ProcessSendData and ProcessRecvData branch on.
            /// </summary>
            public byte Step;//升级步骤
            public char Addr;
            public char Page;
            public char Overage;
        };
        /// <summary>
        /// Step values for UpdateProcess.Step. IGNORE marks an idle port: ProcessRecvData ends its
        /// loop on it, and ProcessSendData sends nothing for it.
        /// </summary>
        private const byte ID_CMD_UPDATE_BOOT_FIRST = 1;
        private const byte ID_CMD_UPDATE_BOOT_SECOND = 2;
        private const byte ID_CMD_UPDATE_BOOT_IN = 3;
        private const byte ID_CMD_UPDATE_BOOT_START = 4;
        private const byte ID_CMD_UPDATE_BOOT_PAGE = 5;
        private const byte ID_CMD_UPDATE_BOOT_CODE = 6;
        private const byte ID_CMD_UPDATE_BOOT_FINISH = 7;
        private const byte ID_CMD_UPDATE_BOOT_IGNORE = 255;
        #region  下载协议
        /// <summary>
        ///下载协议 CMD_BOOT--ACK_BOOT
        /// </summary>
        byte[] CMD_BOOT_BYTE = new byte[] { 0x40, 0x24, 0x2A, 0x25, 0x26, 0x23, 0x27, 0x22 };//"@$*%&#'\"";
        byte[] ACK_BOOT_BYTE = new byte[] { 0x0D, 0x0A, 0x41, 0x43, 0x4B };
        byte[] ACK_INBOOT_BYTE = new byte[] { 0x0D, 0x0A, 0x41, 0x43, 0x4B, 0x0D, 0x0A, 0x69, 0x6E, 0x74, 0x6F, 0x20, 0x62, 0x6f, 0x6f, 0x74, 0x0D, 0x0A };
        /////////////////////1、建立连接
        /////////////////////2、开始下载
        byte[] CMD_START_BYTE = new byte[] { 0x62, 0x6F, 0x6F, 0x74, 0x5F, 0x73, 0x74, 0x61, 0x72, 0x74 };//"boot_start";
        byte[] ACK_START_BYTE = new byte[] { 0x0D, 0x0A, 0x62, 0x6F, 0x6F, 0x74, 0x20, 0x73, 0x74, 0x61, 0x72, 0x74, 0x0D, 0x0A };
        /////////////////////3、请求页地址 write page
        byte[] CMD_PAGE_BYTE = new byte[] { 0x77, 0x72, 0x69, 0x74, 0x65, 0x20, 0x70, 0x61, 0x67, 0x65 };
        byte[] ACK_PAGE_BYTE = new byte[] { 0x0D, 0x0A, 0x67, 0x65, 0x74, 0x20, 0x70, 0x61, 0x67, 0x65, 0x0D, 0x0A };//get page
        ///////////////////// 4、单包数据 数据+2字节校验+停止位
        byte[] CMD_DATA_BYTE = new byte[512 + 3];
        byte[] ACK_DATA_BYTE = new byte[] { 0x0D, 0x0A, 0x77, 0x72, 0x69, 0x74, 0x65, 0x20, 0x4F, 0x4B, 0x0D, 0x0A };//write OK
        /////////////////////5、下载结束
        byte[] CMD_FINISH_BYTE = new byte[] { 0x49, 0x53, 0x50, 0x20, 0x66, 0x69, 0x6e, 0x69, 0x73, 0x68 };//"ISP_finish";
        #endregion
        /// <summary>
        /// Count of reply bytes that matched the expected ack. A count equal to the ack length
        /// means the whole reply matched.
        /// </summary>
        public int CMD_CAMP_CNT = 0;//指令比较成功计数
        /// <summary>
        /// Offset into data for each Read. Every read path leaves it at 0, so replies always land
        /// at the start of the buffer.
        /// </summary>
        public int CMD_DATA_CNT = 0;//单包数据缓冲计数
        public bool CMD_CAMP_FLAG = false;//命令比较标志
        bool IsReceving = false;	//正在接收标志
        /// <summary>
        /// Scratch buffer that each expected reply is read into before being compared; the longest
        /// ack compared here is 14 bytes.
        /// </summary>
        byte[] data = new byte[256];
        /// <summary>
        /// Tick counter shared between ProcessTimeOut, which raises it, and DownLoadBin, which
        /// resets it to 1 after each send and ends the run when it reaches 30.
        /// </summary>
        int TimeOutCnt = 1;
        t_BinFileInfo DWNInfo;
        t_UpdateProcess UpdateProcess;
        /// <summary>
        /// Reader over fs for the chosen firmware file. It stays open across runs and is replaced
        /// when another file is browsed.
        /// </summary>
        BinaryReader BinRead;
        FileStream fs;
        /// <summary>
        /// Its Filter stays set after browsing, and buttonUpdateStart_Click reads it back to tell
        /// which kind of file was last chosen.
        /// </summary>
        OpenFileDialog OpenDWNFile= new OpenFileDialog();
        byte[] SendByte = new byte[258];
        byte[] ReceiveByte = new byte[258];
        private System.ComponentModel.IContainer components = null;

        private GroupBox groupBoxSerialSet;
        private Label labelSerialPort;
        private ComboBox comboBoxSerialPort;
        private Label labelStopBit;
        private ComboBox comboBoxStopBit;
        private Label labelDataBit;
        private ComboBox comboBoxDataBit;
        private GroupBox groupBoxBrowse;
        private GroupBox groupBoxProcess;
        private Button buttonOff;
        private Button buttonTurnOn;
        private TextBox textBoxBrowse;
        private Button buttonBrowse;
        private Button buttonUpdateStart;
        private ProgressBar progressBar1;
        private Label labelBaudRate;
        private ComboBox comboBoxBaudRate;
        private Label labelCheak;
        private ComboBox comboBoxCheak;
        private Label labelSerialStatus;
        private MenuStrip menuStripOption;
        private ToolStripMenuItem ToolStripMenuItemOption;
        private ToolStripMenuItem ToolStripMenuItemLanguage;
        private ToolStripMenuItem ToolStripMenuItemHelp;
        private SerialPort serialPortx;
        private Label labelDWNBinFileSizeUnit;
        private Label labelDWNBinFileSize;
        private TextBox textBoxDWNBinFileSize;
        private ToolStripMenuItem VersionToolStripMenuItem;
        private Label labelTips;
        private RadioButton radioButtonCTRL;
        private RadioButton radioButtonINSIDE;
        private Button buttonUpdataStop;
        private Label labelProcess;

        /// <summary>
        /// The port list is filled in the Load handler, after InitializeComponent has created
        /// comboBoxSerialPort.
        /// </summary>
        public DianTai()
        {
            InitializeComponent();
            Load += new EventHandler(SerialPortLoad);
        }
        /// <summary>
        /// 窗口初始化事件：查找所有可用串口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SerialPortLoad(object sender, EventArgs e)
        {
            // With no serial ports the list stays empty, so setting SelectedIndex to 0 throws;
            // that lands in the catch and shows the no-port message.
            try
            {
                comboBoxSerialPort.Items.Clear();
                string[] ArrayPortNames = SerialPort.GetPortNames();

                for (int i = 0; i < ArrayPortNames.Length; i++)
                {
                    comboBoxSerialPort.Items.Add(ArrayPortNames[i]);
                }
                comboBoxSerialPort.SelectedIndex = 0;
            }
            catch
            {
                MessageBox.Show("找不到通讯串口！", "电台更新工具");//提示用户操作
            }
        }
        /// <summary>
        /// 打开串口按钮并设置串口参数事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonTurnOn_Click(object sender, EventArgs e)
        {
            // Settings are applied before Open. The data-bit, stop-bit and parity combos are
            // disabled in the designer, so their defaults of 8, 1.0 and no parity are what
            // normally reach the port.
            serialPortx.WriteTimeout = 1000;
            // The ReadTo at step 2 of the built-in radio path gives up after 100 ms, one tick of
            // ProcessTimeOut, so that its thread sees the end of a run.
            serialPortx.ReadTimeout = 100;
            serialPortx.NewLine = "\r\n";
            serialPortx.PortName = comboBoxSerialPort.Text;
            serialPortx.BaudRate = Convert.ToInt32(comboBoxBaudRate.Text);
            serialPortx.DataBits = Convert.ToInt32(comboBoxDataBit.Text);

            // Any text other than the three listed values falls back to one stop bit; the parity
            // chain below falls back to none in the same way.
            if (comboBoxStopBit.Text == "1.0")
                serialPortx.StopBits = StopBits.One;
            else if (comboBoxStopBit.Text == "1.5")
                serialPortx.StopBits = StopBits.OnePointFive;
            else if (comboBoxStopBit.Text == "2.0")
                serialPortx.StopBits = StopBits.Two;
            else
                serialPortx.StopBits = StopBits.One;
            if (comboBoxCheak.Text == "无")
                serialPortx.Parity = Parity.None;
            else if (comboBoxCheak.Text == "奇校验")
                serialPortx.Parity = Parity.Odd;
            else if (comboBoxCheak.Text == "偶校验")
                serialPortx.Parity = Parity.Even;
            else
                serialPortx.Parity = Parity.None;
            try
            {
                serialPortx.Open();
                if (serialPortx.IsOpen)
                {
                    buttonTurnOn.Enabled = false;
                    buttonOff.Enabled = true;
                    comboBoxSerialPort.Enabled = false;
                    comboBoxBaudRate.Enabled = false;
                    labelSerialStatus.Text = "串口状态：已打开 ";
                    // Step is parked at IGNORE so no worker loop acts until the start button sets
                    // FIRST.
                    UpdateProcess.Step = ID_CMD_UPDATE_BOOT_IGNORE;
                }
            }
            catch (Exception ex)
            {
                // On a failed Open the status label and buttons are put back into the closed-port
                // state, so other settings can be chosen and tried again.
                serialPortx.Close();
                MessageBox.Show("串口打开失败！" + ex.Message, "电台更新工具");
                labelSerialStatus.Text = "串口状态：已关闭 ";
                buttonTurnOn.Enabled = true;
                buttonOff.Enabled = false;
            }
        }
        /// <summary>
        /// 关闭串口事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonOff_Click(object sender, EventArgs e)
        {
            // Closing the port does not touch UpdateProcess. The start button disables this button
            // during a run, and the finish and stop paths enable it again.
            serialPortx.Close();
            labelSerialStatus.Text = "串口状态：已关闭 ";
            buttonTurnOn.Enabled = true;
            buttonOff.Enabled = false;
            comboBoxSerialPort.Enabled = true;
            comboBoxBaudRate.Enabled = true;
        }
        /// <summary>
        /// 浏览打开bin文件事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            // Both branches are the same except for the file filter, which ties .upg files to the
            // control board and .dwn files to the built-in radio.
            if (radioButtonCTRL.Checked == true)
            {
                OpenDWNFile.InitialDirectory = Application.StartupPath + "\\";
                OpenDWNFile.RestoreDirectory = true;
                OpenDWNFile.Filter = "(*.upg)|*.upg";
                OpenDWNFile.ValidateNames = true;
                OpenDWNFile.CheckPathExists = true;
                OpenDWNFile.CheckFileExists = true;
                if (OpenDWNFile.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        buttonUpdateStart.Enabled = false;
                        textBoxDWNBinFileSize.Text = null;
                        textBoxBrowse.Text = null;
                        progressBar1.Value = 0;
                        DWNInfo.CntNum = 0;
                        // Closing the old reader also closes its FileStream, so only one firmware
                        // file is held open at a time.
                        if (BinRead != null)
                            BinRead.Close();
                        fs = new FileStream(OpenDWNFile.FileName, FileMode.Open, FileAccess.Read);
                        BinRead = new BinaryReader(fs);//BinaryReader映射处理
                        DWNInfo.Len = BinRead.BaseStream.Length;
                        DWNInfo.Page = BinRead.BaseStream.Length / 512;
                        // Maximum is rounded up to a whole 512 so the padded last frame can still
                        // be shown. A 1000-byte file has 488 bytes left over, so 24 is added for a
                        // Maximum of 1024, the value CntNum reaches after the last frame. A file
                        // longer than int.MaxValue makes Convert.ToInt32 throw, which lands in the
                        // catch.
                        progressBar1.Maximum = Convert.ToInt32(DWNInfo.Len);
                        if ((progressBar1.Maximum % 512) != 0)
                        {
                            progressBar1.Maximum += 512 - progressBar1.Maximum % 512;
                        }
                        textBoxDWNBinFileSize.Text = DWNInfo.Len.ToString();
                        textBoxBrowse.Text = OpenDWNFile.FileName;
                        buttonUpdateStart.Enabled = true;
                    }
                    catch
                    {
                        MessageBox.Show("固件打开失败！", "电台更新工具");
                    }
                }
            }
            else if (radioButtonINSIDE.Checked == true)
            {
                OpenDWNFile.InitialDirectory = Application.StartupPath + "\\";
                OpenDWNFile.RestoreDirectory = true;
                OpenDWNFile.Filter = "(*.dwn)|*.dwn";
                OpenDWNFile.ValidateNames = true;
                OpenDWNFile.CheckPathExists = true;
                OpenDWNFile.CheckFileExists = true;
                if (OpenDWNFile.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        buttonUpdateStart.Enabled = false;
                        textBoxDWNBinFileSize.Text = null;
                        textBoxBrowse.Text = null;
                        progressBar1.Value = 0;
                        DWNInfo.CntNum = 0;
                        if (BinRead != null)
                            BinRead.Close();
                        fs = new FileStream(OpenDWNFile.FileName, FileMode.Open, FileAccess.Read);
                        BinRead = new BinaryReader(fs);//BinaryReader映射处理
                        DWNInfo.Len = BinRead.BaseStream.Length;
                        DWNInfo.Page = BinRead.BaseStream.Length / 512;
                        progressBar1.Maximum = Convert.ToInt32(DWNInfo.Len);
                        if ((progressBar1.Maximum % 512) != 0)
                        {
                            progressBar1.Maximum += 512 - progressBar1.Maximum % 512;
                        }
                        textBoxDWNBinFileSize.Text = DWNInfo.Len.ToString();
                        textBoxBrowse.Text = OpenDWNFile.FileName;
                        buttonUpdateStart.Enabled = true;
                    }
                    catch
                    {
                        MessageBox.Show("固件打开失败！", "电台更新工具");
                    }
                }
            }
            else
            {
                // With neither target chosen no dialog opens, since the filter, and so the file
                // type, depends on the target.
                MessageBox.Show("请勾选升级目标！", "电台更新软件",
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
        }
        /// <summary>
        /// 发送数据处理
        /// </summary>
        private void ProcessSendData()
        {
            /////////////////////1、建立连接////////////////////////////////////////
            if (UpdateProcess.Step == ID_CMD_UPDATE_BOOT_FIRST)
            {
                // FIRST and SECOND both send this same boot command: once to open the exchange and
                // once more after the first ack, before the target's second reply is awaited.
                serialPortx.Write(CMD_BOOT_BYTE, 0, CMD_BOOT_BYTE.Length);
            }
            /////////////////////2、建立连接////////////////////////////////////////
            else if (UpdateProcess.Step == ID_CMD_UPDATE_BOOT_SECOND)
            {
                serialPortx.Write(CMD_BOOT_BYTE, 0, CMD_BOOT_BYTE.Length);
            }
            /////////////////////3、开始下载//////////////////////////////////////
            else if (UpdateProcess.Step == ID_CMD_UPDATE_BOOT_START)
            {
                serialPortx.Write(CMD_START_BYTE, 0, CMD_START_BYTE.Length);
            }
            /////////////////////4、请求页地址//////////////////////////////////////
            else if (UpdateProcess.Step == ID_CMD_UPDATE_BOOT_PAGE)
            {
                // Sent before every data frame, because after each write-OK ack ProcessRecvData
                // returns Step to PAGE.
                serialPortx.Write(CMD_PAGE_BYTE, 0, CMD_PAGE_BYTE.Length);
            }
            /////////////////////5、下载数据////////////////////////////////////////
            else if (UpdateProcess.Step == ID_CMD_UPDATE_BOOT_CODE)
            {
                // Seeking to CntNum each time keeps the file position tied to the frame counter,
                // whatever the reader did before.
                BinRead.BaseStream.Seek(DWNInfo.CntNum, SeekOrigin.Begin);
                int chksum = 0;
                if (radioButtonINSIDE.Checked == true)
                {
                  for (int i = 0; i < 512; i++)
                  {
                      // Once the file is used up, the rest of the 512 bytes is filled with 0xFF,
                      // so every frame has the full length.
                      if (DWNInfo.CntNum >= DWNInfo.Len)
                      {
                          CMD_DATA_BYTE[i] = 0xFF;
                      }
                      else
                      {
                          CMD_DATA_BYTE[i] = BinRead.ReadByte();
                      }
                      // Each byte is XORed with 0x33 before being added to an int sum. A full page
                      // of 0xFF padding adds 512 × 0xCC = 104448 (0x19800), so only its low 16
                      // bits, 0x9800, reach the two checksum bytes below.
                      chksum += CMD_DATA_BYTE[i] ^ 0x33;//求和校验
                     DWNInfo.CntNum++;
                  }
                  // Invoke is needed because this runs on the DownLoadBin thread. It waits for the
                  // UI thread, so the bar is updated before the frame is written.
                  Invoke((MethodInvoker)delegate { progressBar1.Value = DWNInfo.CntNum; });
                 CMD_DATA_BYTE[512] = (byte)(chksum >> 8);//校验高位
                 CMD_DATA_BYTE[513] = (byte)chksum;//校验低位
                 // The trailing 0x03 makes the frame 515 bytes long, which fills CMD_DATA_BYTE
                 // exactly.
                 CMD_DATA_BYTE[514] = 0x03;//停止位
                 serialPortx.Write(CMD_DATA_BYTE, 0, CMD_DATA_BYTE.Length);
                }
                else if (radioButtonCTRL.Checked == true) 
                {
                    // Control-board frames carry 256 bytes with a plain byte sum. As on the
                    // built-in radio path, the rest of the last page is filled with 0xFF, so a
                    // 1000-byte file sends 232 file bytes plus 24 padding bytes in its fourth
                    // frame, and CntNum ends at 1024.
                    for (int i = 0; i < 256; i++)
                    {
                        if (DWNInfo.CntNum >= DWNInfo.Len)
                            CMD_DATA_BYTE[i] = 0xFF;
                        else
                            CMD_DATA_BYTE[i] = BinRead.ReadByte();
                        // A plain sum of 256 bytes is at most 256 × 255 = 65280, so it always fits
                        // in the two checksum bytes.
                        chksum += CMD_DATA_BYTE[i];//求和校验
                        DWNInfo.CntNum++;
                    }
                    Invoke((MethodInvoker)delegate
                    {
                        progressBar1.Value = DWNInfo.CntNum;
                        // CntNum * 100 / Len is integer division, so 512 of 1000 bytes shows 51%.
                        labelProcess.Text = (Convert.ToString(DWNInfo.CntNum * 100 / DWNInfo.Len))+"%";
                    });
                    CMD_DATA_BYTE[256] = (byte)(chksum >> 8);//校验高位
                    CMD_DATA_BYTE[257] = (byte)chksum;//校验低位
                    // Only 258 bytes are written, so anything the built-in radio path left in
                    // positions 258 to 514 is not sent.
                    serialPortx.Write(CMD_DATA_BYTE, 0, 258);
                }
            }
            /////////////////////6、下载结束////////////////////////////////////////
            else if (UpdateProcess.Step == ID_CMD_UPDATE_BOOT_FINISH)
            {
                // FINISH is sent once. Step moves to IGNORE right away, so nothing further is sent
                // for this run.
                serialPortx.Write(CMD_FINISH_BYTE, 0, CMD_FINISH_BYTE.Length);
                DWNInfo.CntNum = 0;
                UpdateProcess.Step = ID_CMD_UPDATE_BOOT_IGNORE;
                // Invoke blocks this thread until the success box is closed. IsComplete is set
                // only on OK, which then ends the DownLoadBin and ProcessTimeOut loops.
                Invoke((MethodInvoker)delegate
                {
                    buttonUpdateStart.Enabled = true;
                    buttonUpdataStop.Enabled = false;
                    buttonBrowse.Enabled = true;
                    buttonOff.Enabled = true;
                    labelTips.Visible = false;
                    labelProcess.Text = ((DWNInfo.CntNum * 100) / DWNInfo.Len).ToString()+"%";
                    if (MessageBox.Show("软件更新成功！", "电台更新软件", MessageBoxButtons.OK, MessageBoxIcon.Information) == DialogResult.OK)
                        UpdateProcess.IsComplete = true;
                });
            }
        }

        /// <summary>
        /// 接收数据处理
        /// </summary>
        private void ProcessRecvData()
        {
            // Polls the port without waiting, except at the built-in radio's SECOND step. Each
            // branch acts only when exactly the expected number of bytes is waiting, so a reply
            // still arriving is left for a later pass. A reply with extra bytes never matches,
            // which leaves ProcessTimeOut to end the run.
            while (!UpdateProcess.IsComplete)
            {
                if (UpdateProcess.Step == ID_CMD_UPDATE_BOOT_FIRST)
                {
                    if (serialPortx.BytesToRead == ACK_BOOT_BYTE.Length)
                    {
                        serialPortx.Read(data, 0, ACK_BOOT_BYTE.Length);
                        CMD_DATA_CNT = 0;
                        CMD_CAMP_CNT = 0;
                        // CMD_CAMP_CNT restarts at 0 on any mismatch, so it can only equal the ack
                        // length when every byte matched. A mismatched reply is dropped and the
                        // step is not advanced.
                        for (int i = 0; i < ACK_BOOT_BYTE.Length; i++)
                        {
                            if (data[i] == ACK_BOOT_BYTE[i])
                                CMD_CAMP_CNT++;
                            else
                                CMD_CAMP_CNT = 0;
                        }
                        if (CMD_CAMP_CNT == ACK_BOOT_BYTE.Length)
                        {
                            DWNInfo.ErrorCnt = 0;
                            UpdateProcess.Step = ID_CMD_UPDATE_BOOT_SECOND;
                            // Setting IsSuccess hands the turn to DownLoadBin, which clears the
                            // flag again and sends the command for the new Step.
                            UpdateProcess.IsSuccess = true;
                        }
                    }
                }
                else if (UpdateProcess.Step == ID_CMD_UPDATE_BOOT_SECOND)
                {
                    // Only here does the wait depend on the target. The built-in radio is read up
                    // to a text marker, while the control board uses the same exact-length compare
                    // as step FIRST.
                    if (radioButtonINSIDE.Checked == true)
                    {
                        // This call waits until "into boot" arrives, in turns of ReadTimeout
                        // between which the loop checks IsComplete. DiscardInBuffer then drops the
                        // rest of that reply so it cannot upset the exact-length check at step 4.
                        try
                        {
                            serialPortx.ReadTo("into boot");
                        }
                        catch (TimeoutException)
                        {
                            continue;
                        }
                        serialPortx.DiscardInBuffer();
                        UpdateProcess.Step = ID_CMD_UPDATE_BOOT_START;
                        UpdateProcess.IsSuccess = true;
                     }
                    else if (radioButtonCTRL.Checked == true)
                    {
                        if (serialPortx.BytesToRead == ACK_BOOT_BYTE.Length)
                        {
                            serialPortx.Read(data, CMD_DATA_CNT, ACK_BOOT_BYTE.Length);
                            CMD_DATA_CNT = 0;
                            CMD_CAMP_CNT = 0;
                            for (int i = 0; i < ACK_BOOT_BYTE.Length; i++)
                            {
                                if (data[i] == ACK_BOOT_BYTE[i])
                                    CMD_CAMP_CNT++;
                                else
                                    CMD_CAMP_CNT = 0;
                            }
                            if (CMD_CAMP_CNT == ACK_BOOT_BYTE.Length)
                            {
                                DWNInfo.ErrorCnt = 0;
                                UpdateProcess.Step = ID_CMD_UPDATE_BOOT_START;
                                UpdateProcess.IsSuccess = true;
                            }
                        }
                    }
                }
                else if (UpdateProcess.Step == ID_CMD_UPDATE_BOOT_START)
                {
                    if (serialPortx.BytesToRead == ACK_START_BYTE.Length)
                    {
                        serialPortx.Read(data, CMD_DATA_CNT, ACK_START_BYTE.Length);
                        CMD_DATA_CNT = 0;
                        CMD_CAMP_CNT = 0;
                        for (int i = 0; i < ACK_START_BYTE.Length; i++)
                        {
                            if (data[i] == ACK_START_BYTE[i])
                                CMD_CAMP_CNT++;
                            else
                                CMD_CAMP_CNT = 0;
                        }
                        if (CMD_CAMP_CNT == ACK_START_BYTE.Length)
                        {
                            DWNInfo.ErrorCnt = 0;
                            UpdateProcess.Step = ID_CMD_UPDATE_BOOT_PAGE;
                            // labelTips moves on from the connecting text set by the start button
                            // once the start ack has matched; Invoke carries the change to the UI
                            // thread.
                            Invoke((MethodInvoker)delegate { labelTips.Text = "更新中...."; });
                            UpdateProcess.IsSuccess = true;
                        }
                    }
                }

                else if (UpdateProcess.Step == ID_CMD_UPDATE_BOOT_PAGE)
                {
                    if (serialPortx.BytesToRead == ACK_PAGE_BYTE.Length)
                    {
                        serialPortx.Read(data, CMD_DATA_CNT, ACK_PAGE_BYTE.Length);
                        CMD_DATA_CNT = 0;
                        CMD_CAMP_CNT = 0;
                        for (int i = 0; i < ACK_PAGE_BYTE.Length; i++)
                        {
                            if (data[i] == ACK_PAGE_BYTE[i])
                                CMD_CAMP_CNT++;
                            else
                                CMD_CAMP_CNT = 0;
                        }
                        if (CMD_CAMP_CNT == ACK_PAGE_BYTE.Length)
                        {
                            // A matched page ack moves to CODE, whose send writes the next frame
                            // starting at CntNum.
                            UpdateProcess.Step = ID_CMD_UPDATE_BOOT_CODE;
                            UpdateProcess.IsSuccess = true;
                        }
                    }
                }
                else if (UpdateProcess.Step == ID_CMD_UPDATE_BOOT_CODE)
                {
                    if (serialPortx.BytesToRead == ACK_DATA_BYTE.Length)
                    {
                        serialPortx.Read(data, CMD_DATA_CNT, ACK_DATA_BYTE.Length);
                        CMD_DATA_CNT = 0;
                        CMD_CAMP_CNT = 0;
                        for (int i = 0; i < ACK_DATA_BYTE.Length; i++)
                        {
                            if (data[i] == ACK_DATA_BYTE[i])
                                CMD_CAMP_CNT++;
                            else
                                CMD_CAMP_CNT = 0;
                        }
                        if (CMD_CAMP_CNT == ACK_DATA_BYTE.Length)
                        {
                                     
                            // CntNum was already advanced by the frame just acknowledged, so
                            // reaching Len here means that frame was the last one. For a 1000-byte
                            // built-in radio file that is the second frame, at CntNum 1024.
                            if (DWNInfo.CntNum >= DWNInfo.Len)
                            {
                                DWNInfo.LastPage = true;
                                UpdateProcess.Step = ID_CMD_UPDATE_BOOT_FINISH;
                                Invoke((MethodInvoker)delegate
                                {
                                    radioButtonCTRL.Enabled = true;
                                    radioButtonINSIDE.Enabled = true;
                                    buttonUpdateStart.Enabled = true;
                                    progressBar1.Value = 0;
                                    labelTips.Visible = false;
                                });
                                DWNInfo.CntNum = 0;
                                UpdateProcess.IsSuccess = true;
                                // The receive thread ends here. Finishing the run is left to
                                // DownLoadBin, which sends FINISH because IsSuccess is set.
                                break;
                            }
                            DWNInfo.LastPage = false;
                            // More data remains, so the next cycle asks for a page again before
                            // sending the next frame.
                            UpdateProcess.Step = ID_CMD_UPDATE_BOOT_PAGE;
                            UpdateProcess.IsSuccess = true;

                            UpdateProcess.IsComplete = false;
                        }
                    }
                }
                else
                {
                    // Any other Step, such as IGNORE after the stop button, ends the receive loop
                    // and, through IsComplete, the other two loops as well.
                    UpdateProcess.IsComplete = true;
                }
            }
        }

        /// <summary>
        /// 下载bin文件
        /// </summary>
        /// <param name="msg"></param>
        private void DownLoadBin(object msg)
        {
            // Spins until IsComplete. It sends only when IsSuccess is set and the timeout has not
            // been reached.
            while (!UpdateProcess.IsComplete)
            {
                // TimeOutCnt starts at 1, and ProcessTimeOut adds one about every 100 ms while no
                // ack arrives, so 30 is reached after roughly three seconds.
                if ((UpdateProcess.IsSuccess == true) && (TimeOutCnt < 30))
                {
                    // The flag is cleared before the send, so an ack that comes back before Write
                    // returns still counts.
                    UpdateProcess.IsSuccess = false;
                    ProcessSendData();
                    // Reset after the send so the time spent writing a frame does not count toward
                    // the timeout.
                    TimeOutCnt = 1;
                }
                else if (TimeOutCnt >= 30)
                {
                    // IsComplete is set before the box appears, so the other loops stop while it
                    // is shown. Pressing OK runs the stop handler on the UI thread to reset the
                    // buttons and Step.
                    UpdateProcess.IsComplete = true;
                    Invoke((MethodInvoker)delegate
                    {
                        if (MessageBox.Show("更新超时，请重试！", "电台更新软件", MessageBoxButtons.OK, MessageBoxIcon.Warning) == DialogResult.OK)
                        {
                            buttonUpdataStop_Click(new object(), new EventArgs());
                        }
                    });
                }
            }
        }

        /// <summary>
        /// 通讯超时计时处理
        /// </summary>
        private void ProcessTimeOut()
        {
            // Runs alongside DownLoadBin for one run. It sleeps only while waiting for an ack, and
            // while IsSuccess is set it holds TimeOutCnt at 1.
            while (!UpdateProcess.IsComplete)
            {
                if (UpdateProcess.IsSuccess == false)
                {
                    TimeOutCnt++;
                    Thread.Sleep(100);
                }
                else
                {
                    TimeOutCnt = 1;
                }
            }
        }

        /// <summary>
        /// 开始下载事件
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonUpdateStart_Click(object sender, EventArgs e)
        {
            // Filter holds the type of the last file browsed. A .dwn file with the control board,
            // or a .upg file with the built-in radio, is refused before anything is sent.
            if (((radioButtonCTRL.Checked == true) && (OpenDWNFile.Filter == "(*.dwn)|*.dwn")) || ((radioButtonINSIDE.Checked == true) && (OpenDWNFile.Filter == "(*.upg)|*.upg")))
            {
                MessageBox.Show("升级目标与固件不匹配！", "电台更新软件",
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (serialPortx.IsOpen == false)
            {
                MessageBox.Show("串口未打开！", "电台更新软件",
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Cancelling here also closes the port, putting the buttons back into the closed-port
            // state.
            if (MessageBox.Show("确认串口参数设置正确？", "电台更新软件",
                                MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.OK)
            {
                buttonUpdataStop.Enabled = true;
                buttonUpdateStart.Enabled = false;
                buttonBrowse.Enabled = false;
                buttonOff.Enabled = false;
                UpdateProcess.Step = ID_CMD_UPDATE_BOOT_FIRST;

                if ((radioButtonCTRL.Checked == true || radioButtonINSIDE.Checked == true))
                {
                    radioButtonCTRL.Enabled = false;
                    radioButtonINSIDE.Enabled = false;
                    // Stale input is discarded because every ack check needs exactly the expected
                    // number of waiting bytes.
                    serialPortx.DiscardInBuffer();
                    labelTips.Visible = true;
                    labelProcess.Text = ((DWNInfo.CntNum * 100) / DWNInfo.Len).ToString()+"%";
                    labelTips.Text = "连接中....等待应答";
                    buttonUpdateStart.Enabled = false;
                    UpdateProcess.IsComplete = false;
                    // IsSuccess starts true so DownLoadBin's first pass sends the boot command at
                    // once. IsComplete starts false so all three new loops run.
                    UpdateProcess.IsSuccess = true;
                    UpdateProcess.IsReSend = false;
                    // All three are background threads, so they do not keep the process alive
                    // after the form closes.
                    Thread timeOutThread = new Thread(new ThreadStart(ProcessTimeOut));
                    timeOutThread.IsBackground = true;
                    timeOutThread.Start();
                    Thread downLoadThread = new Thread(new ParameterizedThreadStart(DownLoadBin));
                    downLoadThread.IsBackground = true;
                    downLoadThread.Start();
                    Thread recvThread = new Thread(new ThreadStart(ProcessRecvData));
                    recvThread.IsBackground = true;
                    recvThread.Start();
                }
                else
                {
                    MessageBox.Show("请勾选升级目标！", "电台更新软件",
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }


            }
            else
            {
                serialPortx.Close();
                labelSerialStatus.Text = "串口状态：已关闭 ";
                labelProcess.Text = ((DWNInfo.CntNum * 100) / DWNInfo.Len).ToString() + "%";
                buttonTurnOn.Enabled = true;
                buttonOff.Enabled = false;
                buttonBrowse.Enabled = true;
                comboBoxSerialPort.Enabled = true;
                comboBoxBaudRate.Enabled = true;
            }
        }
        /// <summary>
        /// 菜单栏
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void VersionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // AboutInfo is shown modally, with this form as its owner.
            AboutInfo helpinfo = new AboutInfo();
            helpinfo.ShowDialog(this);
        }
        /// <summary>
        /// 停止更新按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonUpdataStop_Click(object sender, EventArgs e)
        {
            // IsComplete ends the worker loops. The 100 ms sleep on the UI thread matches
            // ReadTimeout, so a thread blocked in ReadTo can return and see the flag before Step
            // is reset.
            radioButtonCTRL.Enabled = true;
            radioButtonINSIDE.Enabled = true;
            UpdateProcess.IsComplete = true;
            Thread.Sleep(100);
            DWNInfo.CntNum = 0;
            UpdateProcess.Step = ID_CMD_UPDATE_BOOT_IGNORE;
            buttonUpdateStart.Enabled = true;
            buttonUpdataStop.Enabled = false;
            buttonBrowse.Enabled = true;
            buttonOff.Enabled = true;
            labelTips.Visible = false;
            // CntNum was just set to 0, so this shows 0%.
            labelProcess.Text = ((DWNInfo.CntNum * 100) / DWNInfo.Len).ToString() + "%";
            progressBar1.Value = 0;

        }

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // serialPortx was created with this container, so disposing components also disposes
            // the port.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. comboBoxCheak, comboBoxStopBit and comboBoxDataBit start disabled
        /// with 无, 1.0 and 8, and the baud rate defaults to 115200. MinimumSize equals MaximumSize,
        /// so the window cannot be resized. serialPortx is added to components, which Dispose
        /// releases.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DianTai));
            this.groupBoxSerialSet = new System.Windows.Forms.GroupBox();
            this.labelSerialStatus = new System.Windows.Forms.Label();
            this.labelCheak = new System.Windows.Forms.Label();
            this.comboBoxCheak = new System.Windows.Forms.ComboBox();
            this.labelBaudRate = new System.Windows.Forms.Label();
            this.comboBoxBaudRate = new System.Windows.Forms.ComboBox();
            this.buttonOff = new System.Windows.Forms.Button();
            this.buttonTurnOn = new System.Windows.Forms.Button();
            this.labelStopBit = new System.Windows.Forms.Label();
            this.comboBoxStopBit = new System.Windows.Forms.ComboBox();
            this.labelDataBit = new System.Windows.Forms.Label();
            this.comboBoxDataBit = new System.Windows.Forms.ComboBox();
            this.labelSerialPort = new System.Windows.Forms.Label();
            this.comboBoxSerialPort = new System.Windows.Forms.ComboBox();
            this.groupBoxBrowse = new System.Windows.Forms.GroupBox();
            this.labelDWNBinFileSizeUnit = new System.Windows.Forms.Label();
            this.labelDWNBinFileSize = new System.Windows.Forms.Label();
            this.textBoxDWNBinFileSize = new System.Windows.Forms.TextBox();
            this.textBoxBrowse = new System.Windows.Forms.TextBox();
            this.buttonBrowse = new System.Windows.Forms.Button();
            this.groupBoxProcess = new System.Windows.Forms.GroupBox();
            this.labelProcess = new System.Windows.Forms.Label();
            this.buttonUpdataStop = new System.Windows.Forms.Button();
            this.labelTips = new System.Windows.Forms.Label();
            this.buttonUpdateStart = new System.Windows.Forms.Button();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.menuStripOption = new System.Windows.Forms.MenuStrip();
            this.ToolStripMenuItemOption = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemLanguage = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.VersionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.serialPortx = new System.IO.Ports.SerialPort(this.components);
            this.radioButtonCTRL = new System.Windows.Forms.RadioButton();
            this.radioButtonINSIDE = new System.Windows.Forms.RadioButton();
            this.groupBoxSerialSet.SuspendLayout();
            this.groupBoxBrowse.SuspendLayout();
            this.groupBoxProcess.SuspendLayout();
            this.menuStripOption.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxSerialSet
            // 
            this.groupBoxSerialSet.Controls.Add(this.labelSerialStatus);
            this.groupBoxSerialSet.Controls.Add(this.labelCheak);
            this.groupBoxSerialSet.Controls.Add(this.comboBoxCheak);
            this.groupBoxSerialSet.Controls.Add(this.labelBaudRate);
            this.groupBoxSerialSet.Controls.Add(this.comboBoxBaudRate);
            this.groupBoxSerialSet.Controls.Add(this.buttonOff);
            this.groupBoxSerialSet.Controls.Add(this.buttonTurnOn);
            this.groupBoxSerialSet.Controls.Add(this.labelStopBit);
            this.groupBoxSerialSet.Controls.Add(this.comboBoxStopBit);
            this.groupBoxSerialSet.Controls.Add(this.labelDataBit);
            this.groupBoxSerialSet.Controls.Add(this.comboBoxDataBit);
            this.groupBoxSerialSet.Controls.Add(this.labelSerialPort);
            this.groupBoxSerialSet.Controls.Add(this.comboBoxSerialPort);
            this.groupBoxSerialSet.Location = new System.Drawing.Point(13, 51);
            this.groupBoxSerialSet.Name = "groupBoxSerialSet";
            this.groupBoxSerialSet.Size = new System.Drawing.Size(178, 258);
            this.groupBoxSerialSet.TabIndex = 0;
            this.groupBoxSerialSet.TabStop = false;
            this.groupBoxSerialSet.Text = "串口设置";
            // 
            // labelSerialStatus
            // 
            this.labelSerialStatus.AutoSize = true;
            this.labelSerialStatus.Location = new System.Drawing.Point(13, 230);
            this.labelSerialStatus.Name = "labelSerialStatus";
            this.labelSerialStatus.Size = new System.Drawing.Size(89, 12);
            this.labelSerialStatus.TabIndex = 12;
            this.labelSerialStatus.Text = "串口状态：None";
            // 
            // labelCheak
            // 
            this.labelCheak.AutoSize = true;
            this.labelCheak.Location = new System.Drawing.Point(13, 150);
            this.labelCheak.Name = "labelCheak";
            this.labelCheak.Size = new System.Drawing.Size(53, 12);
            this.labelCheak.TabIndex = 11;
            this.labelCheak.Text = "校验位：";
            // 
            // comboBoxCheak
            // 
            this.comboBoxCheak.Enabled = false;
            this.comboBoxCheak.FormattingEnabled = true;
            this.comboBoxCheak.Items.AddRange(new object[] {
            "无",
            "奇校验",
            "偶校验"});
            this.comboBoxCheak.Location = new System.Drawing.Point(69, 147);
            this.comboBoxCheak.Name = "comboBoxCheak";
            this.comboBoxCheak.Size = new System.Drawing.Size(88, 20);
            this.comboBoxCheak.TabIndex = 10;
            this.comboBoxCheak.Text = "无";
            // 
            // labelBaudRate
            // 
            this.labelBaudRate.AutoSize = true;
            this.labelBaudRate.Location = new System.Drawing.Point(13, 65);
            this.labelBaudRate.Name = "labelBaudRate";
            this.labelBaudRate.Size = new System.Drawing.Size(53, 12);
            this.labelBaudRate.TabIndex = 9;
            this.labelBaudRate.Text = "波特率：";
            // 
            // comboBoxBaudRate
            // 
            this.comboBoxBaudRate.FormattingEnabled = true;
            this.comboBoxBaudRate.Items.AddRange(new object[] {
            "9600",
            "19200",
            "38400",
            "115200"});
            this.comboBoxBaudRate.Location = new System.Drawing.Point(69, 62);
            this.comboBoxBaudRate.Name = "comboBoxBaudRate";
            this.comboBoxBaudRate.Size = new System.Drawing.Size(88, 20);
            this.comboBoxBaudRate.TabIndex = 8;
            this.comboBoxBaudRate.Text = "115200";
            // 
            // buttonOff
            // 
            this.buttonOff.Enabled = false;
            this.buttonOff.Location = new System.Drawing.Point(93, 188);
            this.buttonOff.Name = "buttonOff";
            this.buttonOff.Size = new System.Drawing.Size(75, 23);
            this.buttonOff.TabIndex = 7;
            this.buttonOff.Text = "关闭串口";
            this.buttonOff.UseVisualStyleBackColor = true;
            this.buttonOff.Click += new System.EventHandler(this.buttonOff_Click);
            // 
            // buttonTurnOn
            // 
            this.buttonTurnOn.Location = new System.Drawing.Point(9, 188);
            this.buttonTurnOn.Name = "buttonTurnOn";
            this.buttonTurnOn.Size = new System.Drawing.Size(75, 23);
            this.buttonTurnOn.TabIndex = 6;
            this.buttonTurnOn.Text = "打开串口";
            this.buttonTurnOn.UseVisualStyleBackColor = true;
            this.buttonTurnOn.Click += new System.EventHandler(this.buttonTurnOn_Click);
            // 
            // labelStopBit
            // 
            this.labelStopBit.AutoSize = true;
            this.labelStopBit.Location = new System.Drawing.Point(13, 120);
            this.labelStopBit.Name = "labelStopBit";
            this.labelStopBit.Size = new System.Drawing.Size(53, 12);
            this.labelStopBit.TabIndex = 5;
            this.labelStopBit.Text = "停止位：";
            // 
            // comboBoxStopBit
            // 
            this.comboBoxStopBit.Enabled = false;
            this.comboBoxStopBit.FormattingEnabled = true;
            this.comboBoxStopBit.Items.AddRange(new object[] {
            "1.0",
            "1.5",
            "2.0"});
            this.comboBoxStopBit.Location = new System.Drawing.Point(69, 117);
            this.comboBoxStopBit.Name = "comboBoxStopBit";
            this.comboBoxStopBit.Size = new System.Drawing.Size(88, 20);
            this.comboBoxStopBit.TabIndex = 4;
            this.comboBoxStopBit.Text = "1.0";
            // 
            // labelDataBit
            // 
            this.labelDataBit.AutoSize = true;
            this.labelDataBit.Location = new System.Drawing.Point(13, 92);
            this.labelDataBit.Name = "labelDataBit";
            this.labelDataBit.Size = new System.Drawing.Size(53, 12);
            this.labelDataBit.TabIndex = 3;
            this.labelDataBit.Text = "数据位：";
            // 
            // comboBoxDataBit
            // 
            this.comboBoxDataBit.Enabled = false;
            this.comboBoxDataBit.FormattingEnabled = true;
            this.comboBoxDataBit.Items.AddRange(new object[] {
            "6",
            "7",
            "8"});
            this.comboBoxDataBit.Location = new System.Drawing.Point(69, 89);
            this.comboBoxDataBit.Name = "comboBoxDataBit";
            this.comboBoxDataBit.Size = new System.Drawing.Size(88, 20);
            this.comboBoxDataBit.TabIndex = 2;
            this.comboBoxDataBit.Text = "8";
            // 
            // labelSerialPort
            // 
            this.labelSerialPort.AutoSize = true;
            this.labelSerialPort.Location = new System.Drawing.Point(13, 36);
            this.labelSerialPort.Name = "labelSerialPort";
            this.labelSerialPort.Size = new System.Drawing.Size(53, 12);
            this.labelSerialPort.TabIndex = 1;
            this.labelSerialPort.Text = "串口号：";
            // 
            // comboBoxSerialPort
            // 
            this.comboBoxSerialPort.FormattingEnabled = true;
            this.comboBoxSerialPort.Location = new System.Drawing.Point(69, 33);
            this.comboBoxSerialPort.Name = "comboBoxSerialPort";
            this.comboBoxSerialPort.Size = new System.Drawing.Size(88, 20);
            this.comboBoxSerialPort.TabIndex = 0;
            // 
            // groupBoxBrowse
            // 
            this.groupBoxBrowse.Controls.Add(this.labelDWNBinFileSizeUnit);
            this.groupBoxBrowse.Controls.Add(this.labelDWNBinFileSize);
            this.groupBoxBrowse.Controls.Add(this.textBoxDWNBinFileSize);
            this.groupBoxBrowse.Controls.Add(this.textBoxBrowse);
            this.groupBoxBrowse.Controls.Add(this.buttonBrowse);
            this.groupBoxBrowse.Location = new System.Drawing.Point(197, 51);
            this.groupBoxBrowse.Name = "groupBoxBrowse";
            this.groupBoxBrowse.Size = new System.Drawing.Size(459, 127);
            this.groupBoxBrowse.TabIndex = 1;
            this.groupBoxBrowse.TabStop = false;
            this.groupBoxBrowse.Text = "打开文件";
            // 
            // labelDWNBinFileSizeUnit
            // 
            this.labelDWNBinFileSizeUnit.AutoSize = true;
            this.labelDWNBinFileSizeUnit.Location = new System.Drawing.Point(177, 40);
            this.labelDWNBinFileSizeUnit.Name = "labelDWNBinFileSizeUnit";
            this.labelDWNBinFileSizeUnit.Size = new System.Drawing.Size(29, 12);
            this.labelDWNBinFileSizeUnit.TabIndex = 13;
            this.labelDWNBinFileSizeUnit.Text = "字节";
            // 
            // labelDWNBinFileSize
            // 
            this.labelDWNBinFileSize.AutoSize = true;
            this.labelDWNBinFileSize.Location = new System.Drawing.Point(14, 40);
            this.labelDWNBinFileSize.Name = "labelDWNBinFileSize";
            this.labelDWNBinFileSize.Size = new System.Drawing.Size(65, 12);
            this.labelDWNBinFileSize.TabIndex = 12;
            this.labelDWNBinFileSize.Text = "文件大小：";
            // 
            // textBoxDWNBinFileSize
            // 
            this.textBoxDWNBinFileSize.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textBoxDWNBinFileSize.Location = new System.Drawing.Point(81, 35);
            this.textBoxDWNBinFileSize.Name = "textBoxDWNBinFileSize";
            this.textBoxDWNBinFileSize.ReadOnly = true;
            this.textBoxDWNBinFileSize.Size = new System.Drawing.Size(92, 23);
            this.textBoxDWNBinFileSize.TabIndex = 11;
            this.textBoxDWNBinFileSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBoxBrowse
            // 
            this.textBoxBrowse.Location = new System.Drawing.Point(16, 78);
            this.textBoxBrowse.Name = "textBoxBrowse";
            this.textBoxBrowse.ReadOnly = true;
            this.textBoxBrowse.Size = new System.Drawing.Size(321, 21);
            this.textBoxBrowse.TabIndex = 1;
            // 
            // buttonBrowse
            // 
            this.buttonBrowse.Location = new System.Drawing.Point(366, 76);
            this.buttonBrowse.Name = "buttonBrowse";
            this.buttonBrowse.Size = new System.Drawing.Size(75, 23);
            this.buttonBrowse.TabIndex = 0;
            this.buttonBrowse.Text = "打开文件";
            this.buttonBrowse.UseVisualStyleBackColor = true;
            this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
            // 
            // groupBoxProcess
            // 
            this.groupBoxProcess.Controls.Add(this.labelProcess);
            this.groupBoxProcess.Controls.Add(this.buttonUpdataStop);
            this.groupBoxProcess.Controls.Add(this.labelTips);
            this.groupBoxProcess.Controls.Add(this.buttonUpdateStart);
            this.groupBoxProcess.Controls.Add(this.progressBar1);
            this.groupBoxProcess.Location = new System.Drawing.Point(197, 184);
            this.groupBoxProcess.Name = "groupBoxProcess";
            this.groupBoxProcess.Size = new System.Drawing.Size(459, 125);
            this.groupBoxProcess.TabIndex = 2;
            this.groupBoxProcess.TabStop = false;
            this.groupBoxProcess.Text = "更新进度";
            // 
            // labelProcess
            // 
            this.labelProcess.AutoSize = true;
            this.labelProcess.Location = new System.Drawing.Point(339, 67);
            this.labelProcess.Name = "labelProcess";
            this.labelProcess.Size = new System.Drawing.Size(17, 12);
            this.labelProcess.TabIndex = 4;
            this.labelProcess.Text = "0%";
            this.labelProcess.Visible = false;
            // 
            // buttonUpdataStop
            // 
            this.buttonUpdataStop.Enabled = false;
            this.buttonUpdataStop.Location = new System.Drawing.Point(369, 96);
            this.buttonUpdataStop.Name = "buttonUpdataStop";
            this.buttonUpdataStop.Size = new System.Drawing.Size(75, 23);
            this.buttonUpdataStop.TabIndex = 3;
            this.buttonUpdataStop.Text = "停止更新";
            this.buttonUpdataStop.UseVisualStyleBackColor = true;
            this.buttonUpdataStop.Click += new System.EventHandler(this.buttonUpdataStop_Click);
            // 
            // labelTips
            // 
            this.labelTips.AutoSize = true;
            this.labelTips.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelTips.Location = new System.Drawing.Point(12, 29);
            this.labelTips.Name = "labelTips";
            this.labelTips.Size = new System.Drawing.Size(94, 21);
            this.labelTips.TabIndex = 2;
            this.labelTips.Text = "更新提示";
            this.labelTips.Visible = false;
            // 
            // buttonUpdateStart
            // 
            this.buttonUpdateStart.Enabled = false;
            this.buttonUpdateStart.Location = new System.Drawing.Point(369, 61);
            this.buttonUpdateStart.Name = "buttonUpdateStart";
            this.buttonUpdateStart.Size = new System.Drawing.Size(75, 23);
            this.buttonUpdateStart.TabIndex = 1;
            this.buttonUpdateStart.Text = "开始更新";
            this.buttonUpdateStart.UseVisualStyleBackColor = true;
            this.buttonUpdateStart.Click += new System.EventHandler(this.buttonUpdateStart_Click);
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(16, 64);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(321, 18);
            this.progressBar1.TabIndex = 0;
            // 
            // menuStripOption
            // 
            this.menuStripOption.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemOption,
            this.ToolStripMenuItemHelp});
            this.menuStripOption.Location = new System.Drawing.Point(0, 0);
            this.menuStripOption.Name = "menuStripOption";
            this.menuStripOption.Size = new System.Drawing.Size(667, 25);
            this.menuStripOption.TabIndex = 4;
            this.menuStripOption.Text = "menuStrip1";
            // 
            // ToolStripMenuItemOption
            // 
            this.ToolStripMenuItemOption.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemLanguage});
            this.ToolStripMenuItemOption.Image = ((System.Drawing.Image)(resources.GetObject("ToolStripMenuItemOption.Image")));
            this.ToolStripMenuItemOption.Name = "ToolStripMenuItemOption";
            this.ToolStripMenuItemOption.Size = new System.Drawing.Size(114, 21);
            this.ToolStripMenuItemOption.Text = "选项[Options]";
            // 
            // ToolStripMenuItemLanguage
            // 
            this.ToolStripMenuItemLanguage.Image = ((System.Drawing.Image)(resources.GetObject("ToolStripMenuItemLanguage.Image")));
            this.ToolStripMenuItemLanguage.Name = "ToolStripMenuItemLanguage";
            this.ToolStripMenuItemLanguage.Size = new System.Drawing.Size(165, 22);
            this.ToolStripMenuItemLanguage.Text = "语言[Language]";
            // 
            // ToolStripMenuItemHelp
            // 
            this.ToolStripMenuItemHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.VersionToolStripMenuItem});
            this.ToolStripMenuItemHelp.Image = ((System.Drawing.Image)(resources.GetObject("ToolStripMenuItemHelp.Image")));
            this.ToolStripMenuItemHelp.Name = "ToolStripMenuItemHelp";
            this.ToolStripMenuItemHelp.Size = new System.Drawing.Size(95, 21);
            this.ToolStripMenuItemHelp.Text = "帮助[Help]";
            // 
            // VersionToolStripMenuItem
            // 
            this.VersionToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("VersionToolStripMenuItem.Image")));
            this.VersionToolStripMenuItem.Name = "VersionToolStripMenuItem";
            this.VersionToolStripMenuItem.Size = new System.Drawing.Size(176, 22);
            this.VersionToolStripMenuItem.Text = "版本信息[Version]";
            this.VersionToolStripMenuItem.Click += new System.EventHandler(this.VersionToolStripMenuItem_Click);
            // 
            // radioButtonCTRL
            // 
            this.radioButtonCTRL.AutoSize = true;
            this.radioButtonCTRL.Location = new System.Drawing.Point(489, 28);
            this.radioButtonCTRL.Name = "radioButtonCTRL";
            this.radioButtonCTRL.Size = new System.Drawing.Size(59, 16);
            this.radioButtonCTRL.TabIndex = 5;
            this.radioButtonCTRL.TabStop = true;
            this.radioButtonCTRL.Text = "控制板";
            this.radioButtonCTRL.UseVisualStyleBackColor = true;
            // 
            // radioButtonINSIDE
            // 
            this.radioButtonINSIDE.AutoSize = true;
            this.radioButtonINSIDE.Location = new System.Drawing.Point(567, 29);
            this.radioButtonINSIDE.Name = "radioButtonINSIDE";
            this.radioButtonINSIDE.Size = new System.Drawing.Size(71, 16);
            this.radioButtonINSIDE.TabIndex = 6;
            this.radioButtonINSIDE.TabStop = true;
            this.radioButtonINSIDE.Text = "内置电台\r\n";
            this.radioButtonINSIDE.UseVisualStyleBackColor = true;
            // 
            // DianTai
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(667, 332);
            this.Controls.Add(this.radioButtonINSIDE);
            this.Controls.Add(this.radioButtonCTRL);
            this.Controls.Add(this.groupBoxProcess);
            this.Controls.Add(this.groupBoxBrowse);
            this.Controls.Add(this.groupBoxSerialSet);
            this.Controls.Add(this.menuStripOption);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStripOption;
            this.MaximumSize = new System.Drawing.Size(683, 370);
            this.MinimumSize = new System.Drawing.Size(683, 370);
            this.Name = "DianTai";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "跳频电台软件升级工具V001.00.00";
            this.groupBoxSerialSet.ResumeLayout(false);
            this.groupBoxSerialSet.PerformLayout();
            this.groupBoxBrowse.ResumeLayout(false);
            this.groupBoxBrowse.PerformLayout();
            this.groupBoxProcess.ResumeLayout(false);
            this.groupBoxProcess.PerformLayout();
            this.menuStripOption.ResumeLayout(false);
            this.menuStripOption.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
