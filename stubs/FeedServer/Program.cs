// Stand-in for the results feed server, which can't be had. Listens on 127.0.0.1, checks the login, and
// on [L;0;x] or [A;0;x] sends the reports of a text file (one report a line), then the lines appended to
// it later, until the client sends [F;a]E2 or disconnects. Prints what it receives.
// Usage: mono FeedServer.exe <port> <login> <password> <reports file>
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace FeedServer
{
    static class Program
    {
        static void Main(string[] args)
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
            listener.Start();
            Console.WriteLine("Listening on 127.0.0.1:{0}", args[0]);
            while (true)
            {
                using (TcpClient client = listener.AcceptTcpClient())
                {
                    Console.WriteLine("Client connected");
                    Serve(client, args[1], args[2], args[3]);
                    Console.WriteLine("Client disconnected");
                }
            }
        }

        static void Serve(TcpClient client, string login, string password, string reportsFile)
        {
            NetworkStream stream = client.GetStream();
            byte[] data = new byte[4096];
            string received = string.Empty;
            bool loggedIn = false;
            int sent = -1; // characters of the reports file sent; -1 until the reports are asked for

            while (true)
            {
                if (client.Available > 0)
                    received += Encoding.ASCII.GetString(data, 0, stream.Read(data, 0, data.Length));
                else if (client.Client.Poll(0, SelectMode.SelectRead))
                    return; // readable with nothing to read: the client has gone

                int end;
                while ((end = received.IndexOf('\n')) >= 0)
                {
                    string line = received.Substring(0, end).Trim();
                    received = received.Substring(end + 1);
                    Console.WriteLine("Received: {0}", line);

                    if (line.StartsWith("[I;"))
                    {
                        string[] fields = line.Split(';');
                        loggedIn = fields.Length > 2 && fields[1] == login && fields[2] == password;
                        Send(stream, loggedIn ? "[I;OK]\r\n" : "[I;Login refused]\r\n");
                        if (!loggedIn)
                            return;
                    }
                    else if (loggedIn && (line == "[L;0;x]" || line == "[A;0;x]"))
                        sent = 0;
                    else if (line == "[F;a]E2")
                        return;
                }

                if (sent >= 0)
                {
                    // Only whole lines are sent, so a line being appended waits for its end.
                    string reports = File.ReadAllText(reportsFile);
                    int whole = reports.LastIndexOf('\n') + 1;
                    if (whole > sent)
                    {
                        Send(stream, reports.Substring(sent, whole - sent));
                        sent = whole;
                    }
                }
                Thread.Sleep(100);
            }
        }

        static void Send(NetworkStream stream, string text)
        {
            byte[] bytes = Encoding.ASCII.GetBytes(text);
            stream.Write(bytes, 0, bytes.Length);
        }
    }
}
