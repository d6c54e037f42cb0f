/*
 * Void delegates taking zero to three typed arguments, for passing callbacks around.
 */
namespace TaxiTabletUniversal.Core.ClientProtocol
{
    public delegate void MethodInvoker0();

    public delegate void MethodInvoker<A> (A a);

    public delegate void MethodInvoker<A, B>(A a, B b);

    public delegate void MethodInvoker<A, B, C>(A a, B b, C c);
}
