namespace TaxiTabletUniversal.Core.ClientProtocol {
	#region Invoking Method Delegates
	/// <summary>
	/// Delegates by parameter count: InvokedMethod returns nothing, InvokedMethodWithResult puts
	/// the result type first.
	/// </summary>
	public delegate void InvokedMethod();

    /// <summary>
    /// A zero parameter method that returns a result
    /// </summary>
    public delegate R InvokedMethodWithResult<R>();

    /// <summary>
    /// A 1 parameter method that returns a result
    /// </summary>
    public delegate R InvokedMethodWithResult<R, A>(A a);
	/// <summary>
	/// A 2 parameter method that returns a result
	/// </summary>
	public delegate R InvokedMethodWithResult<R, A, B>(A a, B b);
	/// <summary>
	/// A 3 parameter method that returns a result
	/// </summary>
	public delegate R InvokedMethodWithResult<R, A, B, C>(A a, B b, C c);
	/// <summary>
	/// A 4 parameter method that returns a result
	/// </summary>
	public delegate R InvokedMethodWithResult<R, A, B, C, D>(A a, B b, C c, D d);
    /// <summary>
    /// A 5 parameter method that returns a result
    /// </summary>
    public delegate R InvokedMethodWithResult<R, A, B, C, D, E>(A a, B b, C c, D d, E e);
	/// <summary>
	/// A 1 parameter method that doesn't return a result
	/// </summary>
	public delegate void InvokedMethod<A>(A a);

	/// <summary>
	/// A 2 parameter method that doesn't return a result
	/// </summary>
	public delegate void InvokedMethod<A, B>(A a, B b);

	/// <summary>
	/// A 3 parameter method that doesn't return a result
	/// </summary>
	public delegate void InvokedMethod<A, B, C>(A a, B b, C c);

	/// <summary>
	/// A 4 parameter method that doesn't return a result
	/// </summary>
	public delegate void InvokedMethod<A, B, C, D>(A a, B b, C c, D d);

	/// <summary>
	/// A 5 parameter method that doesn't return a result
	/// </summary>
	public delegate void InvokedMethod<A, B, C, D, E>(A a, B b, C c, D d, E e);
    #endregion

	#region Invoking Function Delegates

	/// <summary>
	/// A zero parameter method that returns a result
	/// </summary>
	public delegate A FunctionInvoker<A>();

	/// <summary>
	/// A 1 parameter method that returns a result
	/// </summary>
	public delegate A FunctionInvoker<A, B>(B b);

	/// <summary>
	/// A 2 parameter method that returns a result
	/// </summary>
	public delegate A FunctionInvoker<A, B, C>(B b, C c);

	/// <summary>
	/// A 3 parameter method that returns a result
	/// </summary>
	public delegate A FunctionInvoker<A, B, C, D>(B b, C c, D d);

	#endregion
}
