using System;
using System.Collections.Generic;
using System.Linq;
using com.evsazo.agent.commons.commands;
using com.evsazo.agent.commons.services;
using com.evsazo.entities.commands;
using Xunit;

namespace Commons.Tests
{
    public sealed class TestCommandsManager : CommandsManagerBase
    {
        public override void onPreReboot(CommandAndDeviceCommandId cadci) { }
    }

    /// <summary>Shows popup messages: a title "fail" makes the command fail.</summary>
    public sealed class PopupHandler : CommandHandlerBase
    {
        public readonly List<string> Shown = new List<string>();

        public override bool isMyCommand(CommandAndDeviceCommandId cadci) => cadci.getCommand()?.getCommandData() is CommandPopupMessage;

        public override bool processCommand(CommandAndDeviceCommandId cadci)
        {
            var popup = (CommandPopupMessage)cadci.getCommand().getCommandData();
            if (popup.getTitle() == "fail") throw new java.lang.Exception("cannot show");
            Shown.Add(popup.getTitle());
            return false;
        }
    }

    /// <summary>The push receiver without its broker loop: messages are handed in as the consumer would.</summary>
    public sealed class TestPushReceiver : com.evsazo.agent.commons.network.PNRecieverBase
    {
        public TestPushReceiver(com.evsazo.agent.commons.ManagerBase hub) { managerBase = hub; }

        protected override bool isNetworkAvailable() => true;
        protected override bool checkIsCurrentUser() => true;
        protected override void onClusterNameFound(string str) { }
        protected override string getTempMQ() => null;
        protected override int getBuildVersion() => 1;
        protected override string getClientIdentifyingData() => "test";
    }

    public class CommandsPipelineTests : AgentFixture
    {
        private readonly TestCommandsManager commands = new TestCommandsManager();
        private readonly PopupHandler handler = new PopupHandler();

        public CommandsPipelineTests()
        {
            Manager.Use(commands, null, null);
            commands.init(Manager, null);
            handler.init(Manager);
        }

        private static Command Popup(string id, string title)
        {
            var c = new Command();
            c.setId(id);
            c.setCommandData(new CommandPopupMessage(title, "body"));
            return c;
        }

        private Received StatusPost() => Server.Requests.Single(r => r.Path.Contains("updatedevicecommandstatus"));

        [Fact]
        public void PushedCommandIsFetchedHandledAndReportedExecuted()
        {
            // The server's reply as the entities write it: the command in the data map carries its "@class".
            string reply = com.evsazo.agent.commons.tools.JsonTools.get().ObjToString(
                new com.evsazo.entities.ClientResponseMetaData("SUCCESS", new org.apache.commons.collections4.keyvalue.DefaultMapEntry("command", Popup("c9", "hello"))));
            Assert.Contains("\"@class\":\"com.evsazo.entities.commands.Command\"", reply);
            Server.Reply = r => r.Path.Contains("getcommandbyid4/c9") ? Tuple.Create(200, reply) : Tuple.Create(200, "");

            new TestPushReceiver(Manager).onMessage("command:{\"commandid\":\"c9\",\"devicecommandid\":\"dc-9\"}");

            Assert.Equal(new[] { "hello" }, handler.Shown);
            var status = StatusPost();
            Assert.Contains("/device2/command/updatedevicecommandstatus/dc-9?commandtype=CommandPopupMessage", status.Path);
            Assert.Contains("\"status\":\"EXECUTED\"", status.Body);
        }

        [Fact]
        public void FailingHandlerReportsFailureWithTheMessage()
        {
            commands.handleArrivedCommand("dc-2", Popup("c2", "fail"), false);
            var status = StatusPost();
            Assert.EndsWith("updatedevicecommandstatus/dc-2", status.Path);
            Assert.Contains("\"status\":\"FAILURE\"", status.Body);
            Assert.Contains("\"note\":\"cannot show\"", status.Body);
        }

        [Fact]
        public void CommandsFromTheBrowserSessionAreNotReportedOverRest()
        {
            commands.fireCommandNow("ws", Popup("c3", "from browser"), null);
            Assert.Equal(new[] { "from browser" }, handler.Shown);
            Assert.Empty(Server.Requests);
        }
    }
}
