using System;
using System.Linq;
using System.Text;
using com.evsazo.entities;
using java.util;
using org.apache.http.client;
using Xunit;

namespace Commons.Tests
{
    public class RestClientTests : AgentFixture
    {
        [Fact]
        public void RegisterPostsTheDeviceWithTheAgentHeaders()
        {
            Config.putString("group", "acme");
            HashMap res = Rest.register(false, true);

            Assert.Equal(200, ((java.lang.Integer)res.get("retcode")).intValue());
            var post = Server.Requests.Single();
            Assert.Equal("POST", post.Method);
            Assert.Equal("/rest/register1/?force=true", post.Path);
            Assert.Equal("acme", post.Headers["account"]);
            string auth = Encoding.UTF8.GetString(Convert.FromBase64String(post.Headers["Authorization"].Substring("Basic ".Length)));
            Assert.StartsWith(Config.getID() + ":", auth);
            var sent = (Device)com.evsazo.agent.commons.tools.JsonTools.get().StrToObj(post.Body, typeof(Device));
            Assert.Equal(Config.getID(), sent.getHardwareId());
            Assert.True(Config.getBoolean("registered_on_server", false));
        }

        [Fact]
        public void SuspendedDeviceRegistersOnlyWhenForced()
        {
            Manager.isSuspended = true;
            Assert.Null(Rest.register(false, false));
            Assert.Empty(Server.Requests);
            Rest.register(false, true);
            Assert.Single(Server.Requests);
        }

        [Fact]
        public void UnauthorizedRegistrationClearsThePendingFlag()
        {
            Config.putBoolean("registration_pending", true);
            Server.Reply = r => Tuple.Create(401, "");
            HashMap res = Rest.register(false, true);
            Assert.Equal(401, ((java.lang.Integer)res.get("retcode")).intValue());
            Assert.Equal("Unauthorized", res.get("message"));
            Assert.False(Config.getBoolean("registration_pending", true));
        }

        [Fact]
        public void UnregisteredErrorReplyToRegisterOnlyMarksRegistrationPending()
        {
            Server.Reply = r => Server.Requests.Count < 5 ? Tuple.Create(403, "unregistered") : Tuple.Create(500, "");
            HashMap res = Rest.register(false, true);
            Assert.Equal(403, ((java.lang.Integer)res.get("retcode")).intValue());
            Assert.Single(Server.Requests);
            Assert.True(Config.getBoolean("registration_pending", false));
        }

        [Fact]
        public void ServerReplyLockCommandLocksTheDevice()
        {
            Server.Reply = r => Tuple.Create(200, "lock:exam in progress");
            string reply = Rest.sendData("{}", "device/ping");
            Rest.handleResponseFromPost(reply, false);
            Assert.Equal("exam in progress", Manager.LockedWith);
        }

        [Fact]
        public void GetDataParsesTheReplyAndRejectsOtherStatuses()
        {
            Server.Reply = r => r.Path.Contains("good")
                ? Tuple.Create(200, "{\"result\":\"SUCCESS\",\"data\":{\"n\":3}}")
                : Tuple.Create(503, "busy");
            var rmd = (ResponseMetaData)Rest.getDataFromServer("good", typeof(ResponseMetaData));
            Assert.Equal("SUCCESS", rmd.getResult());
            Assert.Equal(3, ((java.lang.Integer)rmd.getData().get("n")).intValue());
            Assert.Equal("GET", Server.Requests[0].Method);

            var ex = Assert.Throws<HttpResponseException>(() => Rest.getDataFromServer("bad", typeof(ResponseMetaData)));
            Assert.Equal(503, ex.getStatusCode());
        }
    }
}
