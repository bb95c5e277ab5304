using System;
using System.ServiceModel;
using System.Threading;
using WcfIpcLib.Client;
using WcfIpcLib.Server;
using Xunit;

namespace WcfIpcLib.Tests
{
    public interface ITestCallback
    {
        [OperationContract(IsOneWay = true)]
        void Hello(string message);
    }

    [ServiceContract(CallbackContract = typeof(ITestCallback))]
    public interface ITestContract : IServiceContractServer
    {
        [OperationContract]
        string Echo(string text);

        [OperationContract]
        void Fail();
    }

    public class TestService : MultiClientsServerService<ITestCallback>, ITestContract
    {
        public string Echo(string text) => text + "!";

        public void Fail() => throw new FaultException("refused");

        public override string ClientRegistration(string connectionName, string username, string password) => ClientRegistration(connectionName);

        public override ITestCallback GetClientCallback(string connectionName) => GetOperationContext(connectionName).GetCallbackChannel<ITestCallback>();
    }

    [ServiceContract]
    public interface INoCallbackContract : IServiceContractServer
    {
        [OperationContract]
        string Echo(string text);
    }

    public class NoCallbackService : MultiClientsServerService<object>, INoCallbackContract
    {
        public static int Calls;

        public string Echo(string text)
        {
            Calls++;
            return text + "?";
        }

        public override string ClientRegistration(string connectionName, string username, string password) => ClientRegistration(connectionName);

        public override object GetClientCallback(string connectionName) => null;
    }

    public class Callback : ITestCallback
    {
        public readonly ManualResetEventSlim Received = new ManualResetEventSlim();
        public string Message;

        public void Hello(string message)
        {
            Message = message;
            Received.Set();
        }
    }

    public class WcfIpcTests
    {
        // the net.pipe endpoint is mapped to net.tcp loopback in App.config, as the programs' .config files do
        [Fact]
        public void ClientRegistersCallsAndIsCalledBack()
        {
            var server = new WcfIpcServer<TestService, ITestContract>("net.pipe://localhost/WcfIpcTest");
            server.Open();
            // no transaction is left open on the opening thread (the agent writes its settings there next)
            Assert.Null(System.Transactions.Transaction.Current);
            try
            {
                var callback = new Callback();
                var client = new WcfIpcClient<ITestContract>(callback, "net.pipe://localhost/WcfIpcTest", "client1");
                client.Start();
                Assert.Null(System.Transactions.Transaction.Current);
                try
                {
                    Assert.False(string.IsNullOrEmpty(client.Token));
                    Assert.Equal("hi!", client.ClientToServerChannel.Echo("hi"));
                    Assert.Contains("client1", server.ServiceContract.GetClients());

                    server.ServiceContract.GetClientCallback("client1").Hello("from server");
                    Assert.True(callback.Received.Wait(10000));
                    Assert.Equal("from server", callback.Message);
                }
                finally
                {
                    ((ICommunicationObject)client.ClientToServerChannel).Abort();
                }
            }
            finally
            {
                server.serviceHost.Abort();
            }
        }

        /// <summary>
        /// A client that registers again under a name (a helper started again while its first run was never closed)
        /// takes the name's place: the name is listed once and a callback by it reaches the newest client.
        /// </summary>
        [Fact]
        public void NewestRegistrationUnderANameIsCalledBack()
        {
            var server = new WcfIpcServer<TestService, ITestContract>("net.pipe://localhost/WcfIpcTest");
            server.Open();
            try
            {
                var first = new Callback();
                var second = new Callback();
                var firstClient = new WcfIpcClient<ITestContract>(first, "net.pipe://localhost/WcfIpcTest", "user");
                firstClient.Start();
                var secondClient = new WcfIpcClient<ITestContract>(second, "net.pipe://localhost/WcfIpcTest", "user");
                secondClient.Start();
                try
                {
                    Assert.Single(server.ServiceContract.GetClients(), "user");
                    server.ServiceContract.GetClientCallback("user").Hello("to the newest");
                    Assert.True(second.Received.Wait(10000), "the callback did not reach the newest client");
                    Assert.False(first.Received.IsSet);
                }
                finally
                {
                    ((ICommunicationObject)firstClient.ClientToServerChannel).Abort();
                    ((ICommunicationObject)secondClient.ClientToServerChannel).Abort();
                }
            }
            finally
            {
                server.serviceHost.Abort();
            }
        }

        [Fact]
        public void ContractWithoutCallbacksAnswersAfterRegistrationAndRefusesCallsWithoutToken()
        {
            var server = new WcfIpcServer<NoCallbackService, INoCallbackContract>("net.pipe://localhost/WcfIpcTestNoCallback");
            server.Open();
            try
            {
                var client = new WcfIpcClient<INoCallbackContract>(null, "net.pipe://localhost/WcfIpcTestNoCallback", "cli");
                client.Start();
                Assert.Equal("a?", client.ClientToServerChannel.Echo("a"));
                ((ICommunicationObject)client.ClientToServerChannel).Abort();

                // a client that sends no token: the server refuses the call (a fault on .NET; Mono drops the reply)
                var binding = new NetTcpBinding(SecurityMode.Transport) { SendTimeout = TimeSpan.FromSeconds(5) };
                var factory = new ChannelFactory<INoCallbackContract>(binding, new EndpointAddress("net.tcp://localhost:47312/WcfIpcTestNoCallback"));
                var raw = factory.CreateChannel();
                var error = Record.Exception(() => raw.Echo("b"));
                Assert.True(error is FaultException || error is TimeoutException, error?.ToString() ?? "no error");
                Assert.Equal(1, NoCallbackService.Calls);
                factory.Abort();
            }
            finally
            {
                server.serviceHost.Abort();
            }
        }

        /// <summary>
        /// A client started in the background (the kiosk, lock and student helpers) where no server listens
        /// tells of the failure through its Error event.
        /// </summary>
        [Fact]
        public void BackgroundStartWithoutServerRaisesError()
        {
            var client = new WcfIpcClient<ITestContract>(new Callback(), "net.tcp://localhost:47313/WcfIpcTestNone", "nobody");
            var failed = new ManualResetEventSlim();
            client.Error += ex => failed.Set();
            client.StartAsync();
            Assert.True(failed.Wait(30000), "no Error event");
        }

        /// <summary>
        /// A client nobody closed (a program that just ends) is finalized without waiting on the server and
        /// without printing into the program's output (the finalizer is run here as the runtime runs it at exit).
        /// </summary>
        [Fact]
        public void ClientLeftOpenIsFinalizedAtOnceAndSilently()
        {
            var server = new WcfIpcServer<TestService, ITestContract>("net.pipe://localhost/WcfIpcTest");
            server.Open();
            var console = Console.Out;
            var output = new System.IO.StringWriter();
            try
            {
                var client = new WcfIpcClient<ITestContract>(new Callback(), "net.pipe://localhost/WcfIpcTest", "left");
                client.Start();
                Assert.ThrowsAny<FaultException>(() => client.ClientToServerChannel.Fail());
                Console.SetOut(output);
                var watch = System.Diagnostics.Stopwatch.StartNew();

                GC.SuppressFinalize(client);
                client.GetType().GetMethod("Finalize", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(client, null);

                Assert.True(watch.Elapsed < TimeSpan.FromSeconds(10), watch.Elapsed.ToString());
                Assert.Equal(CommunicationState.Closed, client.ConnectionState);
            }
            finally
            {
                Console.SetOut(console);
                server.serviceHost.Abort();
            }
            Assert.Equal("", output.ToString());
        }
    }
}
