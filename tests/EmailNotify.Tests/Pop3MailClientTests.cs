/*
 * Tests Pop3MailClient against the local POP3 server on Env.Pop3Port, whose maildir Env.Deliver
 * writes to and Env.MailCount counts directly. Nothing here deletes mail, so messages pile up
 * across tests, and counts are compared with MailCount rather than with fixed numbers. Tests that
 * connect always disconnect in finally, and the last two check failures: a rejected login, no
 * server, and Disconnect without a connection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace EmailNotify.Tests
{
    public class Pop3MailClientTests
    {
        /// <summary>
        /// Builds a client for user alice on the local test server; only the password differs
        /// between tests.
        /// </summary>
        static Pop3MailClient Alice(string password = "secret")
        {
            return new Pop3MailClient("127.0.0.1", Env.Pop3Port, false, "alice", password);
        }

        [Fact]
        public void UidlListsEveryMailWithItsUniqueId()
        {
            Env.Deliver("alice", "Bob <bob@example.org>", "one");
            Env.Deliver("alice", "Bob <bob@example.org>", "two");
            var client = Alice();
            try
            {
                client.Connect();
                List<EmailUid> uids;
                Assert.True(client.GetUniqueEmailIdList(out uids));
                // UIDL must list one entry per file in the user's new/ and cur/ folders, each with
                // a distinct id.
                Assert.Equal(Env.MailCount("alice"), uids.Count);
                Assert.Equal(uids.Count, uids.Select(u => u.Uid).Distinct().Count());
            }
            finally
            {
                client.Disconnect();
            }
        }

        [Fact]
        public void ListAndTopGiveTheHeadersForTheFallbackId()
        {
            Env.Deliver("alice", "Bob Smith <bob@example.org>", "fallback");
            var client = Alice();
            try
            {
                client.Connect();
                List<int> ids;
                Assert.True(client.GetEmailIdList(out ids));
                // LIST must number the messages 1 to n in order, and the test relies on the last
                // number being the mail just delivered.
                Assert.Equal(Enumerable.Range(1, Env.MailCount("alice")), ids);
                string header;
                Assert.True(client.GetEmailHeader(ids.Last(), out header));
                Assert.Contains("Subject: fallback", header);
                // TOP returns only the headers, so the body text must be absent.
                Assert.DoesNotContain("body", header);
                EmailInfo info = client.GetHeaderInfo(header);
                // From "Name <address>" only the address is kept.
                Assert.Equal("bob@example.org", info.Sender);
                // The first 16 characters of the "r" format are the weekday and date, so this
                // checks only that the Date header is from today.
                Assert.Equal(DateTime.Now.ToString("r").Substring(0, 16), info.Date.Substring(0, 16));
                // Asking for one past the last message must fail.
                Assert.False(client.GetEmailHeader(ids.Count + 1, out header));
            }
            finally
            {
                client.Disconnect();
            }
        }

        [Fact]
        public void HeaderInfoReadsABareAddressAndFoldedLines()
        {
            // Lines that start with whitespace continue the previous header: From has its address
            // on the next line, and the two halves of Date are joined with a single space.
            EmailInfo info = Alice().GetHeaderInfo("Subject: x\r\nFrom:\r\n carol@example.net\r\nDate: Mon, 14 Dec 2026\r\n 10:00:00 +0000");
            Assert.Equal("carol@example.net", info.Sender);
            Assert.Equal("Mon, 14 Dec 2026 10:00:00 +0000", info.Date);
        }

        [Fact]
        public void AWrongPasswordThrowsTheServersAnswer()
        {
            var client = Alice("wrong");
            // A failed login throws a plain Exception whose message is the server's -ERR reply.
            var ex = Assert.Throws<Exception>(() => client.Connect());
            Assert.StartsWith("-ERR", ex.Message);
            Assert.Contains("Authentication failed", ex.Message);
            client.Disconnect();
        }

        [Fact]
        public void NoServerThrowsAndDisconnectStaysHarmless()
        {
            // Nothing listens on port 1, so Connect throws; Disconnect must still work after that,
            // and also on a client that never connected and has empty settings.
            var client = new Pop3MailClient("127.0.0.1", 1, false, "alice", "secret");
            Assert.ThrowsAny<Exception>(() => client.Connect());
            client.Disconnect();
            new Pop3MailClient("", 110, false, "", "").Disconnect();
        }
    }
}
