using System;
using System.Collections.Generic;
using Evsazo.Agent.BL.Network;
using Xunit;

namespace Evsazo.Agent.BL.Tests
{
    public class PushTests
    {
        [Fact]
        public void PushMessagePassedOnOnceAndRepeatDropped()
        {
            // MessagesDB keeps its table in the shared data folder, which other tests' MessagesDB use too: only this
            // test's row is removed afterwards
            string id = "msg-" + Guid.NewGuid().ToString("N");
            var db = new MessagesDB();
            try
            {
                var handler = new CommonPushHandler(db);
                var received = new List<string>();
                handler.MessageReceived += (message, source) => received.Add(source + ":" + message);
                string payload = "{\"id\":\"" + id + "\",\"message\":\"command:sync\"}";

                Assert.True(handler.ParseMessage(payload, "iot"));
                Assert.False(handler.ParseMessage(payload, "ws"));

                Assert.Equal(new[] { "iot:command:sync" }, received);
                Assert.True(db.HasID(id));
                Assert.Contains(db.GetAllPushEvents(), e => (string)e["eventId"] == id && (string)e["eventType"] == "iot");
            }
            finally
            {
                db.RemoveID(id);
            }
        }
    }
}
