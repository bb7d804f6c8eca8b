/*
 * Reads a text file, keeps the digits 0 to 3 that follow a "Channel symbols:" line up to the next
 * blank line, and prints them as packed hex byte values. FillBuffer collects the symbol string and
 * MsgToBytes packs it, four base-4 symbols per byte.
 */
using System;

namespace wsprMsgConv
{
    class Program
    {
        static void Main(string[] args)
        {
            if (args.GetLength(0) != 1)
            {
                System.Console.WriteLine("Enter filename of file (output of WSPRcode.exe)");
                return;
            }
            System.Console.Write(MsgToBytes(FillBuffer(args[0])));

        }
        static string FillBuffer(string filename)
        {
            string Symbols = "";
            String Line;
            bool RecordSoFar=false;
            System.IO.TextReader fl = new System.IO.StreamReader(filename);
            Line = fl.ReadLine();
            while (Line != null)
            {
                // Nothing is taken from the header line itself, because the next line is read
                // straight away.
                if ((Line.IndexOf("Channel symbols:")) >= 0)
                {
                    RecordSoFar = true;
                    Line = fl.ReadLine();
                }
                else
                {
                    if (RecordSoFar)
                    {
                        // A blank line ends recording and holds no symbols to add.
                        if (Line.Trim().Length <= 0)
                        {
                            RecordSoFar = false;
                        }
                        for (int ChrX = 0; ChrX < Line.Length; ChrX++)
                        {
                            char TmpChr = Line[ChrX];
                            // Only '0' to '3' are kept, so spaces and other characters are
                            // dropped.
                            if (TmpChr >= '0' && TmpChr <= '3')
                            {
                                Symbols += TmpChr;
                            }
                        }
                    }
                    Line = fl.ReadLine();
                }
            }
            fl.Close();
            return Symbols;
        }
        static string MsgToBytes(string msg)
        {
            // Any other count returns null, for which Main prints nothing.
            if (msg.Length != 162)
            {
                return null; // Framing error
            }
            msg += "00"; // Add two extra symbols to make divisible by 4
            string HexBytes = "";
            // 164 symbols make 41 groups of four, giving 41 values.
            for (int X = 0; X < 164; X += 4)
            {
                int tmp = 0;
                for (int Y = 0; Y < 4; Y++)
                {
                    // Reads four symbols as base 4, so "1230" gives ((1*4+2)*4+3)*4+0 = 108,
                    // printed "0x6c".
                    tmp = tmp * 4 + (msg[X + Y] - 0x30);
                }
                HexBytes += ("0x" + tmp.ToString("x") + ", ");
            }
            return HexBytes;

        }
    }
}
