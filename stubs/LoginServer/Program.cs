// Stand-in for the game's login server, which is not in this source.
// Listens on 127.0.0.1 on the port given on the command line and answers one text line with one:
// "Register#Username#Password#Email" registers a new username, "Login#Username#Password" logs a
// known user in with a new session key. Accounts are kept in memory only.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;

namespace LoginServer
{
    internal class Program
    {
        private static Dictionary<string, string> Accounts = new Dictionary<string, string>();

        private static void Main(string[] Args)
        {
            TcpListener Listener = new TcpListener(IPAddress.Loopback, int.Parse(Args[0]));
            Listener.Start();
            while (true)
            {
                try
                {
                    using (TcpClient Connection = Listener.AcceptTcpClient())
                    using (StreamReader Reader = new StreamReader(Connection.GetStream()))
                    using (StreamWriter Writer = new StreamWriter(Connection.GetStream()) { AutoFlush = true })
                    {
                        Writer.WriteLine(Answer((Reader.ReadLine() ?? string.Empty).Split('#')));
                    }
                }
                catch (IOException)
                {
                }
            }
        }

        private static string Answer(string[] Request)
        {
            if (Request[0] == "Register" && Request.Length == 4)
            {
                if (Accounts.ContainsKey(Request[1]))
                {
                    return "Register#Username is already taken!";
                }
                Accounts.Add(Request[1], Request[2]);
                return "Register#Account has been registered!";
            }
            string Password;
            if (Request[0] == "Login" && Request.Length == 3 && Accounts.TryGetValue(Request[1], out Password) && Password == Request[2])
            {
                return string.Format("Login#All Good!#{0}", Guid.NewGuid().ToString("N"));
            }
            return "Login#Wrong username or password!";
        }
    }
}
