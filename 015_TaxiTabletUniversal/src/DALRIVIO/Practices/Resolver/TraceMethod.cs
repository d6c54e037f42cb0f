namespace DALRIVIO.Practices.Resolver
{
    /// <summary>
    /// A named trace: its name is what the trace white list is matched against.
    /// </summary>
    public abstract class TraceMethod
    {
        public abstract string Name { get; }
    }
}
