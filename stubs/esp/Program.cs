// Stand-in for the E-S-P range-card server, which this machine lacks. A TCP server on 127.0.0.1
// that holds range cards and PINs from a data file (cards.txt) and answers the communicator's
// requests in its framing: a two-byte length, the message number (\0\x4), then Name=value& fields.
//   ValidateRangeId: good with name, balance and issue groups, or refused for an unknown reference.
//   SetRangeUsage:   takes the chosen group's price off the balance, or refuses a balance short of it.
// It prints each request and its answer. Usage: mono EspServer.exe <port> [data file]
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;

static class Program
{
    class Card
    {
        public string Name;
        public decimal Balance;
        public List<string[]> Groups = new List<string[]>();   // price, number of balls
    }

    static readonly Dictionary<string, Card> Cards = new Dictionary<string, Card>();

    static int Main(string[] args)
    {
        if (args.Length < 1)
        {
            Console.WriteLine("usage: mono EspServer.exe <port> [data file]");
            return 2;
        }
        string file = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "cards.txt");
        foreach (string line in File.ReadAllLines(file).Where(l => l.Trim() != "" && !l.StartsWith("#")))
        {
            string[] parts = line.Split('|');
            Card card = new Card { Name = parts[1], Balance = decimal.Parse(parts[2], CultureInfo.InvariantCulture) };
            foreach (string group in parts[3].Split(','))
                card.Groups.Add(group.Split(':'));
            Cards[parts[0]] = card;
        }
        TcpListener listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
        listener.Start();
        Console.WriteLine("E-S-P stand-in on 127.0.0.1:" + args[0] + " with " + Cards.Count + " cards from " + file);
        while (true)
        {
            TcpClient client = listener.AcceptTcpClient();
            new Thread(() => Serve(client)) { IsBackground = true }.Start();
        }
    }

    static void Serve(TcpClient client)
    {
        using (client)
        {
            NetworkStream stream = client.GetStream();
            byte[] head = new byte[2];
            while (ReadAll(stream, head))
            {
                byte[] rest = new byte[head[0] * 256 + head[1] - 2];
                if (!ReadAll(stream, rest))
                    return;
                string request = new string(rest.Select(b => (char)b).ToArray());
                Dictionary<string, string> fields = request.Substring(2).Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(f => f.Split(new[] { '=' }, 2)).ToDictionary(f => f[0], f => f.Length > 1 ? f[1] : "");
                Console.WriteLine("request: " + request.Substring(2));
                string answer;
                lock (Cards)
                    answer = Answer(fields);
                Console.WriteLine("answer:  " + answer);
                answer = "\0\x4" + answer;
                int length = answer.Length + 2;
                byte[] bytes = ((char)(length / 256) + ((char)(length % 256)).ToString() + answer).Select(c => (byte)c).ToArray();
                stream.Write(bytes, 0, bytes.Length);
            }
        }
    }

    static bool ReadAll(NetworkStream stream, byte[] buffer)
    {
        for (int read = 0, count; read < buffer.Length; read += count)
        {
            count = stream.Read(buffer, read, buffer.Length - read);
            if (count == 0)
                return false;
        }
        return true;
    }

    static string Answer(Dictionary<string, string> fields)
    {
        string reference = fields["Reference"];
        Card card;
        if (!Cards.TryGetValue(reference, out card))
            return Refuse("Unknown card " + reference);
        if (fields["Command"] == "SetRangeUsage")
        {
            int group;
            if (!int.TryParse(fields["IssueGroup"], out group) || group < 1 || group > card.Groups.Count)
                return Refuse("No issue group " + fields["IssueGroup"]);
            decimal price = decimal.Parse(card.Groups[group - 1][0], CultureInfo.InvariantCulture);
            if (card.Balance < price)
                return Refuse("Insufficient balance " + card.Balance.ToString("0.00", CultureInfo.InvariantCulture));
            card.Balance -= price;
            Console.WriteLine("usage recorded: " + reference + " group " + group + " " + price.ToString("0.00", CultureInfo.InvariantCulture));
        }
        return "Rangeok=True&ErrorDescription=&CardBalance=" + card.Balance.ToString("0.00", CultureInfo.InvariantCulture)
            + "&CustomerName=" + card.Name + "&CardNumber=" + reference + "&"
            + string.Concat(card.Groups.Select(g => "IssueGroup=" + g[0] + "," + g[1] + "&"));
    }

    static string Refuse(string reason)
    {
        return "Rangeok=False&ErrorDescription=" + reason + "&";
    }
}
