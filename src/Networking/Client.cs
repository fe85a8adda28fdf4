/*
 * Sends one '#'-separated line to the login server on a thread-pool thread and hands one reply
 * line to Completed. The public methods only format the message and name the request. Send opens a
 * new connection for every request, and on any failure it reports 'Request#error text' instead, so
 * a reply of the same shape always arrives.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Threading;

namespace Launcher_Client.Networking
{
    internal class Client
    {
        public event Action<string> Completed;

        public void SendLogin(string Username, string Password)
        {
            this.Send("Login", string.Format("Login#{0}#{1}", Username, Password));
        }

        public void SendRegister(string Username, string Password, string Email)
        {
            this.Send("Register", string.Format("Register#{0}#{1}#{2}", Username, Password, Email));
        }

        private void Send(string Request, string Message)
        {
            ThreadPool.QueueUserWorkItem(State =>
            {
                string ServerMessage;
                try
                {
                    // Host and port are read from settings on every send, so a changed setting
                    // applies to the next request; the tests rely on this when they swap the port.
                    using (TcpClient Connection = new TcpClient(Properties.Settings.Default.LoginHost, Properties.Settings.Default.LoginPort))
                    using (StreamReader Reader = new StreamReader(Connection.GetStream()))
                    using (StreamWriter Writer = new StreamWriter(Connection.GetStream()) { AutoFlush = true })
                    {
                        Writer.WriteLine(Message);
                        ServerMessage = Reader.ReadLine();
                    }
                }
                catch (Exception Error)
                {
                    ServerMessage = string.Format("{0}#{1}", Request, Error.Message);
                }
                this.Completed(ServerMessage);
            });
        }
    }
}
