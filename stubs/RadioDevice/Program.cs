// Stand-in for the radio at the far end of the serial line. It plays one device, a control board
// (ctrl, 256-byte pages) or a built-in radio (inside, 512-byte pages), answers DianTai's upgrade
// commands as that device would, at once, and at the finish command ("ISP finish", the bytes of
// CMD_FINISH_BYTE) writes the image it received to a file. A command counts only when nothing
// else came before it since the last one, so stray bytes on the line leave it unanswered.
// Usage: mono RadioDevice.exe ctrl|inside PORT IMAGE
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Text;

namespace RadioDevice
{
    static class Program
    {
        static SerialPort port;
        static bool inside;
        static int page;

        static bool FrameIsGood(byte[] frame)
        {
            int sum = 0;
            for (int i = 0; i < page; i++)
                sum += inside ? frame[i] ^ 0x33 : frame[i];
            bool good = frame[page] == (byte)(sum >> 8) && frame[page + 1] == (byte)sum;
            return inside ? good && frame[page + 2] == 0x03 : good;
        }

        static void Main(string[] args)
        {
            inside = args[0] == "inside";
            page = inside ? 512 : 256;
            var image = new List<byte>();
            var command = new StringBuilder();
            int boots = 0;
            port = new SerialPort(args[1], 115200);
            port.Open();
            port.DiscardInBuffer();
            Console.WriteLine(args[0] + " on " + args[1]);
            while (true)
            {
                command.Append((char)port.ReadByte());
                string text = command.ToString();
                if (text == "@$*%&#'\"")
                {
                    boots++;
                    Console.WriteLine("boot " + boots);
                    port.Write(inside && boots == 2 ? "\r\nACK\r\ninto boot\r\n" : "\r\nACK");
                }
                else if (text == "boot_start")
                {
                    Console.WriteLine("boot_start");
                    image.Clear();
                    port.Write("\r\nboot start\r\n");
                }
                else if (text == "write page")
                {
                    Console.WriteLine("write page");
                    port.Write("\r\nget page\r\n");
                    // A frame is the page, two sum bytes and, from a built-in radio, a stop byte.
                    byte[] frame = new byte[inside ? page + 3 : page + 2];
                    for (int read = 0; read < frame.Length; )
                        read += port.Read(frame, read, frame.Length - read);
                    if (FrameIsGood(frame))
                    {
                        image.AddRange(new ArraySegment<byte>(frame, 0, page));
                        Console.WriteLine("page " + image.Count / page + " write OK");
                        port.Write("\r\nwrite OK\r\n");
                    }
                    else
                        Console.WriteLine("page with a wrong sum, no answer");
                }
                else if (text == "ISP finish")
                {
                    File.WriteAllBytes(args[2], image.ToArray());
                    Console.WriteLine("ISP finish: " + image.Count + " bytes written to " + args[2]);
                    boots = 0;
                }
                else
                    continue;
                command.Clear();
            }
        }
    }
}
