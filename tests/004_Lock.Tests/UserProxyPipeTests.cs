using System;
using System.Collections.Concurrent;
using Evsazo.Agent.BL.UserProxy;
using IPC.Messages.Implemantation;
using NamedPipeWrapper;
using NamedPipeWrapper.Json;
using Xunit;

namespace Lock.Tests
{
    /// <summary>
    /// The user-proxy pipe messages between the agent (pipe server) and a session process (pipe client).
    /// </summary>
    public class UserProxyPipeTests
    {
        [Fact]
        public void CommandFromAgentReachesSessionAndMetaDataComesBack()
        {
            string pipeName = "evsazo-test-" + Guid.NewGuid().ToString("N");
            var agent = new NamedPipeServerPipeMessage(pipeName);
            var atAgent = new BlockingCollection<JsonObject>();
            var atSession = new BlockingCollection<JsonObject>();
            var connected = new System.Threading.ManualResetEventSlim();
            agent.ClientConnected += connection => connected.Set();
            agent.ClientMessage += (connection, message) => atAgent.Add(message.GetObject());
            agent.Start();
            var session = new NamedPipeClient<PipeMessage>(pipeName) { AutoReconnect = false };
            session.ServerMessage += (connection, message) =>
            {
                var received = message.GetObject();
                atSession.Add(received);
                // The session answers a command with who it is.
                var metaData = new UserProxyMetaData { UserName = "user1" };
                metaData.ScreensList.Add("1920x1080");
                connection.PushMessage(new PipeMessage(metaData));
            };
            try
            {
                session.Start();
                Assert.True(connected.Wait(5000));
                agent.PushMessage(new PipeMessage(new UserProxySetConfigMetaData("lock_users", true)));

                Assert.True(atSession.TryTake(out var command, 5000));
                var setConfig = Assert.IsType<UserProxySetConfigMetaData>(command);
                Assert.Equal("key: lock_users;\t value: True", setConfig.ToString());

                Assert.True(atAgent.TryTake(out var reply, 5000));
                var who = Assert.IsType<UserProxyMetaData>(reply);
                Assert.Equal("user1", who.UserName);
                Assert.Equal(new[] { "1920x1080" }, who.ScreensList);
                Assert.Null(who.Conn);
            }
            finally
            {
                session.Stop();
                agent.Stop();
            }
        }
    }
}
