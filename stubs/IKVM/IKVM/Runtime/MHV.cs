// Stand-in for the IKVM runtime as IKVM exposes it to .NET (IKVM.Runtime).
// Void method-handle delegates (see MH).
namespace IKVM.Runtime
{
    public delegate void MHV();
    public delegate void MHV<T1>(T1 a1);
    public delegate void MHV<T1, T2>(T1 a1, T2 a2);
    public delegate void MHV<T1, T2, T3>(T1 a1, T2 a2, T3 a3);
    public delegate void MHV<T1, T2, T3, T4>(T1 a1, T2 a2, T3 a3, T4 a4);
    public delegate void MHV<T1, T2, T3, T4, T5>(T1 a1, T2 a2, T3 a3, T4 a4, T5 a5);
    public delegate void MHV<T1, T2, T3, T4, T5, T6>(T1 a1, T2 a2, T3 a3, T4 a4, T5 a5, T6 a6);
}
