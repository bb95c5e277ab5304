// Stand-in for the NamedPipeWrapper library's message layer: a server passing PipeMessage envelopes.
using NamedPipeWrapper;
using NamedPipeWrapper.Json;

namespace IPC.Messages.Implemantation
{
    public class NamedPipeServerPipeMessage : NamedPipeServer<PipeMessage, PipeMessage>
    {
        public NamedPipeServerPipeMessage(string pipeName) : base(pipeName)
        {
        }
    }
}
