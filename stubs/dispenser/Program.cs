// Stand-in for the GARSATRO ball dispensers, which this machine lacks. It opens one end of a
// pseudo-terminal pair made by socat (the communicator opens the other end as its comm port)
// and answers as dispensers 1..8 in the communicator's framing (see SparrowComms.Frame).
// Lines typed on its input:
//   card|pin|voucher|barcode <dispenser> <button> <number>   present it; reported on the next poll
//   fault <dispenser> <code>                                 set the status (2 hex digits, 00 clears)
// It prints each message it receives (a dispenser's status requests only the first time).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;

static class Program
{
    const int StatusRequest = 1, AcknowledeCardKeypad = 2, ReadActivityLog = 7;
    static readonly object Lock = new object();
    static readonly string[] Presented = new string[9];
    static readonly int[] Fault = new int[9];
    static readonly bool[] Polled = new bool[9];
    static readonly List<string>[] ActivityLog = new List<string>[9];

    static int Main(string[] args)
    {
        if (args.Length != 1)
        {
            Console.WriteLine("usage: mono Dispenser.exe <pty end, e.g. /tmp/dispenser>");
            return 2;
        }
        for (int n = 1; n <= 8; n++)
            ActivityLog[n] = new List<string>();
        FileStream port = new FileStream(args[0], FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1);
        new Thread(() => Answer(port)) { IsBackground = true }.Start();
        Console.WriteLine("Dispensers 1-8 on " + args[0] + ". Type: card|pin|voucher|barcode <dispenser> <button> <number>, or fault <dispenser> <hex code>");
        string line;
        while ((line = Console.ReadLine()) != null)
            Command(line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
        return 0;
    }

    static void Command(string[] words)
    {
        int n, button;
        string[] kinds = { "card", "pin", "voucher", "barcode" };
        lock (Lock)
        {
            if (words.Length == 4 && Array.IndexOf(kinds, words[0]) >= 0 && int.TryParse(words[1], out n) && n >= 1 && n <= 8
                && int.TryParse(words[2], out button) && button >= 1 && button <= 9)
            {
                Presented[n] = char.ToUpper(words[0][0]) + words[2] + words[3];
                string entry = words[0] + " " + words[3] + " presented, button " + button;
                ActivityLog[n].Add(DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss ") + entry);
                Console.WriteLine("dispenser " + n + ": " + entry);
            }
            else if (words.Length == 3 && words[0] == "fault" && int.TryParse(words[1], out n) && n >= 1 && n <= 8
                && int.TryParse(words[2], NumberStyles.HexNumber, null, out Fault[n]))
                Console.WriteLine("dispenser " + n + ": status " + Fault[n].ToString("X2"));
            else if (words.Length > 0)
                Console.WriteLine("not understood");
        }
    }

    static string Frame(int address, int code, string data)
    {
        string body = address.ToString("00") + code.ToString("X2") + data + "\x03";
        return "\x02" + body + BlockCheck(body);
    }

    static string BlockCheck(string body)
    {
        int bcc = 0;
        foreach (char c in body)
            bcc ^= c;
        return bcc.ToString("X2");
    }

    static void Answer(FileStream port)
    {
        StringBuilder received = new StringBuilder();
        byte[] buffer = new byte[256];
        int count;
        while ((count = port.Read(buffer, 0, buffer.Length)) > 0)
        {
            received.Append(Encoding.ASCII.GetString(buffer, 0, count));
            string text = received.ToString();
            int start, end;
            while ((start = text.IndexOf('\x02')) >= 0 && (end = text.IndexOf('\x03', start)) >= 0 && text.Length >= end + 3)
            {
                string frame = text.Substring(start, end + 3 - start);
                text = text.Substring(end + 3);
                string reply = Reply(frame);
                if (reply != null)
                {
                    byte[] bytes = Encoding.ASCII.GetBytes(reply);
                    port.Write(bytes, 0, bytes.Length);
                    port.Flush();
                }
            }
            received.Clear().Append(text);
        }
    }

    static string Reply(string frame)
    {
        string body = frame.Substring(1, frame.Length - 3);
        int n, code;
        if (BlockCheck(body) != frame.Substring(frame.Length - 2) || !int.TryParse(body.Substring(0, 2), out n) || n < 1 || n > 8
            || !int.TryParse(body.Substring(2, 2), NumberStyles.HexNumber, null, out code))
        {
            Console.WriteLine("bad message: " + frame);
            return null;
        }
        string data = body.Substring(4, body.Length - 5);
        lock (Lock)
        {
            if (code != StatusRequest || !Polled[n])
                Console.WriteLine("dispenser " + n + " <- message " + code + " " + data);
            Polled[n] = true;
            if (code == ReadActivityLog)
            {
                int record = int.Parse(data);
                string entry = record >= 1 && record <= ActivityLog[n].Count ? ActivityLog[n][record - 1] : "";
                return Frame(n, code, ActivityLog[n].Count.ToString("0000") + entry);
            }
            if (code == AcknowledeCardKeypad)
            {
                bool open = data == "0001";
                Console.WriteLine("dispenser " + n + ": " + (open ? "gate opened, delivering balls" : "refused, gate kept shut"));
                ActivityLog[n].Add(DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss ") + (open ? "delivery" : "refused"));
            }
            string status = "V1.0" + "01" + "00" + n.ToString("X2") + (Fault[n] & 0xFF).ToString("X2");
            status += Presented[n];
            Presented[n] = null;
            return Frame(n, code, status);
        }
    }
}
