/*
 * Talks POP3 over a TCP socket, optionally wrapped in TLS. A Pop3MailClient is built with server
 * and login details, and Connect opens the socket and logs in. UIDL, LIST and TOP queries then run
 * through GetMultiLine on the shared stream and reader, and Disconnect sends QUIT and closes
 * everything. GetHeaderInfo parses header text into an EmailInfo. The second Connect overload and
 * GetNumberOfNewMessages open their own plain connection on port 110 and use none of the instance
 * fields.
 */
using System;
using System.Collections.Generic;

namespace EmailNotify
{
	/// <summary>
	/// 邮件唯一标识 (UIDL)
	/// </summary>
	public class EmailUid
	{
		public int EmailId;
		public string Uid;

		public EmailUid(int emailId, string uid)
		{
			EmailId = emailId;
			Uid = uid;
		}
	}

	/// <summary>
	/// 邮件标头信息
	/// </summary>
	public class EmailInfo
	{
		public string Date = "";
		public string Sender = "";
	}

	/// <summary>
	/// POP3 客户端: 连接邮件服务器, 读取邮件列表及邮件标头
	/// </summary>
	public class Pop3MailClient
	{
		private string host;
		private int port;
		private bool ssl;
		private string user;
		private string password;
		/// <summary>
		/// tcpClient doubles as the connected flag, because Disconnect returns at once while it is
		/// null.
		/// </summary>
		private System.Net.Sockets.TcpClient tcpClient;
		private System.IO.Stream stream;
		private System.IO.StreamReader reader;

		public Pop3MailClient(string host, int port, bool ssl, string user, string password)
		{
			this.host = host;
			this.port = port;
			this.ssl = ssl;
			this.user = user;
			this.password = password;
		}

		/// <summary>
		/// 连接服务器并登录, 服务器返回 -ERR 时抛出异常 (异常信息为服务器的应答)
		/// </summary>
		public void Connect()
		{
			tcpClient = new System.Net.Sockets.TcpClient(host, port);
			stream = tcpClient.GetStream();
			if (ssl)
			{
				System.Net.Security.SslStream sslStream = new System.Net.Security.SslStream(stream, false);
				sslStream.AuthenticateAsClient(host);
				stream = sslStream;
			}
			// The reader is created after any TLS wrapping so it reads decrypted text, and its
			// first line is the server greeting.
			reader = new System.IO.StreamReader(stream, System.Text.Encoding.UTF8);
			CheckResponse(reader.ReadLine());
			CheckResponse(SendCommand("USER " + user));
			CheckResponse(SendCommand("PASS " + password));
		}

		/// <summary>
		/// 发送 QUIT 并断开连接 (未连接时不做任何事)
		/// </summary>
		public void Disconnect()
		{
			if (tcpClient == null)
			{
				return;
			}
			try
			{
				SendCommand("QUIT");
			}
			catch
			{
			}
			stream.Close();
			tcpClient.Close();
			tcpClient = null;
		}

		/// <summary>
		/// UIDL: 取得邮件唯一标识列表, 服务器不支持时返回 false
		/// </summary>
		public bool GetUniqueEmailIdList(out List<EmailUid> uids)
		{
			uids = new List<EmailUid>();
			List<string> lines;
			if (!GetMultiLine("UIDL", out lines))
			{
				return false;
			}
			foreach (string line in lines)
			{
				string[] parts = line.Split(' ');
				// Each UIDL line is "number uid"; for example, "3 abc123" gives EmailId 3 and Uid
				// "abc123".
				uids.Add(new EmailUid(Convert.ToInt32(parts[0]), parts[1]));
			}
			return true;
		}

		/// <summary>
		/// LIST: 取得邮件编号列表
		/// </summary>
		public bool GetEmailIdList(out List<int> ids)
		{
			ids = new List<int>();
			List<string> lines;
			if (!GetMultiLine("LIST", out lines))
			{
				return false;
			}
			foreach (string line in lines)
			{
				ids.Add(Convert.ToInt32(line.Split(' ')[0]));
			}
			return true;
		}

		/// <summary>
		/// TOP n 0: 取得第 n 封邮件的标头
		/// </summary>
		public bool GetEmailHeader(int n, out string header)
		{
			List<string> lines;
			bool ok = GetMultiLine("TOP " + n.ToString() + " 0", out lines);
			// lines is created even when the command fails, so header becomes an empty string on
			// failure rather than null.
			header = string.Join("\r\n", lines.ToArray());
			return ok;
		}

