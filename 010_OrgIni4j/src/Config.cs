/*
 * Wraps the Java class org/ini4j/Config so .NET code can create it, read and change its settings,
 * and call its static helpers. Each public property or method builds a "name.signature" id and
 * routes the call through the shared static _members table to the matching Java method or field.
 * Each overridable accessor also has a lazily cached delegate and a static n_ callback, so Java
 * code calling the Java method can reach a managed override. The Java object must exist, either
 * through the public constructor or through the protected handle constructor, before any instance
 * member is used. Every instance property reads or writes state held on the Java side; nothing is
 * cached in managed fields except the delegates.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Org.Ini4j;

// Metadata.xml XPath class reference: path="/api/package[@name='org.ini4j']/class[@name='Config']"
[global::Android.Runtime.Register("org/ini4j/Config", DoNotGenerateAcw=true)]
public class Config : global::Java.Lang.Object, global::Java.IO.ISerializable, global::Java.Lang.ICloneable {

	// Metadata.xml XPath field reference: path="/api/package[@name='org.ini4j']/class[@name='Config']/field[@name='DEFAULT_COMMENT']"
	[Register ("DEFAULT_COMMENT")]
	public const bool DefaultComment = true;

	// Metadata.xml XPath field reference: path="/api/package[@name='org.ini4j']/class[@name='Config']/field[@name='DEFAULT_EMPTY_OPTION']"
	[Register ("DEFAULT_EMPTY_OPTION")]
	public const bool DefaultEmptyOption = false;

	// Metadata.xml XPath field reference: path="/api/package[@name='org.ini4j']/class[@name='Config']/field[@name='DEFAULT_EMPTY_SECTION']"
	[Register ("DEFAULT_EMPTY_SECTION")]
	public const bool DefaultEmptySection = false;

	// Metadata.xml XPath field reference: path="/api/package[@name='org.ini4j']/class[@name='Config']/field[@name='DEFAULT_ESCAPE']"
	[Register ("DEFAULT_ESCAPE")]
	public const bool DefaultEscape = true;

	// Metadata.xml XPath field reference: path="/api/package[@name='org.ini4j']/class[@name='Config']/field[@name='DEFAULT_ESCAPE_KEY_ONLY']"
	[Register ("DEFAULT_ESCAPE_KEY_ONLY")]
	public const bool DefaultEscapeKeyOnly = false;

	// Metadata.xml XPath field reference: path="/api/package[@name='org.ini4j']/class[@name='Config']/field[@name='DEFAULT_ESCAPE_NEWLINE']"
	[Register ("DEFAULT_ESCAPE_NEWLINE")]
	public const bool DefaultEscapeNewline = true;

	// Metadata.xml XPath field reference: path="/api/package[@name='org.ini4j']/class[@name='Config']/field[@name='DEFAULT_GLOBAL_SECTION']"
	[Register ("DEFAULT_GLOBAL_SECTION")]
	public const bool DefaultGlobalSection = false;

	// Metadata.xml XPath field reference: path="/api/package[@name='org.ini4j']/class[@name='Config']/field[@name='DEFAULT_GLOBAL_SECTION_NAME']"
	[Register ("DEFAULT_GLOBAL_SECTION_NAME")]
	public const string DefaultGlobalSectionName = "?";

	// Metadata.xml XPath field reference: path="/api/package[@name='org.ini4j']/class[@name='Config']/field[@name='DEFAULT_HEADER_COMMENT']"
	[Register ("DEFAULT_HEADER_COMMENT")]
	public const bool DefaultHeaderComment = true;

	// Metadata.xml XPath field reference: path="/api/package[@name='org.ini4j']/class[@name='Config']/field[@name='DEFAULT_INCLUDE']"
	[Register ("DEFAULT_INCLUDE")]
	public const bool DefaultInclude = false;

	// Metadata.xml XPath field reference: path="/api/package[@name='org.ini4j']/class[@name='Config']/field[@name='DEFAULT_LOWER_CASE_OPTION']"
	[Register ("DEFAULT_LOWER_CASE_OPTION")]
	public const bool DefaultLowerCaseOption = false;

	// Metadata.xml XPath field reference: path="/api/package[@name='org.ini4j']/class[@name='Config']/field[@name='DEFAULT_LOWER_CASE_SECTION']"
	[Register ("DEFAULT_LOWER_CASE_SECTION")]
	public const bool DefaultLowerCaseSection = false;

	// Metadata.xml XPath field reference: path="/api/package[@name='org.ini4j']/class[@name='Config']/field[@name='DEFAULT_MULTI_OPTION']"
	[Register ("DEFAULT_MULTI_OPTION")]
	public const bool DefaultMultiOption = true;

	// Metadata.xml XPath field reference: path="/api/package[@name='org.ini4j']/class[@name='Config']/field[@name='DEFAULT_MULTI_SECTION']"
	[Register ("DEFAULT_MULTI_SECTION")]
	public const bool DefaultMultiSection = false;

	// Metadata.xml XPath field reference: path="/api/package[@name='org.ini4j']/class[@name='Config']/field[@name='DEFAULT_PATH_SEPARATOR']"
	[Register ("DEFAULT_PATH_SEPARATOR")]
	public const char DefaultPathSeparator = (char) 47;

	// Metadata.xml XPath field reference: path="/api/package[@name='org.ini4j']/class[@name='Config']/field[@name='DEFAULT_PROPERTY_FIRST_UPPER']"
	[Register ("DEFAULT_PROPERTY_FIRST_UPPER")]
	public const bool DefaultPropertyFirstUpper = false;

	// Metadata.xml XPath field reference: path="/api/package[@name='org.ini4j']/class[@name='Config']/field[@name='DEFAULT_STRICT_OPERATOR']"
	[Register ("DEFAULT_STRICT_OPERATOR")]
	public const bool DefaultStrictOperator = false;

	// Metadata.xml XPath field reference: path="/api/package[@name='org.ini4j']/class[@name='Config']/field[@name='DEFAULT_TREE']"
	[Register ("DEFAULT_TREE")]
	public const bool DefaultTree = true;

	// Metadata.xml XPath field reference: path="/api/package[@name='org.ini4j']/class[@name='Config']/field[@name='DEFAULT_UNNAMED_SECTION']"
	[Register ("DEFAULT_UNNAMED_SECTION")]
	public const bool DefaultUnnamedSection = false;

	// Metadata.xml XPath field reference: path="/api/package[@name='org.ini4j']/class[@name='Config']/field[@name='KEY_PREFIX']"
	[Register ("KEY_PREFIX")]
	public const string KeyPrefix = "org.ini4j.config.";

	// Metadata.xml XPath field reference: path="/api/package[@name='org.ini4j']/class[@name='Config']/field[@name='PROP_COMMENT']"
	[Register ("PROP_COMMENT")]
	public const string PropComment = "comment";

	// Metadata.xml XPath field reference: path="/api/package[@name='org.ini4j']/class[@name='Config']/field[@name='PROP_EMPTY_OPTION']"
	[Register ("PROP_EMPTY_OPTION")]
	public const string PropEmptyOption = "emptyOption";

	// Metadata.xml XPath field reference: path="/api/package[@name='org.ini4j']/class[@name='Config']/field[@name='PROP_EMPTY_SECTION']"
	[Register ("PROP_EMPTY_SECTION")]
	public const string PropEmptySection = "emptySection";

	// Metadata.xml XPath field reference: path="/api/package[@name='org.ini4j']/class[@name='Config']/field[@name='PROP_ESCAPE']"
	[Register ("PROP_ESCAPE")]
	public const string PropEscape = "escape";

	// Metadata.xml XPath field reference: path="/api/package[@name='org.ini4j']/class[@name='Config']/field[@name='PROP_ESCAPE_KEY_ONLY']"
	[Register ("PROP_ESCAPE_KEY_ONLY")]
	public const string PropEscapeKeyOnly = "escapeKey";

	// Metadata.xml XPath field reference: path="/api/package[@name='org.ini4j']/class[@name='Config']/field[@name='PROP_ESCAPE_NEWLINE']"
	[Register ("PROP_ESCAPE_NEWLINE")]
	public const string PropEscapeNewline = "escapeNewline";

	// Metadata.xml XPath field reference: path="/api/package[@name='org.ini4j']/class[@name='Config']/field[@name='PROP_FILE_ENCODING']"
	[Register ("PROP_FILE_ENCODING")]
	public const string PropFileEncoding = "fileEncoding";

	// Metadata.xml XPath field reference: path="/api/package[@name='org.ini4j']/class[@name='Config']/field[@name='PROP_GLOBAL_SECTION']"
	[Register ("PROP_GLOBAL_SECTION")]
	public const string PropGlobalSection = "globalSection";

	// Metadata.xml XPath field reference: path="/api/package[@name='org.ini4j']/class[@name='Config']/field[@name='PROP_GLOBAL_SECTION_NAME']"
	[Register ("PROP_GLOBAL_SECTION_NAME")]
	public const string PropGlobalSectionName = "globalSectionName";

	// Metadata.xml XPath field reference: path="/api/package[@name='org.ini4j']/class[@name='Config']/field[@name='PROP_HEADER_COMMENT']"
	[Register ("PROP_HEADER_COMMENT")]
	public const string PropHeaderComment = "headerComment";

	// Metadata.xml XPath field reference: path="/api/package[@name='org.ini4j']/class[@name='Config']/field[@name='PROP_INCLUDE']"
	[Register ("PROP_INCLUDE")]
	public const string PropInclude = "include";

	// Metadata.xml XPath field reference: path="/api/package[@name='org.ini4j']/class[@name='Config']/field[@name='PROP_LINE_SEPARATOR']"
	[Register ("PROP_LINE_SEPARATOR")]
	public const string PropLineSeparator = "lineSeparator";

	// Metadata.xml XPath field reference: path="/api/package[@name='org.ini4j']/class[@name='Config']/field[@name='PROP_LOWER_CASE_OPTION']"
	[Register ("PROP_LOWER_CASE_OPTION")]
	public const string PropLowerCaseOption = "lowerCaseOption";

	// Metadata.xml XPath field reference: path="/api/package[@name='org.ini4j']/class[@name='Config']/field[@name='PROP_LOWER_CASE_SECTION']"
	[Register ("PROP_LOWER_CASE_SECTION")]
	public const string PropLowerCaseSection = "lowerCaseSection";

	// Metadata.xml XPath field reference: path="/api/package[@name='org.ini4j']/class[@name='Config']/field[@name='PROP_MULTI_OPTION']"
	[Register ("PROP_MULTI_OPTION")]
	public const string PropMultiOption = "multiOption";

	// Metadata.xml XPath field reference: path="/api/package[@name='org.ini4j']/class[@name='Config']/field[@name='PROP_MULTI_SECTION']"
	[Register ("PROP_MULTI_SECTION")]
	public const string PropMultiSection = "multiSection";

	// Metadata.xml XPath field reference: path="/api/package[@name='org.ini4j']/class[@name='Config']/field[@name='PROP_PATH_SEPARATOR']"
	[Register ("PROP_PATH_SEPARATOR")]
	public const string PropPathSeparator = "pathSeparator";

	// Metadata.xml XPath field reference: path="/api/package[@name='org.ini4j']/class[@name='Config']/field[@name='PROP_PROPERTY_FIRST_UPPER']"
	[Register ("PROP_PROPERTY_FIRST_UPPER")]
	public const string PropPropertyFirstUpper = "propertyFirstUpper";

	// Metadata.xml XPath field reference: path="/api/package[@name='org.ini4j']/class[@name='Config']/field[@name='PROP_STRICT_OPERATOR']"
	[Register ("PROP_STRICT_OPERATOR")]
	public const string PropStrictOperator = "strictOperator";

	// Metadata.xml XPath field reference: path="/api/package[@name='org.ini4j']/class[@name='Config']/field[@name='PROP_TREE']"
	[Register ("PROP_TREE")]
	public const string PropTree = "tree";

	// Metadata.xml XPath field reference: path="/api/package[@name='org.ini4j']/class[@name='Config']/field[@name='PROP_UNNAMED_SECTION']"
	[Register ("PROP_UNNAMED_SECTION")]
	public const string PropUnnamedSection = "unnamedSection";
	// Metadata.xml XPath field reference: path="/api/package[@name='org.ini4j']/class[@name='Config']/field[@name='DEFAULT_FILE_ENCODING']"
	[Register ("DEFAULT_FILE_ENCODING")]
	public static global::Java.Nio.Charset.Charset DefaultFileEncoding {
		// The static Java field is read again through JNI on every access and never cached, so
		// each call makes a JNI round trip and may return a different wrapper object for the same
		// Java Charset.
		get {
			// The field id string joins the Java field name and its JNI type descriptor after a
			// dot. TransferLocalRef lets the wrapper take over the local reference returned by the
			// read, so no separate release is needed here.
			return global::Java.Lang.Object.GetObject<global::Java.Nio.Charset.Charset> (_members.StaticFields.GetObjectValue ("DEFAULT_FILE_ENCODING.Ljava/nio/charset/Charset;").Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	// Metadata.xml XPath field reference: path="/api/package[@name='org.ini4j']/class[@name='Config']/field[@name='DEFAULT_LINE_SEPARATOR']"
	[Register ("DEFAULT_LINE_SEPARATOR")]
	public static string DefaultLineSeparator {
		// Like DefaultFileEncoding, this reads the Java static field on each access. The value is
		// converted into a new managed string each time rather than kept.
		get {
			// GetString copies the Java string into a .NET string. TransferLocalRef then frees the
			// local reference, so repeated reads do not build up references in the JNI local
			// table.
			return JNIEnv.GetString (_members.StaticFields.GetObjectValue ("DEFAULT_LINE_SEPARATOR.Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	/// <summary>
	/// Hides the base member of the same name so code in this assembly gets the JNI class handle
	/// for org/ini4j/Config, which _members resolved and holds, rather than the base class's
	/// handle.
	/// </summary>
	internal static new IntPtr class_ref {
		get {
			return _members.JniPeerType.PeerReference.Handle;
		}
	}

	/// <summary>
	/// Base-class plumbing reads this override to find the cached method and field ids for this
	/// Java class. It must return the same _members instance that the property bodies use.
	/// </summary>
	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	public override global::Java.Interop.JniPeerMembers JniPeerMembers {
		get { return _members; }
	}

	/// <summary>
	/// Gives the base Java.Lang.Object the JNI class that this wrapper declares. It serves as the
	/// reference point when a call must be bound to this class's own method rather than an
	/// override.
	/// </summary>
	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	protected override IntPtr ThresholdClass {
		get { return _members.JniPeerType.PeerReference.Handle; }
	}

	/// <summary>
	/// Pairs with ThresholdClass. Comparing the runtime type of an instance with this managed type
	/// tells whether it is a managed subclass, and that decides between virtual and non-virtual
	/// Java calls.
	/// </summary>
	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	protected override global::System.Type ThresholdType {
		get { return _members.ManagedPeerType; }
	}

	/// <summary>
	/// The runtime uses this constructor to wrap a Java object that already exists, for example one
	/// returned from a Java method. transfer says whether the wrapper takes over the given
	/// reference or leaves it with the caller.
	/// </summary>
	protected Config (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
	{
	}

	// Metadata.xml XPath constructor reference: path="/api/package[@name='org.ini4j']/class[@name='Config']/constructor[@name='Config' and count(parameter)=0]"
	[Register (".ctor", "()V", "")]
	public unsafe Config () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
	{
		// JNI signature of the Java no-argument constructor. It is the key _members uses to find
		// the constructor id in both the start and finish steps below.
		const string __id = "()V";
		// A non-zero handle means this object is already bound to a Java instance, for example
		// when construction began on the Java side. Going on would allocate a second Java object
		// and replace the binding.
		if (Handle != IntPtr.Zero)
			return;

		// Passing the runtime type, not typeof(Config), lets a managed subclass get an instance of
		// its own Java counterpart class instead of a plain org/ini4j/Config.
		var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
		// The handle is stored before the Java constructor runs. If that constructor calls back
		// into an overridden method, the runtime can then find this managed object for the
		// incoming reference.
		SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
		// Runs the Java "()V" constructor on the instance allocated by StartCreateInstance. The
		// two steps must stay in this order around SetHandle.
		_members.InstanceMethods.FinishCreateInstance (__id, this, null);
	}

	/// <summary>
	/// Cached delegate for the isComment callback. It starts null and is filled on first request by
	/// the handler below.
	/// </summary>
	static Delegate? cb_isComment;
	/// <summary>
	/// The Register attribute on the Comment getter names this method. The runtime calls it when a
	/// managed subclass overrides Comment, so that Java calls to isComment can be routed to managed
	/// code.
	/// </summary>
	static Delegate GetIsCommentHandler ()
	{
		// The delegate is built once and reused. CreateDelegate wraps n_IsComment so that a
		// managed exception thrown inside it is passed to the Java side instead of crossing the
		// native boundary unhandled.
		if (cb_isComment == null)
			cb_isComment = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsComment);
		return cb_isComment;
	}

	/// <summary>
	/// Runs when Java calls isComment on an object whose class overrides it in managed code. It
	/// finds the managed peer for the Java reference and reads the virtual property, so the managed
	/// override answers.
	/// </summary>
	static bool n_IsComment (IntPtr jnienv, IntPtr native__this)
	{
		// DoNotTransfer is used because the jnienv frame owns the incoming reference. The !
		// asserts that a peer exists for the object; the callback is only reached through a
		// registered managed override.
		return global::Java.Lang.Object.GetObject<Config> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.Comment;
	}

	/// <summary>
	/// Cached delegate for the setComment(boolean) callback. It stays null until the runtime first
	/// asks for the setter handler.
	/// </summary>
	static Delegate? cb_setComment_Z;
	/// <summary>
	/// The runtime registers the setComment native callback with the delegate this returns when a
	/// managed subclass overrides the Comment setter.
	/// </summary>
	static Delegate GetSetComment_ZHandler ()
	{
		if (cb_setComment_Z == null)
			cb_setComment_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetComment_Z);
		return cb_setComment_Z;
	}

	/// <summary>
	/// Java's boolean parameter arrives as a C# bool and is assigned to the virtual property, so a
	/// managed override of the setter receives the value Java passed.
	/// </summary>
	static void n_SetComment_Z (IntPtr jnienv, IntPtr native__this, bool value)
	{
		global::Java.Lang.Object.GetObject<Config> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.Comment = value;
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='org.ini4j']/class[@name='Config']/method[@name='isComment' and count(parameter)=0]"
	public virtual unsafe bool Comment {
		// The Register attribute binds this getter to Java isComment with signature ()Z, meaning
		// no arguments and a boolean result, and names the handler that exposes an override to
		// Java.
		[Register ("isComment", "()Z", "GetIsCommentHandler")]
		get {
			const string __id = "isComment.()Z";
			// InvokeVirtualBooleanMethod makes a virtual Java call when this object is exactly
			// Config. For a managed subclass it binds to Config's own method, so a base call from
			// an override does not loop back into that override through Java.
			return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
		}
		[Register ("setComment", "(Z)V", "GetSetComment_ZHandler")]
		set {
			const string __id = "setComment.(Z)V";
			// One argument slot on the stack holds the JNI value for the call. It needs no
			// release, since it lives only for this call.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (value);
			// The setter follows the same virtual or non-virtual choice as the getter, based on
			// the runtime type of this object.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}
	}

	/// <summary>
	/// Cached delegate for the isEmptyOption callback. It is created on the first request and kept
	/// for the life of the process.
	/// </summary>
	static Delegate? cb_isEmptyOption;
	static Delegate GetIsEmptyOptionHandler ()
	{
		// Lazy creation without a lock. The stored delegate only wraps a static method, so
		// building it again gives equivalent behavior.
		if (cb_isEmptyOption == null)
			cb_isEmptyOption = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsEmptyOption);
		return cb_isEmptyOption;
	}

	static bool n_IsEmptyOption (IntPtr jnienv, IntPtr native__this)
	{
		// Java calls this only after a managed override of EmptyOption has been registered. The
		// call then goes to that override through the virtual property.
		return global::Java.Lang.Object.GetObject<Config> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.EmptyOption;
	}

	static Delegate? cb_setEmptyOption_Z;
	static Delegate GetSetEmptyOption_ZHandler ()
	{
		if (cb_setEmptyOption_Z == null)
			cb_setEmptyOption_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetEmptyOption_Z);
		return cb_setEmptyOption_Z;
	}

	static void n_SetEmptyOption_Z (IntPtr jnienv, IntPtr native__this, bool value)
	{
		global::Java.Lang.Object.GetObject<Config> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.EmptyOption = value;
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='org.ini4j']/class[@name='Config']/method[@name='isEmptyOption' and count(parameter)=0]"
	public virtual unsafe bool EmptyOption {
		[Register ("isEmptyOption", "()Z", "GetIsEmptyOptionHandler")]
		get {
			const string __id = "isEmptyOption.()Z";
			// The Java getter decides the value; this property holds no managed copy. A change
			// made on the Java side is seen on the next read.
			return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
		}
		[Register ("setEmptyOption", "(Z)V", "GetSetEmptyOption_ZHandler")]
		set {
			const string __id = "setEmptyOption.(Z)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// The bool is packed as a JNI boolean argument for setEmptyOption.
			__args [0] = new JniArgumentValue (value);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}
	}

	static Delegate? cb_isEmptySection;
	static Delegate GetIsEmptySectionHandler ()
	{
		if (cb_isEmptySection == null)
			cb_isEmptySection = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsEmptySection);
		return cb_isEmptySection;
	}

	static bool n_IsEmptySection (IntPtr jnienv, IntPtr native__this)
	{
		// Reads the virtual EmptySection so that a managed override, not the Java base getter,
		// supplies the value Java sees.
		return global::Java.Lang.Object.GetObject<Config> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.EmptySection;
	}

	static Delegate? cb_setEmptySection_Z;
	static Delegate GetSetEmptySection_ZHandler ()
	{
		if (cb_setEmptySection_Z == null)
			cb_setEmptySection_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetEmptySection_Z);
		return cb_setEmptySection_Z;
	}

	static void n_SetEmptySection_Z (IntPtr jnienv, IntPtr native__this, bool value)
	{
		// Forwards the boolean Java passed into the managed EmptySection setter.
		global::Java.Lang.Object.GetObject<Config> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.EmptySection = value;
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='org.ini4j']/class[@name='Config']/method[@name='isEmptySection' and count(parameter)=0]"
	public virtual unsafe bool EmptySection {
		[Register ("isEmptySection", "()Z", "GetIsEmptySectionHandler")]
		get {
			const string __id = "isEmptySection.()Z";
			// The id "isEmptySection.()Z" must match the Java method name and descriptor exactly,
			// or the method lookup in _members fails.
			return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
		}
		[Register ("setEmptySection", "(Z)V", "GetSetEmptySection_ZHandler")]
		set {
			const string __id = "setEmptySection.(Z)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (value);
			// The write goes straight to the Java object; no managed state changes here.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}
	}

	static Delegate? cb_isEscape;
	static Delegate GetIsEscapeHandler ()
	{
		if (cb_isEscape == null)
			cb_isEscape = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsEscape);
		return cb_isEscape;
	}

	static bool n_IsEscape (IntPtr jnienv, IntPtr native__this)
	{
		// Routes Java's isEscape call on a managed subclass to the overriding Escape getter.
		return global::Java.Lang.Object.GetObject<Config> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.Escape;
	}

	static Delegate? cb_setEscape_Z;
	static Delegate GetSetEscape_ZHandler ()
	{
		if (cb_setEscape_Z == null)
			cb_setEscape_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetEscape_Z);
		return cb_setEscape_Z;
	}

	static void n_SetEscape_Z (IntPtr jnienv, IntPtr native__this, bool value)
	{
		// Assigns the incoming Java boolean to the virtual Escape property.
		global::Java.Lang.Object.GetObject<Config> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.Escape = value;
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='org.ini4j']/class[@name='Config']/method[@name='isEscape' and count(parameter)=0]"
	public virtual unsafe bool Escape {
		[Register ("isEscape", "()Z", "GetIsEscapeHandler")]
		get {
			const string __id = "isEscape.()Z";
			// The Java-side default for this flag is exposed as the DefaultEscape constant. This
			// getter returns the live value of this instance instead.
			return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
		}
		[Register ("setEscape", "(Z)V", "GetSetEscape_ZHandler")]
		set {
			const string __id = "setEscape.(Z)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (value);
			// Passes the new flag to setEscape; the Java object keeps the state.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}
	}

	static Delegate? cb_isEscapeKeyOnly;
	static Delegate GetIsEscapeKeyOnlyHandler ()
	{
		if (cb_isEscapeKeyOnly == null)
			cb_isEscapeKeyOnly = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsEscapeKeyOnly);
		return cb_isEscapeKeyOnly;
	}

	static bool n_IsEscapeKeyOnly (IntPtr jnienv, IntPtr native__this)
	{
		// Peer lookup with DoNotTransfer, so the reference owned by the JNI frame is neither freed
		// nor kept.
		return global::Java.Lang.Object.GetObject<Config> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.EscapeKeyOnly;
	}

	static Delegate? cb_setEscapeKeyOnly_Z;
	static Delegate GetSetEscapeKeyOnly_ZHandler ()
	{
		if (cb_setEscapeKeyOnly_Z == null)
			cb_setEscapeKeyOnly_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetEscapeKeyOnly_Z);
		return cb_setEscapeKeyOnly_Z;
	}

	static void n_SetEscapeKeyOnly_Z (IntPtr jnienv, IntPtr native__this, bool value)
	{
		// Pushes the value Java passed to setEscapeKeyOnly into the managed setter.
		global::Java.Lang.Object.GetObject<Config> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.EscapeKeyOnly = value;
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='org.ini4j']/class[@name='Config']/method[@name='isEscapeKeyOnly' and count(parameter)=0]"
	public virtual unsafe bool EscapeKeyOnly {
		[Register ("isEscapeKeyOnly", "()Z", "GetIsEscapeKeyOnlyHandler")]
		get {
			const string __id = "isEscapeKeyOnly.()Z";
			// The Java method is isEscapeKeyOnly; the matching property-name constant
			// PropEscapeKeyOnly holds a different, shorter text, so neither name should be built
			// from the other.
			return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
		}
		[Register ("setEscapeKeyOnly", "(Z)V", "GetSetEscapeKeyOnly_ZHandler")]
		set {
			const string __id = "setEscapeKeyOnly.(Z)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (value);
			// Calls setEscapeKeyOnly(Z)V with the one prepared argument.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}
	}

	static Delegate? cb_isEscapeNewline;
	static Delegate GetIsEscapeNewlineHandler ()
	{
		if (cb_isEscapeNewline == null)
			cb_isEscapeNewline = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsEscapeNewline);
		return cb_isEscapeNewline;
	}

	static bool n_IsEscapeNewline (IntPtr jnienv, IntPtr native__this)
	{
		// Dispatches Java's isEscapeNewline to the virtual EscapeNewline getter on the managed
		// peer.
		return global::Java.Lang.Object.GetObject<Config> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.EscapeNewline;
	}

	static Delegate? cb_setEscapeNewline_Z;
	static Delegate GetSetEscapeNewline_ZHandler ()
	{
		if (cb_setEscapeNewline_Z == null)
			cb_setEscapeNewline_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetEscapeNewline_Z);
		return cb_setEscapeNewline_Z;
	}

	static void n_SetEscapeNewline_Z (IntPtr jnienv, IntPtr native__this, bool value)
	{
		// Java's boolean is forwarded unchanged to the EscapeNewline setter.
		global::Java.Lang.Object.GetObject<Config> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.EscapeNewline = value;
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='org.ini4j']/class[@name='Config']/method[@name='isEscapeNewline' and count(parameter)=0]"
	public virtual unsafe bool EscapeNewline {
		[Register ("isEscapeNewline", "()Z", "GetIsEscapeNewlineHandler")]
		get {
			const string __id = "isEscapeNewline.()Z";
			// Reads the flag from the Java object through the cached method id.
			return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
		}
		[Register ("setEscapeNewline", "(Z)V", "GetSetEscapeNewline_ZHandler")]
		set {
			const string __id = "setEscapeNewline.(Z)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (value);
			// Sends the new flag to setEscapeNewline on the Java object.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}
	}

	static Delegate? cb_getFileEncoding;
	static Delegate GetGetFileEncodingHandler ()
	{
		if (cb_getFileEncoding == null)
			cb_getFileEncoding = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetFileEncoding);
		return cb_getFileEncoding;
	}

	static IntPtr n_GetFileEncoding (IntPtr jnienv, IntPtr native__this)
	{
		// ToLocalJniHandle gives Java a new local reference to the Charset returned by the managed
		// getter. The JNI frame releases it when the callback returns.
		return JNIEnv.ToLocalJniHandle( global::Java.Lang.Object.GetObject<Config> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.FileEncoding);
	}

	static Delegate? cb_setFileEncoding_Ljava_nio_charset_Charset_;
	static Delegate GetSetFileEncoding_Ljava_nio_charset_Charset_Handler ()
	{
		if (cb_setFileEncoding_Ljava_nio_charset_Charset_ == null)
			cb_setFileEncoding_Ljava_nio_charset_Charset_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetFileEncoding_Ljava_nio_charset_Charset_);
		return cb_setFileEncoding_Ljava_nio_charset_Charset_;
	}

	/// <summary>
	/// Called when Java invokes setFileEncoding on a managed subclass that overrides the setter.
	/// </summary>
	static void n_SetFileEncoding_Ljava_nio_charset_Charset_ (IntPtr jnienv, IntPtr native__this, IntPtr native_value)
	{
		var __this = global::Java.Lang.Object.GetObject<Config> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		// The incoming Charset reference belongs to the JNI frame, so it is wrapped with
		// DoNotTransfer. A null reference yields a null value.
		var value = global::Java.Lang.Object.GetObject<global::Java.Nio.Charset.Charset> (native_value, JniHandleOwnership.DoNotTransfer);
		// Assigning the virtual property runs the managed override with the wrapped Charset.
		__this.FileEncoding = value;
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='org.ini4j']/class[@name='Config']/method[@name='getFileEncoding' and count(parameter)=0]"
	public virtual unsafe global::Java.Nio.Charset.Charset FileEncoding {
		[Register ("getFileEncoding", "()Ljava/nio/charset/Charset;", "GetGetFileEncodingHandler")]
		get {
			const string __id = "getFileEncoding.()Ljava/nio/charset/Charset;";
			// The returned local reference is handed to the wrapper with TransferLocalRef. The !
			// assumes Java never returns null here; a null result would give a null Charset
			// despite the non-nullable type.
			return global::Java.Lang.Object.GetObject<global::Java.Nio.Charset.Charset> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef)!;
		}
		[Register ("setFileEncoding", "(Ljava/nio/charset/Charset;)V", "GetSetFileEncoding_Ljava_nio_charset_Charset_Handler")]
		set {
			const string __id = "setFileEncoding.(Ljava/nio/charset/Charset;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null Charset becomes a zero handle, which JNI treats as Java null. Otherwise
				// the existing Java handle of the wrapper is passed.
				__args [0] = new JniArgumentValue ((object) value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the managed wrapper reachable until the Java call returns, so its Java
				// reference cannot be released by a finalizer while the raw handle is in use.
				global::System.GC.KeepAlive (value);
			}
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='org.ini4j']/class[@name='Config']/method[@name='getGlobal' and count(parameter)=0]"
	public static unsafe global::Org.Ini4j.Config? Global {
		// A static Java method with no handler; it cannot be overridden, so no callback delegate
		// exists for it.
		[Register ("getGlobal", "()Lorg/ini4j/Config;", "")]
		get {
			const string __id = "getGlobal.()Lorg/ini4j/Config;";
			// The property is nullable because a null Java result makes GetObject return null. A
			// non-null result is wrapped as a Config, taking over the local reference.
			return global::Java.Lang.Object.GetObject<global::Org.Ini4j.Config> (_members.StaticMethods.InvokeObjectMethod (__id, null).Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	static Delegate? cb_isGlobalSection;
	static Delegate GetIsGlobalSectionHandler ()
	{
		if (cb_isGlobalSection == null)
			cb_isGlobalSection = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsGlobalSection);
		return cb_isGlobalSection;
	}

	static bool n_IsGlobalSection (IntPtr jnienv, IntPtr native__this)
	{
		// Sends Java's isGlobalSection call to the managed GlobalSection override.
		return global::Java.Lang.Object.GetObject<Config> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.GlobalSection;
	}

	static Delegate? cb_setGlobalSection_Z;
	static Delegate GetSetGlobalSection_ZHandler ()
	{
		if (cb_setGlobalSection_Z == null)
			cb_setGlobalSection_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetGlobalSection_Z);
		return cb_setGlobalSection_Z;
	}

	static void n_SetGlobalSection_Z (IntPtr jnienv, IntPtr native__this, bool value)
	{
		// Forwards the boolean from setGlobalSection to the managed setter.
		global::Java.Lang.Object.GetObject<Config> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.GlobalSection = value;
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='org.ini4j']/class[@name='Config']/method[@name='isGlobalSection' and count(parameter)=0]"
	public virtual unsafe bool GlobalSection {
		[Register ("isGlobalSection", "()Z", "GetIsGlobalSectionHandler")]
		get {
			const string __id = "isGlobalSection.()Z";
			// Reads the live flag of this instance; DefaultGlobalSection holds only the Java
			// default.
			return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
		}
		[Register ("setGlobalSection", "(Z)V", "GetSetGlobalSection_ZHandler")]
		set {
			const string __id = "setGlobalSection.(Z)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (value);
			// The JNI call writes the flag on the Java object.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}
	}

	static Delegate? cb_getGlobalSectionName;
	static Delegate GetGetGlobalSectionNameHandler ()
	{
		if (cb_getGlobalSectionName == null)
			cb_getGlobalSectionName = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetGlobalSectionName);
		return cb_getGlobalSectionName;
	}

	static IntPtr n_GetGlobalSectionName (IntPtr jnienv, IntPtr native__this)
	{
		// NewString builds a Java string from the managed result and returns it as a local
		// reference that the JNI frame releases after the callback.
		return JNIEnv.NewString (global::Java.Lang.Object.GetObject<Config> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.GlobalSectionName);
	}

	static Delegate? cb_setGlobalSectionName_Ljava_lang_String_;
	static Delegate GetSetGlobalSectionName_Ljava_lang_String_Handler ()
	{
		if (cb_setGlobalSectionName_Ljava_lang_String_ == null)
			cb_setGlobalSectionName_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetGlobalSectionName_Ljava_lang_String_);
		return cb_setGlobalSectionName_Ljava_lang_String_;
	}

	static void n_SetGlobalSectionName_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_value)
	{
		var __this = global::Java.Lang.Object.GetObject<Config> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		// The Java string is copied into a .NET string. DoNotTransfer leaves the reference to the
		// calling frame.
		var value = JNIEnv.GetString (native_value, JniHandleOwnership.DoNotTransfer);
		// The converted name is passed to the virtual setter, so the managed override receives it.
		__this.GlobalSectionName = value;
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='org.ini4j']/class[@name='Config']/method[@name='getGlobalSectionName' and count(parameter)=0]"
	public virtual unsafe string GlobalSectionName {
		[Register ("getGlobalSectionName", "()Ljava/lang/String;", "GetGetGlobalSectionNameHandler")]
		get {
			const string __id = "getGlobalSectionName.()Ljava/lang/String;";
			// The ! assumes a non-null name. GetString copies the text and frees the returned
			// local reference.
			return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef)!;
		}
		[Register ("setGlobalSectionName", "(Ljava/lang/String;)V", "GetSetGlobalSectionName_Ljava_lang_String_Handler")]
		set {
			const string __id = "setGlobalSectionName.(Ljava/lang/String;)V";
			// A Java string is made before the call. Its local reference is owned here and must be
			// freed below.
			var native_value = JNIEnv.NewString (value);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Deleting the local reference in finally frees it even when the Java call throws.
				// This keeps repeated sets from filling the JNI local reference table.
				JNIEnv.DeleteLocalRef (native_value);
			}
		}
	}

	static Delegate? cb_isHeaderComment;
	static Delegate GetIsHeaderCommentHandler ()
	{
		if (cb_isHeaderComment == null)
			cb_isHeaderComment = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsHeaderComment);
		return cb_isHeaderComment;
	}

	static bool n_IsHeaderComment (IntPtr jnienv, IntPtr native__this)
	{
		// Lets Java read HeaderComment through a managed override.
		return global::Java.Lang.Object.GetObject<Config> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.HeaderComment;
	}

	static Delegate? cb_setHeaderComment_Z;
	static Delegate GetSetHeaderComment_ZHandler ()
	{
		if (cb_setHeaderComment_Z == null)
			cb_setHeaderComment_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetHeaderComment_Z);
		return cb_setHeaderComment_Z;
	}

	static void n_SetHeaderComment_Z (IntPtr jnienv, IntPtr native__this, bool value)
	{
		// Passes Java's boolean to the managed HeaderComment setter.
		global::Java.Lang.Object.GetObject<Config> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.HeaderComment = value;
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='org.ini4j']/class[@name='Config']/method[@name='isHeaderComment' and count(parameter)=0]"
	public virtual unsafe bool HeaderComment {
		[Register ("isHeaderComment", "()Z", "GetIsHeaderCommentHandler")]
		get {
			const string __id = "isHeaderComment.()Z";
			// Virtual Java call for an exact Config; non-virtual binding when this is a managed
			// subclass.
			return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
		}
		[Register ("setHeaderComment", "(Z)V", "GetSetHeaderComment_ZHandler")]
		set {
			const string __id = "setHeaderComment.(Z)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (value);
			// Stores the flag on the Java instance.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}
	}

	static Delegate? cb_isInclude;
	static Delegate GetIsIncludeHandler ()
	{
		if (cb_isInclude == null)
			cb_isInclude = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsInclude);
		return cb_isInclude;
	}

	static bool n_IsInclude (IntPtr jnienv, IntPtr native__this)
	{
		// Routes isInclude from Java to the managed Include getter.
		return global::Java.Lang.Object.GetObject<Config> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.Include;
	}

	static Delegate? cb_setInclude_Z;
	static Delegate GetSetInclude_ZHandler ()
	{
		if (cb_setInclude_Z == null)
			cb_setInclude_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetInclude_Z);
		return cb_setInclude_Z;
	}

	static void n_SetInclude_Z (IntPtr jnienv, IntPtr native__this, bool value)
	{
		// Forwards Java's argument to the managed Include setter.
		global::Java.Lang.Object.GetObject<Config> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.Include = value;
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='org.ini4j']/class[@name='Config']/method[@name='isInclude' and count(parameter)=0]"
	public virtual unsafe bool Include {
		[Register ("isInclude", "()Z", "GetIsIncludeHandler")]
		get {
			const string __id = "isInclude.()Z";
			// The flag lives on the Java object and is read on every access.
			return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
		}
		[Register ("setInclude", "(Z)V", "GetSetInclude_ZHandler")]
		set {
			const string __id = "setInclude.(Z)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (value);
			// Updates the Java object through setInclude(Z)V.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}
	}

	static Delegate? cb_getLineSeparator;
	static Delegate GetGetLineSeparatorHandler ()
	{
		if (cb_getLineSeparator == null)
			cb_getLineSeparator = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetLineSeparator);
		return cb_getLineSeparator;
	}

	static IntPtr n_GetLineSeparator (IntPtr jnienv, IntPtr native__this)
	{
		// The managed separator string becomes a new Java string, returned as a local reference to
		// the Java caller.
		return JNIEnv.NewString (global::Java.Lang.Object.GetObject<Config> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.LineSeparator);
	}

	static Delegate? cb_setLineSeparator_Ljava_lang_String_;
	static Delegate GetSetLineSeparator_Ljava_lang_String_Handler ()
	{
		if (cb_setLineSeparator_Ljava_lang_String_ == null)
			cb_setLineSeparator_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetLineSeparator_Ljava_lang_String_);
		return cb_setLineSeparator_Ljava_lang_String_;
	}

	static void n_SetLineSeparator_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_value)
	{
		var __this = global::Java.Lang.Object.GetObject<Config> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		// Converts the incoming Java string without taking over its reference.
		var value = JNIEnv.GetString (native_value, JniHandleOwnership.DoNotTransfer);
		// Passes the converted separator to the virtual LineSeparator setter.
		__this.LineSeparator = value;
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='org.ini4j']/class[@name='Config']/method[@name='getLineSeparator' and count(parameter)=0]"
	public virtual unsafe string LineSeparator {
		[Register ("getLineSeparator", "()Ljava/lang/String;", "GetGetLineSeparatorHandler")]
		get {
			const string __id = "getLineSeparator.()Ljava/lang/String;";
			// The separator comes from this instance's Java object. DefaultLineSeparator holds the
			// class-level default.
			return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef)!;
		}
		[Register ("setLineSeparator", "(Ljava/lang/String;)V", "GetSetLineSeparator_Ljava_lang_String_Handler")]
		set {
			const string __id = "setLineSeparator.(Ljava/lang/String;)V";
			// A new Java string made for the argument; its reference is released in the finally
			// block.
			var native_value = JNIEnv.NewString (value);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Frees the argument reference whether or not setLineSeparator succeeds.
				JNIEnv.DeleteLocalRef (native_value);
			}
		}
	}

	static Delegate? cb_isLowerCaseOption;
	static Delegate GetIsLowerCaseOptionHandler ()
	{
		if (cb_isLowerCaseOption == null)
			cb_isLowerCaseOption = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsLowerCaseOption);
		return cb_isLowerCaseOption;
	}

	static bool n_IsLowerCaseOption (IntPtr jnienv, IntPtr native__this)
	{
		// Reaches the managed LowerCaseOption override for Java callers.
		return global::Java.Lang.Object.GetObject<Config> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.LowerCaseOption;
	}

	static Delegate? cb_setLowerCaseOption_Z;
	static Delegate GetSetLowerCaseOption_ZHandler ()
	{
		if (cb_setLowerCaseOption_Z == null)
			cb_setLowerCaseOption_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetLowerCaseOption_Z);
		return cb_setLowerCaseOption_Z;
	}

	static void n_SetLowerCaseOption_Z (IntPtr jnienv, IntPtr native__this, bool value)
	{
		// Hands Java's boolean to the managed LowerCaseOption setter.
		global::Java.Lang.Object.GetObject<Config> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.LowerCaseOption = value;
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='org.ini4j']/class[@name='Config']/method[@name='isLowerCaseOption' and count(parameter)=0]"
	public virtual unsafe bool LowerCaseOption {
		[Register ("isLowerCaseOption", "()Z", "GetIsLowerCaseOptionHandler")]
		get {
			const string __id = "isLowerCaseOption.()Z";
			// Reads the current flag from the Java object.
			return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
		}
		[Register ("setLowerCaseOption", "(Z)V", "GetSetLowerCaseOption_ZHandler")]
		set {
			const string __id = "setLowerCaseOption.(Z)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (value);
			// Writes the flag through setLowerCaseOption(Z)V.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}
	}

	static Delegate? cb_isLowerCaseSection;
	static Delegate GetIsLowerCaseSectionHandler ()
	{
		if (cb_isLowerCaseSection == null)
			cb_isLowerCaseSection = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsLowerCaseSection);
		return cb_isLowerCaseSection;
	}

	static bool n_IsLowerCaseSection (IntPtr jnienv, IntPtr native__this)
	{
		// Lets Java see a managed override of LowerCaseSection.
		return global::Java.Lang.Object.GetObject<Config> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.LowerCaseSection;
	}

	static Delegate? cb_setLowerCaseSection_Z;
	static Delegate GetSetLowerCaseSection_ZHandler ()
	{
		if (cb_setLowerCaseSection_Z == null)
			cb_setLowerCaseSection_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetLowerCaseSection_Z);
		return cb_setLowerCaseSection_Z;
	}

	static void n_SetLowerCaseSection_Z (IntPtr jnienv, IntPtr native__this, bool value)
	{
		// Forwards the value from setLowerCaseSection to the managed property.
		global::Java.Lang.Object.GetObject<Config> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.LowerCaseSection = value;
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='org.ini4j']/class[@name='Config']/method[@name='isLowerCaseSection' and count(parameter)=0]"
	public virtual unsafe bool LowerCaseSection {
		[Register ("isLowerCaseSection", "()Z", "GetIsLowerCaseSectionHandler")]
		get {
			const string __id = "isLowerCaseSection.()Z";
			// Virtual or non-virtual Java call, chosen by the runtime type of this object.
			return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
		}
		[Register ("setLowerCaseSection", "(Z)V", "GetSetLowerCaseSection_ZHandler")]
		set {
			const string __id = "setLowerCaseSection.(Z)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (value);
			// Sends the new flag to the Java instance.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}
	}

	static Delegate? cb_isMultiOption;
	static Delegate GetIsMultiOptionHandler ()
	{
		if (cb_isMultiOption == null)
			cb_isMultiOption = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsMultiOption);
		return cb_isMultiOption;
	}

	static bool n_IsMultiOption (IntPtr jnienv, IntPtr native__this)
	{
		// Routes Java's isMultiOption to the managed MultiOption getter.
		return global::Java.Lang.Object.GetObject<Config> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.MultiOption;
	}

	static Delegate? cb_setMultiOption_Z;
	static Delegate GetSetMultiOption_ZHandler ()
	{
		if (cb_setMultiOption_Z == null)
			cb_setMultiOption_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetMultiOption_Z);
		return cb_setMultiOption_Z;
	}

	static void n_SetMultiOption_Z (IntPtr jnienv, IntPtr native__this, bool value)
	{
		// Forwards the boolean to the managed MultiOption setter.
		global::Java.Lang.Object.GetObject<Config> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.MultiOption = value;
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='org.ini4j']/class[@name='Config']/method[@name='isMultiOption' and count(parameter)=0]"
	public virtual unsafe bool MultiOption {
		[Register ("isMultiOption", "()Z", "GetIsMultiOptionHandler")]
		get {
			const string __id = "isMultiOption.()Z";
			// Reads the flag from the Java object; the value is not cached in managed code.
			return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
		}
		[Register ("setMultiOption", "(Z)V", "GetSetMultiOption_ZHandler")]
		set {
			const string __id = "setMultiOption.(Z)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (value);
			// Writes the flag with setMultiOption(Z)V.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}
	}

	static Delegate? cb_isMultiSection;
	static Delegate GetIsMultiSectionHandler ()
	{
		if (cb_isMultiSection == null)
			cb_isMultiSection = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsMultiSection);
		return cb_isMultiSection;
	}

	static bool n_IsMultiSection (IntPtr jnienv, IntPtr native__this)
	{
		// Gives Java access to a managed override of MultiSection.
		return global::Java.Lang.Object.GetObject<Config> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.MultiSection;
	}

	static Delegate? cb_setMultiSection_Z;
	static Delegate GetSetMultiSection_ZHandler ()
	{
		if (cb_setMultiSection_Z == null)
			cb_setMultiSection_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetMultiSection_Z);
		return cb_setMultiSection_Z;
	}

	static void n_SetMultiSection_Z (IntPtr jnienv, IntPtr native__this, bool value)
	{
		// Sends Java's value on to the managed MultiSection setter.
		global::Java.Lang.Object.GetObject<Config> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.MultiSection = value;
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='org.ini4j']/class[@name='Config']/method[@name='isMultiSection' and count(parameter)=0]"
	public virtual unsafe bool MultiSection {
		[Register ("isMultiSection", "()Z", "GetIsMultiSectionHandler")]
		get {
			const string __id = "isMultiSection.()Z";
			// Reads the live flag from the Java object.
			return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
		}
		[Register ("setMultiSection", "(Z)V", "GetSetMultiSection_ZHandler")]
		set {
			const string __id = "setMultiSection.(Z)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (value);
			// Updates the Java object's flag.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}
	}

	static Delegate? cb_getPathSeparator;
	static Delegate GetGetPathSeparatorHandler ()
	{
		if (cb_getPathSeparator == null)
			cb_getPathSeparator = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_C) n_GetPathSeparator);
		return cb_getPathSeparator;
	}

	static char n_GetPathSeparator (IntPtr jnienv, IntPtr native__this)
	{
		// The char result of the managed PathSeparator getter is returned to Java with no
		// conversion.
		return global::Java.Lang.Object.GetObject<Config> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.PathSeparator;
	}

	static Delegate? cb_setPathSeparator_C;
	static Delegate GetSetPathSeparator_CHandler ()
	{
		if (cb_setPathSeparator_C == null)
			cb_setPathSeparator_C = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPC_V) n_SetPathSeparator_C);
		return cb_setPathSeparator_C;
	}

	static void n_SetPathSeparator_C (IntPtr jnienv, IntPtr native__this, char value)
	{
		// Java's 16-bit char arrives as a C# char and is assigned directly.
		global::Java.Lang.Object.GetObject<Config> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.PathSeparator = value;
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='org.ini4j']/class[@name='Config']/method[@name='getPathSeparator' and count(parameter)=0]"
	public virtual unsafe char PathSeparator {
		[Register ("getPathSeparator", "()C", "GetGetPathSeparatorHandler")]
		get {
			const string __id = "getPathSeparator.()C";
			// InvokeVirtualCharMethod is used because getPathSeparator has descriptor ()C; a
			// boolean or object call would not match the method.
			return _members.InstanceMethods.InvokeVirtualCharMethod (__id, this, null);
		}
		[Register ("setPathSeparator", "(C)V", "GetSetPathSeparator_CHandler")]
		set {
			const string __id = "setPathSeparator.(C)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (value);
			// The char is wrapped as a JNI char argument for setPathSeparator(C)V.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}
	}

	static Delegate? cb_isPropertyFirstUpper;
	static Delegate GetIsPropertyFirstUpperHandler ()
	{
		if (cb_isPropertyFirstUpper == null)
			cb_isPropertyFirstUpper = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsPropertyFirstUpper);
		return cb_isPropertyFirstUpper;
	}

	static bool n_IsPropertyFirstUpper (IntPtr jnienv, IntPtr native__this)
	{
		// Routes Java's call to the managed PropertyFirstUpper override.
		return global::Java.Lang.Object.GetObject<Config> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.PropertyFirstUpper;
	}

	static Delegate? cb_setPropertyFirstUpper_Z;
	static Delegate GetSetPropertyFirstUpper_ZHandler ()
	{
		if (cb_setPropertyFirstUpper_Z == null)
			cb_setPropertyFirstUpper_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetPropertyFirstUpper_Z);
		return cb_setPropertyFirstUpper_Z;
	}

	static void n_SetPropertyFirstUpper_Z (IntPtr jnienv, IntPtr native__this, bool value)
	{
		// Forwards Java's boolean to the managed PropertyFirstUpper setter.
		global::Java.Lang.Object.GetObject<Config> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.PropertyFirstUpper = value;
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='org.ini4j']/class[@name='Config']/method[@name='isPropertyFirstUpper' and count(parameter)=0]"
	public virtual unsafe bool PropertyFirstUpper {
		[Register ("isPropertyFirstUpper", "()Z", "GetIsPropertyFirstUpperHandler")]
		get {
			const string __id = "isPropertyFirstUpper.()Z";
			// Reads the flag of this instance from the Java object.
			return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
		}
		[Register ("setPropertyFirstUpper", "(Z)V", "GetSetPropertyFirstUpper_ZHandler")]
		set {
			const string __id = "setPropertyFirstUpper.(Z)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (value);
			// Writes the flag through setPropertyFirstUpper(Z)V.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}
	}

	static Delegate? cb_isStrictOperator;
	static Delegate GetIsStrictOperatorHandler ()
	{
		if (cb_isStrictOperator == null)
			cb_isStrictOperator = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsStrictOperator);
		return cb_isStrictOperator;
	}

	static bool n_IsStrictOperator (IntPtr jnienv, IntPtr native__this)
	{
		// Sends Java's isStrictOperator call to the managed StrictOperator getter.
		return global::Java.Lang.Object.GetObject<Config> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.StrictOperator;
	}

	static Delegate? cb_setStrictOperator_Z;
	static Delegate GetSetStrictOperator_ZHandler ()
	{
		if (cb_setStrictOperator_Z == null)
			cb_setStrictOperator_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetStrictOperator_Z);
		return cb_setStrictOperator_Z;
	}

	static void n_SetStrictOperator_Z (IntPtr jnienv, IntPtr native__this, bool value)
	{
		// Passes the value from setStrictOperator to the managed setter.
		global::Java.Lang.Object.GetObject<Config> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.StrictOperator = value;
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='org.ini4j']/class[@name='Config']/method[@name='isStrictOperator' and count(parameter)=0]"
	public virtual unsafe bool StrictOperator {
		[Register ("isStrictOperator", "()Z", "GetIsStrictOperatorHandler")]
		get {
			const string __id = "isStrictOperator.()Z";
			// Reads the current flag through JNI.
			return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
		}
		[Register ("setStrictOperator", "(Z)V", "GetSetStrictOperator_ZHandler")]
		set {
			const string __id = "setStrictOperator.(Z)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (value);
			// Stores the new flag on the Java object.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}
	}

	static Delegate? cb_isTree;
	static Delegate GetIsTreeHandler ()
	{
		if (cb_isTree == null)
			cb_isTree = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsTree);
		return cb_isTree;
	}

	static bool n_IsTree (IntPtr jnienv, IntPtr native__this)
	{
		// Routes Java's isTree call to the managed Tree override.
		return global::Java.Lang.Object.GetObject<Config> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.Tree;
	}

	static Delegate? cb_setTree_Z;
	static Delegate GetSetTree_ZHandler ()
	{
		if (cb_setTree_Z == null)
			cb_setTree_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetTree_Z);
		return cb_setTree_Z;
	}

	static void n_SetTree_Z (IntPtr jnienv, IntPtr native__this, bool value)
	{
		// Forwards the boolean from setTree to the managed Tree setter.
		global::Java.Lang.Object.GetObject<Config> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.Tree = value;
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='org.ini4j']/class[@name='Config']/method[@name='isTree' and count(parameter)=0]"
	public virtual unsafe bool Tree {
		[Register ("isTree", "()Z", "GetIsTreeHandler")]
		get {
			const string __id = "isTree.()Z";
			// Reads the live flag from the Java instance.
			return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
		}
		[Register ("setTree", "(Z)V", "GetSetTree_ZHandler")]
		set {
			const string __id = "setTree.(Z)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (value);
			// Writes the flag with setTree(Z)V.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}
	}

	static Delegate? cb_isUnnamedSection;
	static Delegate GetIsUnnamedSectionHandler ()
	{
		if (cb_isUnnamedSection == null)
			cb_isUnnamedSection = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsUnnamedSection);
		return cb_isUnnamedSection;
	}

	static bool n_IsUnnamedSection (IntPtr jnienv, IntPtr native__this)
	{
		// Routes Java's isUnnamedSection call to the managed UnnamedSection getter.
		return global::Java.Lang.Object.GetObject<Config> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.UnnamedSection;
	}

	static Delegate? cb_setUnnamedSection_Z;
	static Delegate GetSetUnnamedSection_ZHandler ()
	{
		if (cb_setUnnamedSection_Z == null)
			cb_setUnnamedSection_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetUnnamedSection_Z);
		return cb_setUnnamedSection_Z;
	}

	static void n_SetUnnamedSection_Z (IntPtr jnienv, IntPtr native__this, bool value)
	{
		// Forwards Java's value to the managed UnnamedSection setter.
		global::Java.Lang.Object.GetObject<Config> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.UnnamedSection = value;
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='org.ini4j']/class[@name='Config']/method[@name='isUnnamedSection' and count(parameter)=0]"
	public virtual unsafe bool UnnamedSection {
		[Register ("isUnnamedSection", "()Z", "GetIsUnnamedSectionHandler")]
		get {
			const string __id = "isUnnamedSection.()Z";
			// Reads the flag of this instance from the Java object.
			return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
		}
		[Register ("setUnnamedSection", "(Z)V", "GetSetUnnamedSection_ZHandler")]
		set {
			const string __id = "setUnnamedSection.(Z)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (value);
			// Writes the flag through setUnnamedSection(Z)V.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}
	}

	static Delegate? cb_clone;
	static Delegate GetCloneHandler ()
	{
		if (cb_clone == null)
			cb_clone = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Clone);
		return cb_clone;
	}

	static IntPtr n_Clone (IntPtr jnienv, IntPtr native__this)
	{
		// Runs the managed Clone override and gives Java a new local reference to the resulting
		// object's Java peer.
		return JNIEnv.ToLocalJniHandle( global::Java.Lang.Object.GetObject<Config> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.Clone ());
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='org.ini4j']/class[@name='Config']/method[@name='clone' and count(parameter)=0]"
	[Register ("clone", "()Lorg/ini4j/Config;", "GetCloneHandler")]
	public virtual unsafe global::Org.Ini4j.Config Clone ()
	{
		const string __id = "clone.()Lorg/ini4j/Config;";
		// Java's clone is declared to return Config, so the id uses that descriptor. The copy
		// comes back as a new Java object with its own wrapper, which takes over the returned
		// local reference.
		return global::Java.Lang.Object.GetObject<global::Org.Ini4j.Config> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef)!;
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='org.ini4j']/class[@name='Config']/method[@name='getEnvironment' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
	[Register ("getEnvironment", "(Ljava/lang/String;)Ljava/lang/String;", "")]
	public static unsafe string? GetEnvironment (string? name)
	{
		// The name becomes a Java string whose local reference this method owns until the finally
		// block.
		var native_name = JNIEnv.NewString (name);
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (native_name);
			const string __id = "getEnvironment.(Ljava/lang/String;)Ljava/lang/String;";
			// A static call needs no instance, only the cached static method id and the argument
			// array.
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
			// A null Java result becomes a null string, which the nullable return type allows.
			// TransferLocalRef frees the result reference.
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		} finally {
			// The argument reference is freed even if the Java call throws.
			JNIEnv.DeleteLocalRef (native_name);
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='org.ini4j']/class[@name='Config']/method[@name='getEnvironment' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
	[Register ("getEnvironment", "(Ljava/lang/String;Ljava/lang/String;)Ljava/lang/String;", "")]
	public static unsafe string? GetEnvironment (string? name, string? defaultValue)
	{
		var native_name = JNIEnv.NewString (name);
		// Both arguments are converted before the try. If the second conversion throws, the first
		// local reference is not reached by the finally block.
		var native_defaultValue = JNIEnv.NewString (defaultValue);
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (native_name);
			__args [1] = new JniArgumentValue (native_defaultValue);
			const string __id = "getEnvironment.(Ljava/lang/String;Ljava/lang/String;)Ljava/lang/String;";
			// Calls the two-argument Java overload; the descriptor lists both String parameters.
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		} finally {
			JNIEnv.DeleteLocalRef (native_name);
			// Both argument references are released, in the order they were made.
			JNIEnv.DeleteLocalRef (native_defaultValue);
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='org.ini4j']/class[@name='Config']/method[@name='getSystemProperty' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
	[Register ("getSystemProperty", "(Ljava/lang/String;)Ljava/lang/String;", "")]
	public static unsafe string? GetSystemProperty (string? name)
	{
		// Makes the Java string for the property name to look up.
		var native_name = JNIEnv.NewString (name);
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (native_name);
			const string __id = "getSystemProperty.(Ljava/lang/String;)Ljava/lang/String;";
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
			// Copies the Java result into a .NET string or null, and frees the returned reference.
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		} finally {
			// Releases the name argument once the static call has finished.
			JNIEnv.DeleteLocalRef (native_name);
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='org.ini4j']/class[@name='Config']/method[@name='getSystemProperty' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
	[Register ("getSystemProperty", "(Ljava/lang/String;Ljava/lang/String;)Ljava/lang/String;", "")]
	public static unsafe string? GetSystemProperty (string? name, string? defaultValue)
	{
		var native_name = JNIEnv.NewString (name);
		// The fallback value is also converted into a Java string for the call.
		var native_defaultValue = JNIEnv.NewString (defaultValue);
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (native_name);
			__args [1] = new JniArgumentValue (native_defaultValue);
			const string __id = "getSystemProperty.(Ljava/lang/String;Ljava/lang/String;)Ljava/lang/String;";
			// Calls the two-argument Java getSystemProperty overload; the id keeps it apart from
			// the one-argument form.
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		} finally {
			JNIEnv.DeleteLocalRef (native_name);
			// Frees both local references made above, including on failure.
			JNIEnv.DeleteLocalRef (native_defaultValue);
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='org.ini4j']/class[@name='Config']/method[@name='reset' and count(parameter)=0]"
	[Register ("reset", "()V", "")]
	public unsafe void Reset ()
	{
		const string __id = "reset.()V";
		// Unlike the property accessors, this is a non-virtual call: Config's own reset runs even
		// if a subclass overrides it. The empty handler in Register means no managed override is
		// exposed to Java.
		_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, null);
	}

	/// <summary>
	/// Shared by every member above. It maps the managed type to the JNI class name and caches the
	/// method and field ids looked up by their "name.signature" keys. It is declared last, but
	/// static initialization runs before any member can use it.
	/// </summary>
	static readonly JniPeerMembers _members =  new XAPeerMembers ("org/ini4j/Config", typeof (Config));
}
