using System.Runtime.CompilerServices;

// the remote-view tests drive the internal signalling transport (XirsysSignalingClientWindows)
[assembly: InternalsVisibleTo("004_RemoteView.Tests")]