		/// <summary>
		/// 从邮件标头中取得日期及发件人地址
		/// </summary>
		public EmailInfo GetHeaderInfo(string header)
		{
			EmailInfo info = new EmailInfo();
			// Unfolds headers: CRLF becomes LF, and a newline followed by a space or tab is joined
			// to the previous line, so a folded From: header is parsed as one line.
			foreach (string line in header.Replace("\r\n", "\n").Replace("\n ", " ").Replace("\n\t", " ").Split('\n'))
			{
				if (line.StartsWith("Date:", StringComparison.OrdinalIgnoreCase))
				{
					info.Date = line.Substring(5).Trim();
				}
				else if (line.StartsWith("From:", StringComparison.OrdinalIgnoreCase))
				{
					info.Sender = line.Substring(5).Trim();
					if (info.Sender.IndexOf("<") > -1 && info.Sender.IndexOf(">") > info.Sender.IndexOf("<"))
					{
						info.Sender = info.Sender.Substring(info.Sender.IndexOf("<") + 1, info.Sender.IndexOf(">") - info.Sender.IndexOf("<") - 1);
					}
				}
			}
			return info;
		}

		private string SendCommand(string command)
		{
			byte[] baSend = System.Text.Encoding.UTF8.GetBytes(command + "\r\n");
			stream.Write(baSend, 0, baSend.Length);
			// Reads exactly one reply line, so the caller must drain multi-line replies, as
			// GetMultiLine does.
			return reader.ReadLine();
		}

		private static void CheckResponse(string response)
		{
			if (response == null || !response.StartsWith("+OK"))
			{
				// A null reply means the server closed the stream; otherwise the exception text is
				// the server's own reply.
				throw new Exception(response ?? "connection closed");
			}
		}

		/// <summary>
		/// 发送命令并读取多行应答 (去掉结尾的 "." 及行首多余的 ".")
		/// </summary>
		private bool GetMultiLine(string command, out List<string> lines)
		{
			lines = new List<string>();
			string line = SendCommand(command);
			if (line == null || !line.StartsWith("+OK"))
			{
				return false;
			}
			// A lone "." ends the reply. A line starting with ".." is byte-stuffed and loses its
			// first dot, so "..x" becomes ".x".
			while ((line = reader.ReadLine()) != null && line != ".")
			{
				lines.Add(line.StartsWith("..") ? line.Substring(1) : line);
			}
			return true;
		}

		public System.Net.Sockets.NetworkStream Connect(string server, string username, string pwd)
		{
			System.Net.Sockets.TcpClient tcpc = new System.Net.Sockets.TcpClient(server, 110);
			System.Net.Sockets.NetworkStream nws = tcpc.GetStream();
			string sSend;
			byte[] baSend;
			System.IO.StreamReader srRecv = new System.IO.StreamReader(nws);

			// CR and LF are removed so the value cannot end the command line early.
			sSend = "user " + (username ?? "").Replace("\r", "").Replace("\n", "") + System.Environment.NewLine;
			baSend = System.Text.Encoding.ASCII.GetBytes(sSend);
			nws.Write(baSend, 0, baSend.Length);

			// Replies are only printed to the console, and each ReadLine takes the next pending
			// line, beginning with the greeting.
			Console.WriteLine(srRecv.ReadLine());
			sSend = "pass " + (pwd ?? "").Replace("\r", "").Replace("\n", "") + System.Environment.NewLine;
			baSend = System.Text.Encoding.ASCII.GetBytes(sSend);
			nws.Write(baSend, 0, baSend.Length);

			Console.WriteLine(srRecv.ReadLine());
			return nws;
		}

		public string GetNumberOfNewMessages(string server, string username, string pwd)
		{
			System.Net.Sockets.NetworkStream nws = Connect(server,username,pwd);
			if(nws == null)
			{
				return "";
			}
			System.IO.StreamReader srRecv = new System.IO.StreamReader(nws);
			string sSend;
			byte[] baSend;
			// LIST 1 asks for the size line of message 1, and that single reply line is what the
			// method returns.
			sSend = "List 1" + System.Environment.NewLine;
			baSend = System.Text.Encoding.ASCII.GetBytes(sSend);
			nws.Write(baSend, 0, baSend.Length);

			string result = srRecv.ReadLine();
			Console.WriteLine(result);

			sSend = "quit" + System.Environment.NewLine;
			baSend = System.Text.Encoding.ASCII.GetBytes(sSend);
			nws.Write(baSend, 0, baSend.Length);

			Console.WriteLine(srRecv.ReadLine());
			srRecv.Close();
			nws.Close();

			return result;
		}
	}
}
