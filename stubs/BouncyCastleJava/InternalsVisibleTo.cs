// Stand-in for the Java BouncyCastle API: lets the IKVM-compiled library override the protected internal handshake steps, as it did in one assembly.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("valmebex")]
