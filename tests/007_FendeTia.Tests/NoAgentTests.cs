using System.Net.Sockets;
using System.ServiceModel;
using Xunit;

namespace FendeTia.Tests
{
    [Collection("FendeTia")]
    public class NoAgentTests
    {
        [Fact]
        public void AgentCallWithNoAgentEndsWithTheConnectFailure()
        {
            // the connection is opened before the try that turns failures into exit code 1, so the
            // failure to connect leaves Main (an unhandled exception in the process)
            var failure = Assert.Throws<ToolFailure>(() => Tool.Run("--getprop=id"));

            Assert.True(failure.InnerException is SocketException || failure.InnerException is CommunicationException, failure.Message);
            Assert.Equal("", failure.Output);
        }
    }
}
