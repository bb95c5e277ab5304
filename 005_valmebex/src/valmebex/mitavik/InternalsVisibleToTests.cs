// Lets the library's own tests reach its internal transport classes (SCTP, SRTP, RTCP packets).
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("005_Mitavik.Tests")]
