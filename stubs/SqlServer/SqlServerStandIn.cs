// Stand-in for SQL Server, which can't be had here. It answers logins only: the TDS pre-login (no
// encryption) and the LOGIN7 packet, with a login acknowledgement when the database, user name and
// password match its own and login error 18456 otherwise. No batches, no queries.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Stubs.SqlServer
{
    public class SqlServerStandIn : IDisposable
    {
        private const byte TabularResult = 0x04;

        private readonly string _database;
        private readonly string _userName;
        private readonly string _password;
        private readonly TcpListener _listener = new TcpListener(IPAddress.Loopback, 0);
        private readonly List<TcpClient> _clients = new List<TcpClient>();

        public SqlServerStandIn(string database, string userName, string password)
        {
            _database = database;
            _userName = userName;
            _password = password;
            _listener.Start();
            new Thread(Accept) { IsBackground = true }.Start();
        }

        /// <summary>
        /// The server address as the panel's SQL Server field takes it.
        /// </summary>
        public string DataSource
        {
            get { return "127.0.0.1," + ((IPEndPoint)_listener.LocalEndpoint).Port; }
        }

        public void Dispose()
        {
            _listener.Stop();
            lock (_clients)
            {
                _clients.ForEach(c => c.Close());
            }
        }

        private void Accept()
        {
            try
            {
                while (true)
                {
                    var client = _listener.AcceptTcpClient();
                    lock (_clients)
                    {
                        _clients.Add(client);
                    }
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
            }
            catch (SocketException)
            {
                // The listener was stopped.
            }
            catch (ObjectDisposedException)
            {
            }
        }

        private void Serve(TcpClient client)
        {
            try
            {
                var stream = client.GetStream();
                ReadMessage(stream);
                Send(stream, PreLoginAnswer());
                Send(stream, LoginAnswer(ReadMessage(stream)));
                // Nothing more is answered; the connection stays until the client closes it.
                var buffer = new byte[4096];
                while (stream.Read(buffer, 0, buffer.Length) > 0)
                {
                }
            }
            catch (IOException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
            finally
            {
                client.Close();
            }
        }

        /// <summary>
        /// Reads the packets of one message and returns their payloads joined.
        /// </summary>
        private static byte[] ReadMessage(Stream stream)
        {
            var message = new MemoryStream();
            byte[] header;
            do
            {
                header = ReadExactly(stream, 8);
                var length = (header[2] << 8) | header[3];
                var payload = ReadExactly(stream, length - 8);
                message.Write(payload, 0, payload.Length);
            }
            while ((header[1] & 0x01) == 0);
            return message.ToArray();
        }

        private static byte[] ReadExactly(Stream stream, int count)
        {
            var buffer = new byte[count];
            for (int read = 0, n; read < count; read += n)
            {
                n = stream.Read(buffer, read, count - read);
                if (n == 0)
                {
                    throw new EndOfStreamException();
                }
            }
            return buffer;
        }

        private static void Send(Stream stream, byte[] payload)
        {
            var length = payload.Length + 8;
            var header = new byte[] { TabularResult, 0x01, (byte)(length >> 8), (byte)length, 0, 0, 1, 0 };
            stream.Write(header, 0, header.Length);
            stream.Write(payload, 0, payload.Length);
        }

        /// <summary>
        /// VERSION and ENCRYPTION options; encryption is not supported, so the login comes in clear.
        /// </summary>
        private static byte[] PreLoginAnswer()
        {
            return new byte[]
            {
                0x00, 0, 11, 0, 6,
                0x01, 0, 17, 0, 1,
                0xFF,
                15, 0, 0x07, 0xD0, 0, 0,
                0x02,
            };
        }

        private byte[] LoginAnswer(byte[] login)
        {
            var userName = LoginString(login, 40);
            // User name and database are compared case-sensitively here, whereas SQL Server under
            // a case-insensitive server collation ignores their case. A database that does not
            // match also gets login error 18456 here, whereas SQL Server reports a database it
            // cannot open with its own error.
            var granted = LoginString(login, 68) == _database
                && userName == _userName
                && Password(login) == _password;

            var answer = new MemoryStream();
            var writer = new BinaryWriter(answer);
            if (granted)
            {
                // A granted login gets only this acknowledgement and the closing token, without
                // the environment-change tokens SQL Server sends with its acknowledgement.
                Token(writer, 0xAD, w =>
                {
                    w.Write((byte)1);
                    w.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 });
                    ByteString(w, "SqlServerStandIn");
                    w.Write(new byte[] { 15, 0, 0x07, 0xD0 });
                });
            }
            else
            {
                Token(writer, 0xAA, w =>
                {
                    w.Write(18456);
                    w.Write((byte)1);
                    w.Write((byte)14);
                    var message = string.Format("Login failed for user '{0}'.", userName);
                    w.Write((ushort)message.Length);
                    w.Write(Encoding.Unicode.GetBytes(message));
                    ByteString(w, "SqlServerStandIn");
                    ByteString(w, "");
                    w.Write(1);
                });
            }
            writer.Write((byte)0xFD);
            writer.Write((ushort)(granted ? 0x0000 : 0x0002));
            writer.Write((ushort)0);
            writer.Write(0L);
            return answer.ToArray();
        }

        private static void Token(BinaryWriter writer, byte type, Action<BinaryWriter> writeBody)
        {
            var body = new MemoryStream();
            writeBody(new BinaryWriter(body));
            writer.Write(type);
            writer.Write((ushort)body.Length);
            writer.Write(body.ToArray());
        }

        private static void ByteString(BinaryWriter writer, string text)
        {
            writer.Write((byte)text.Length);
            writer.Write(Encoding.Unicode.GetBytes(text));
        }

        /// <summary>
        /// A LOGIN7 string: its offset and length in characters stand at the given position.
        /// </summary>
        private static string LoginString(byte[] login, int position)
        {
            return Encoding.Unicode.GetString(login, Offset(login, position), 2 * Offset(login, position + 2));
        }

        /// <summary>
        /// The protocol sends each password byte with its nibbles swapped and XOR 0xA5.
        /// </summary>
        private static string Password(byte[] login)
        {
            var bytes = new byte[2 * Offset(login, 46)];
            for (int i = 0; i < bytes.Length; i++)
            {
                var b = login[Offset(login, 44) + i] ^ 0xA5;
                bytes[i] = (byte)((b << 4) | (b >> 4));
            }
            return Encoding.Unicode.GetString(bytes);
        }

        private static int Offset(byte[] login, int position)
        {
            return login[position] | (login[position + 1] << 8);
        }
    }
}
