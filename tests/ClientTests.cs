/*
 * Integration tests that run Client against the shared test servers and check the reply strings
 * for registration, login, refusals and an unreachable port. Send turns the asynchronous Completed
 * event into a blocking call. Each test uses a fresh GUID username, so runs don't collide with
 * accounts left by earlier runs.
 */
using Launcher_Client.Networking;
using Launcher_Client.Properties;
using System;
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using Xunit;

namespace Launcher_Client.Tests
{
    [Collection("Servers")]
    public class ClientTests
    {
        /// <summary>
        /// Replies collects whatever the worker thread reports. TryTake waits up to 10 seconds, and
        /// the assert fails the test if no reply comes.
        /// </summary>
        private static string Send(Action<Client> Request)
        {
            Client Login = new Client();
            BlockingCollection<string> Replies = new BlockingCollection<string>();
            Login.Completed += Replies.Add;
            Request(Login);
            string ServerMessage;
            Assert.True(Replies.TryTake(out ServerMessage, 10000));
            return ServerMessage;
        }

        [Fact]
        public void RegisteredPlayerLogsInWithASessionKey()
        {
            string Username = Guid.NewGuid().ToString("N");
            Assert.Equal("Register#Account has been registered!", Send(Login => Login.SendRegister(Username, "Secret", "player@example.com")));
            string ServerMessage = Send(Login => Login.SendLogin(Username, "Secret"));
            Assert.StartsWith("Login#All Good!#", ServerMessage);
            // The third '#' field is the session key returned on a successful login.
            Assert.NotEmpty(ServerMessage.Split('#')[2]);
        }

        [Fact]
        public void WrongPasswordAndTakenUsernameAreRefused()
        {
            string Username = Guid.NewGuid().ToString("N");
            Send(Login => Login.SendRegister(Username, "Secret", "player@example.com"));
            Assert.Equal("Register#Username is already taken!", Send(Login => Login.SendRegister(Username, "Other", "other@example.com")));
            Assert.Equal("Login#Wrong username or password!", Send(Login => Login.SendLogin(Username, "Wrong")));
        }

        [Fact]
        public void UnreachableServerGivesAReplyOfTheSameForm()
        {
            // Binding to port 0 lets the system choose a free port. Stopping the listener leaves
            // nothing listening there, so the connection attempt fails.
            TcpListener Unused = new TcpListener(IPAddress.Loopback, 0);
            Unused.Start();
            int Port = ((IPEndPoint)Unused.LocalEndpoint).Port;
            Unused.Stop();
            int LoginPort = Settings.Default.LoginPort;
            Settings.Default["LoginPort"] = Port;
            try
            {
                Assert.Matches("^Login#[^#]+$", Send(Login => Login.SendLogin("Player", "Secret")));
                Assert.Matches("^Register#[^#]+$", Send(Login => Login.SendRegister("Player", "Secret", "player@example.com")));
            }
            finally
            {
                // Restoring the port in finally keeps the other tests in the collection pointed at
                // the real login server.
                Settings.Default["LoginPort"] = LoginPort;
            }
        }
    }
}
