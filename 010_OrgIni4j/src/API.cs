/*
 * Declares C# interfaces bound to Java interfaces of the org.ini4j library and its spi package, so
 * managed code can call Java objects through them and Java can call managed implementations. Each
 * Register attribute ties a C# member to a Java method name and its JNI signature, plus a
 * connector string naming a static handler getter on an invoker type in the J4iniBinding assembly.
 * Java generic type parameters are erased to Java.Lang.Object, and JavaTypeParameters keeps their
 * names. IOptionMap extends both ICommentedMap and IMultiMap, each of which extends
 * Java.Util.IMap, while the spi interfaces declare start, end and handle callbacks.
 */
using System;
using System.IO;
using System.Collections.Concurrent;
using System.Collections.Generic;
using Android.Runtime;

namespace Org.Ini4j {
	/// <summary>
	/// Binds the Java interface org/ini4j/CommentedMap; the third Register argument names the
	/// invoker type that wraps a Java object implementing this interface for managed callers.
	/// </summary>
	[Register ("org/ini4j/CommentedMap", "", "Org.Ini4j.ICommentedMapInvoker")]
	[global::Java.Interop.JavaTypeParameters (new string [] {"K", "V"})]
	public interface ICommentedMap : global::Android.Runtime.IJavaObject, global::Java.Interop.IJavaPeerable, global::Java.Util.IMap {

		// The JNI signature (Ljava/lang/Object;)Ljava/lang/String; reads as one java.lang.Object
		// argument returning java.lang.String, exposed here as a Java.Lang.Object parameter and a
		// C# string result.
		[Register ("getComment", "(Ljava/lang/Object;)Ljava/lang/String;", "GetGetComment_Ljava_lang_Object_Handler:Org.Ini4j.ICommentedMapInvoker, J4iniBinding")]
		string GetComment (global::Java.Lang.Object p0);

		// Takes an Object key and a String and returns a String; the connector names the handler
		// getter on ICommentedMapInvoker used when Java calls this method on a managed
		// implementation.
		[Register ("putComment", "(Ljava/lang/Object;Ljava/lang/String;)Ljava/lang/String;", "GetPutComment_Ljava_lang_Object_Ljava_lang_String_Handler:Org.Ini4j.ICommentedMapInvoker, J4iniBinding")]
		string PutComment (global::Java.Lang.Object p0, string p1);

		// Same shape as getComment: one Object argument, a String result.
		[Register ("removeComment", "(Ljava/lang/Object;)Ljava/lang/String;", "GetRemoveComment_Ljava_lang_Object_Handler:Org.Ini4j.ICommentedMapInvoker, J4iniBinding")]
		string RemoveComment (global::Java.Lang.Object p0);

	}

	/// <summary>
	/// Binds org/ini4j/Configurable, whose one member is the Config property.
	/// </summary>
	[Register ("org/ini4j/Configurable", "", "Org.Ini4j.IConfigurableInvoker")]
	public interface IConfigurable : global::Android.Runtime.IJavaObject, global::Java.Interop.IJavaPeerable {

		/// <summary>
		/// A Java getter and setter pair surfaces as one C# property, and each accessor carries its
		/// own Register, so getConfig and setConfig keep separate JNI signatures and handlers.
		/// </summary>
		Org.Ini4j.Config Config {
			[Register ("getConfig", "()Lorg/ini4j/Config;", "GetGetConfigHandler:Org.Ini4j.IConfigurableInvoker, J4iniBinding")] get;
			// (Lorg/ini4j/Config;)V takes an org.ini4j.Config and returns void, while the getter's
			// ()Lorg/ini4j/Config; takes nothing and returns one.
			[Register ("setConfig", "(Lorg/ini4j/Config;)V", "GetSetConfig_Lorg_ini4j_Config_Handler:Org.Ini4j.IConfigurableInvoker, J4iniBinding")] set;
		}

	}

	/// <summary>
	/// K and V are the Java type parameters; as the signatures below show, keys and values cross
	/// JNI as java.lang.Object, so callers pass Java.Lang.Object and convert results themselves.
	/// </summary>
	[Register ("org/ini4j/MultiMap", "", "Org.Ini4j.IMultiMapInvoker")]
	[global::Java.Interop.JavaTypeParameters (new string [] {"K", "V"})]
	public interface IMultiMap : global::Android.Runtime.IJavaObject, global::Java.Interop.IJavaPeerable, global::Java.Util.IMap {

		[Register ("add", "(Ljava/lang/Object;Ljava/lang/Object;)V", "GetAdd_Ljava_lang_Object_Ljava_lang_Object_Handler:Org.Ini4j.IMultiMapInvoker, J4iniBinding")]
		void Add (global::Java.Lang.Object p0, global::Java.Lang.Object p1);

		[Register ("add", "(Ljava/lang/Object;Ljava/lang/Object;I)V", "GetAdd_Ljava_lang_Object_Ljava_lang_Object_IHandler:Org.Ini4j.IMultiMapInvoker, J4iniBinding")]
		void Add (global::Java.Lang.Object p0, global::Java.Lang.Object p1, int p2);

		// Differs from IMap's get(Object) only by the int in (Ljava/lang/Object;I), so the two
		// resolve to separate Java methods.
		[Register ("get", "(Ljava/lang/Object;I)Ljava/lang/Object;", "GetGet_Ljava_lang_Object_IHandler:Org.Ini4j.IMultiMapInvoker, J4iniBinding")]
		global::Java.Lang.Object Get (global::Java.Lang.Object p0, int p1);

		// Returns java.util.List, surfaced as the non-generic System.Collections.IList.
		[Register ("getAll", "(Ljava/lang/Object;)Ljava/util/List;", "GetGetAll_Ljava_lang_Object_Handler:Org.Ini4j.IMultiMapInvoker, J4iniBinding")]
		global::System.Collections.IList GetAll (global::Java.Lang.Object p0);

		[Register ("length", "(Ljava/lang/Object;)I", "GetLength_Ljava_lang_Object_Handler:Org.Ini4j.IMultiMapInvoker, J4iniBinding")]
		int Length (global::Java.Lang.Object p0);

		// Signature (Object, Object, int) returning Object matches the shape of the
		// _JniMarshal_PPLLI_L delegate: two references and an int in, one reference out.
		[Register ("put", "(Ljava/lang/Object;Ljava/lang/Object;I)Ljava/lang/Object;", "GetPut_Ljava_lang_Object_Ljava_lang_Object_IHandler:Org.Ini4j.IMultiMapInvoker, J4iniBinding")]
		global::Java.Lang.Object Put (global::Java.Lang.Object p0, global::Java.Lang.Object p1, int p2);

		// Both the java.util.List argument and the java.util.List result pass as
		// System.Collections.IList.
		[Register ("putAll", "(Ljava/lang/Object;Ljava/util/List;)Ljava/util/List;", "GetPutAll_Ljava_lang_Object_Ljava_util_List_Handler:Org.Ini4j.IMultiMapInvoker, J4iniBinding")]
		global::System.Collections.IList PutAll (global::Java.Lang.Object p0, global::System.Collections.IList p1);

		// Sits beside IMap's remove(Object); the trailing int in the signature keeps them
		// distinct.
		[Register ("remove", "(Ljava/lang/Object;I)Ljava/lang/Object;", "GetRemove_Ljava_lang_Object_IHandler:Org.Ini4j.IMultiMapInvoker, J4iniBinding")]
		global::Java.Lang.Object Remove (global::Java.Lang.Object p0, int p1);

	}

	/// <summary>
	/// Inherits the members of ICommentedMap and IMultiMap, and also lists Java.Util.IMap directly
	/// although both already extend it.
	/// </summary>
	[Register ("org/ini4j/OptionMap", "", "Org.Ini4j.IOptionMapInvoker")]
	public interface IOptionMap : global::Android.Runtime.IJavaObject, global::Java.Interop.IJavaPeerable, global::Java.Util.IMap, global::Org.Ini4j.ICommentedMap, global::Org.Ini4j.IMultiMap {

		/// <summary>
		/// These overloads take a string key, so their signatures use Ljava/lang/String; and bind
		/// to different Java methods than IMultiMap.Add with its Object key.
		/// </summary>
		[Register ("add", "(Ljava/lang/String;Ljava/lang/Object;)V", "GetAdd_Ljava_lang_String_Ljava_lang_Object_Handler:Org.Ini4j.IOptionMapInvoker, J4iniBinding")]
		void Add (string p0, global::Java.Lang.Object p1);

		[Register ("add", "(Ljava/lang/String;Ljava/lang/Object;I)V", "GetAdd_Ljava_lang_String_Ljava_lang_Object_IHandler:Org.Ini4j.IOptionMapInvoker, J4iniBinding")]
		void Add (string p0, global::Java.Lang.Object p1, int p2);

		/// <summary>
		/// T is a Java method type parameter; the Class argument carries the type at run time and
		/// the result comes back as Java.Lang.Object for the caller to convert.
		/// </summary>
		[Register ("as", "(Ljava/lang/Class;)Ljava/lang/Object;", "GetAs_Ljava_lang_Class_Handler:Org.Ini4j.IOptionMapInvoker, J4iniBinding")]
		[global::Java.Interop.JavaTypeParameters (new string [] {"T"})]
		global::Java.Lang.Object As (global::Java.Lang.Class p0);

		[Register ("as", "(Ljava/lang/Class;Ljava/lang/String;)Ljava/lang/Object;", "GetAs_Ljava_lang_Class_Ljava_lang_String_Handler:Org.Ini4j.IOptionMapInvoker, J4iniBinding")]
		[global::Java.Interop.JavaTypeParameters (new string [] {"T"})]
		global::Java.Lang.Object As (global::Java.Lang.Class p0, string p1);

		/// <summary>
		/// Six fetch overloads share the Java name fetch and differ in arity or types; for example
		/// (Object) returns String, while (Object, Class) returns Object.
		/// </summary>
		[Register ("fetch", "(Ljava/lang/Object;)Ljava/lang/String;", "GetFetch_Ljava_lang_Object_Handler:Org.Ini4j.IOptionMapInvoker, J4iniBinding")]
		string Fetch (global::Java.Lang.Object p0);

		[Register ("fetch", "(Ljava/lang/Object;I)Ljava/lang/String;", "GetFetch_Ljava_lang_Object_IHandler:Org.Ini4j.IOptionMapInvoker, J4iniBinding")]
		string Fetch (global::Java.Lang.Object p0, int p1);

		/// <summary>
		/// The signature's argument order is Object, int, Class, matching p0, p1 and p2.
		/// </summary>
		[Register ("fetch", "(Ljava/lang/Object;ILjava/lang/Class;)Ljava/lang/Object;", "GetFetch_Ljava_lang_Object_ILjava_lang_Class_Handler:Org.Ini4j.IOptionMapInvoker, J4iniBinding")]
		[global::Java.Interop.JavaTypeParameters (new string [] {"T"})]
		global::Java.Lang.Object Fetch (global::Java.Lang.Object p0, int p1, global::Java.Lang.Class p2);

		[Register ("fetch", "(Ljava/lang/Object;Ljava/lang/Class;)Ljava/lang/Object;", "GetFetch_Ljava_lang_Object_Ljava_lang_Class_Handler:Org.Ini4j.IOptionMapInvoker, J4iniBinding")]
		[global::Java.Interop.JavaTypeParameters (new string [] {"T"})]
		global::Java.Lang.Object Fetch (global::Java.Lang.Object p0, global::Java.Lang.Class p1);

		/// <summary>
		/// Takes Object, Class and Object in that order and returns Object.
		/// </summary>
		[Register ("fetch", "(Ljava/lang/Object;Ljava/lang/Class;Ljava/lang/Object;)Ljava/lang/Object;", "GetFetch_Ljava_lang_Object_Ljava_lang_Class_Ljava_lang_Object_Handler:Org.Ini4j.IOptionMapInvoker, J4iniBinding")]
		[global::Java.Interop.JavaTypeParameters (new string [] {"T"})]
		global::Java.Lang.Object Fetch (global::Java.Lang.Object p0, global::Java.Lang.Class p1, global::Java.Lang.Object p2);

		/// <summary>
		/// A String second argument makes this signature return String rather than Object.
		/// </summary>
		[Register ("fetch", "(Ljava/lang/Object;Ljava/lang/String;)Ljava/lang/String;", "GetFetch_Ljava_lang_Object_Ljava_lang_String_Handler:Org.Ini4j.IOptionMapInvoker, J4iniBinding")]
		string Fetch (global::Java.Lang.Object p0, string p1);

		/// <summary>
		/// fetchAll takes an Object and a Class and returns one Object, not a List.
		/// </summary>
		[Register ("fetchAll", "(Ljava/lang/Object;Ljava/lang/Class;)Ljava/lang/Object;", "GetFetchAll_Ljava_lang_Object_Ljava_lang_Class_Handler:Org.Ini4j.IOptionMapInvoker, J4iniBinding")]
		[global::Java.Interop.JavaTypeParameters (new string [] {"T"})]
		global::Java.Lang.Object FetchAll (global::Java.Lang.Object p0, global::Java.Lang.Class p1);

		/// <summary>
		/// from and to each come in a one-argument form and a form adding a String, all returning
		/// void.
		/// </summary>
		[Register ("from", "(Ljava/lang/Object;)V", "GetFrom_Ljava_lang_Object_Handler:Org.Ini4j.IOptionMapInvoker, J4iniBinding")]
		void From (global::Java.Lang.Object p0);

		[Register ("from", "(Ljava/lang/Object;Ljava/lang/String;)V", "GetFrom_Ljava_lang_Object_Ljava_lang_String_Handler:Org.Ini4j.IOptionMapInvoker, J4iniBinding")]
		void From (global::Java.Lang.Object p0, string p1);

		/// <summary>
		/// These get overloads add Class or String parameters beyond IMultiMap.Get(Object, int) and
		/// IMap's get(Object).
		/// </summary>
		[Register ("get", "(Ljava/lang/Object;ILjava/lang/Class;)Ljava/lang/Object;", "GetGet_Ljava_lang_Object_ILjava_lang_Class_Handler:Org.Ini4j.IOptionMapInvoker, J4iniBinding")]
		[global::Java.Interop.JavaTypeParameters (new string [] {"T"})]
		global::Java.Lang.Object Get (global::Java.Lang.Object p0, int p1, global::Java.Lang.Class p2);

		[Register ("get", "(Ljava/lang/Object;Ljava/lang/Class;)Ljava/lang/Object;", "GetGet_Ljava_lang_Object_Ljava_lang_Class_Handler:Org.Ini4j.IOptionMapInvoker, J4iniBinding")]
		[global::Java.Interop.JavaTypeParameters (new string [] {"T"})]
		global::Java.Lang.Object Get (global::Java.Lang.Object p0, global::Java.Lang.Class p1);

		[Register ("get", "(Ljava/lang/Object;Ljava/lang/Class;Ljava/lang/Object;)Ljava/lang/Object;", "GetGet_Ljava_lang_Object_Ljava_lang_Class_Ljava_lang_Object_Handler:Org.Ini4j.IOptionMapInvoker, J4iniBinding")]
		[global::Java.Interop.JavaTypeParameters (new string [] {"T"})]
		global::Java.Lang.Object Get (global::Java.Lang.Object p0, global::Java.Lang.Class p1, global::Java.Lang.Object p2);

		/// <summary>
		/// With a String second argument the result is a C# string instead of Java.Lang.Object.
		/// </summary>
		[Register ("get", "(Ljava/lang/Object;Ljava/lang/String;)Ljava/lang/String;", "GetGet_Ljava_lang_Object_Ljava_lang_String_Handler:Org.Ini4j.IOptionMapInvoker, J4iniBinding")]
		string Get (global::Java.Lang.Object p0, string p1);

		/// <summary>
		/// Overloads IMultiMap.GetAll by adding a Class argument, and this form returns Object
		/// rather than IList.
		/// </summary>
		[Register ("getAll", "(Ljava/lang/Object;Ljava/lang/Class;)Ljava/lang/Object;", "GetGetAll_Ljava_lang_Object_Ljava_lang_Class_Handler:Org.Ini4j.IOptionMapInvoker, J4iniBinding")]
		[global::Java.Interop.JavaTypeParameters (new string [] {"T"})]
		global::Java.Lang.Object GetAll (global::Java.Lang.Object p0, global::Java.Lang.Class p1);

		/// <summary>
		/// put with a string key returns String, while IMultiMap.Put with an Object key returns
		/// Object.
		/// </summary>
		[Register ("put", "(Ljava/lang/String;Ljava/lang/Object;)Ljava/lang/String;", "GetPut_Ljava_lang_String_Ljava_lang_Object_Handler:Org.Ini4j.IOptionMapInvoker, J4iniBinding")]
		string Put (string p0, global::Java.Lang.Object p1);

		[Register ("put", "(Ljava/lang/String;Ljava/lang/Object;I)Ljava/lang/String;", "GetPut_Ljava_lang_String_Ljava_lang_Object_IHandler:Org.Ini4j.IOptionMapInvoker, J4iniBinding")]
		string Put (string p0, global::Java.Lang.Object p1, int p2);

		/// <summary>
		/// This putAll takes a String and an Object and returns void, unlike IMultiMap.PutAll,
		/// which takes and returns a List.
		/// </summary>
		[Register ("putAll", "(Ljava/lang/String;Ljava/lang/Object;)V", "GetPutAll_Ljava_lang_String_Ljava_lang_Object_Handler:Org.Ini4j.IOptionMapInvoker, J4iniBinding")]
		void PutAll (string p0, global::Java.Lang.Object p1);

		/// <summary>
		/// Takes an Object target and returns void; the overload below adds a String.
		/// </summary>
		[Register ("to", "(Ljava/lang/Object;)V", "GetTo_Ljava_lang_Object_Handler:Org.Ini4j.IOptionMapInvoker, J4iniBinding")]
		void To (global::Java.Lang.Object p0);

		[Register ("to", "(Ljava/lang/Object;Ljava/lang/String;)V", "GetTo_Ljava_lang_Object_Ljava_lang_String_Handler:Org.Ini4j.IOptionMapInvoker, J4iniBinding")]
		void To (global::Java.Lang.Object p0, string p1);

	}

	/// <summary>
	/// Binds org/ini4j/Persistable: a File property plus load and store overloads over several
	/// sources and sinks.
	/// </summary>
	[Register ("org/ini4j/Persistable", "", "Org.Ini4j.IPersistableInvoker")]
	public interface IPersistable : global::Android.Runtime.IJavaObject, global::Java.Interop.IJavaPeerable {

		/// <summary>
		/// Getter and setter register separately, with java.io.File crossing as Java.IO.File.
		/// </summary>
		global::Java.IO.File File {
			[Register ("getFile", "()Ljava/io/File;", "GetGetFileHandler:Org.Ini4j.IPersistableInvoker, J4iniBinding")] get;
			[Register ("setFile", "(Ljava/io/File;)V", "GetSetFile_Ljava_io_File_Handler:Org.Ini4j.IPersistableInvoker, J4iniBinding")] set;
		}

		/// <summary>
		/// ()V takes no argument and returns void; the overloads below each take one source.
		/// </summary>
		[Register ("load", "()V", "GetLoadHandler:Org.Ini4j.IPersistableInvoker, J4iniBinding")]
		void Load ();

		[Register ("load", "(Ljava/io/File;)V", "GetLoad_Ljava_io_File_Handler:Org.Ini4j.IPersistableInvoker, J4iniBinding")]
		void Load (global::Java.IO.File p0);

		/// <summary>
		/// The JNI signature names java.io.InputStream, while the C# parameter is System.IO.Stream,
		/// so the binding converts between the two types.
		/// </summary>
		[Register ("load", "(Ljava/io/InputStream;)V", "GetLoad_Ljava_io_InputStream_Handler:Org.Ini4j.IPersistableInvoker, J4iniBinding")]
		void Load (global::System.IO.Stream p0);

		[Register ("load", "(Ljava/io/Reader;)V", "GetLoad_Ljava_io_Reader_Handler:Org.Ini4j.IPersistableInvoker, J4iniBinding")]
		void Load (global::Java.IO.Reader p0);

		/// <summary>
		/// java.net.URL binds to Java.Net.URL, not to a .NET URI type.
		/// </summary>
		[Register ("load", "(Ljava/net/URL;)V", "GetLoad_Ljava_net_URL_Handler:Org.Ini4j.IPersistableInvoker, J4iniBinding")]
		void Load (global::Java.Net.URL p0);

		/// <summary>
		/// The argumentless store mirrors the argumentless load.
		/// </summary>
		[Register ("store", "()V", "GetStoreHandler:Org.Ini4j.IPersistableInvoker, J4iniBinding")]
		void Store ();

		[Register ("store", "(Ljava/io/File;)V", "GetStore_Ljava_io_File_Handler:Org.Ini4j.IPersistableInvoker, J4iniBinding")]
		void Store (global::Java.IO.File p0);

		/// <summary>
		/// java.io.OutputStream in the JNI signature, System.IO.Stream in C#, as with the
		/// InputStream form of load.
		/// </summary>
		[Register ("store", "(Ljava/io/OutputStream;)V", "GetStore_Ljava_io_OutputStream_Handler:Org.Ini4j.IPersistableInvoker, J4iniBinding")]
		void Store (global::System.IO.Stream p0);

		/// <summary>
		/// java.io.Writer binds to Java.IO.Writer, pairing with the Reader form of load.
		/// </summary>
		[Register ("store", "(Ljava/io/Writer;)V", "GetStore_Ljava_io_Writer_Handler:Org.Ini4j.IPersistableInvoker, J4iniBinding")]
		void Store (global::Java.IO.Writer p0);

	}

}

namespace Org.Ini4j.Spi {

	/// <summary>
	/// Binds org/ini4j/spi/BeanAccess: each member takes a String property name first, and the get
	/// and set overloads may add an int.
	/// </summary>
	[Register ("org/ini4j/spi/BeanAccess", "", "Org.Ini4j.Spi.IBeanAccessInvoker")]
	public interface IBeanAccess : global::Android.Runtime.IJavaObject, global::Java.Interop.IJavaPeerable {

		[Register ("propAdd", "(Ljava/lang/String;Ljava/lang/String;)V", "GetPropAdd_Ljava_lang_String_Ljava_lang_String_Handler:Org.Ini4j.Spi.IBeanAccessInvoker, J4iniBinding")]
		void PropAdd (string p0, string p1);

		/// <summary>
		/// Takes one String and returns a String.
		/// </summary>
		[Register ("propDel", "(Ljava/lang/String;)Ljava/lang/String;", "GetPropDel_Ljava_lang_String_Handler:Org.Ini4j.Spi.IBeanAccessInvoker, J4iniBinding")]
		string PropDel (string p0);

		[Register ("propGet", "(Ljava/lang/String;)Ljava/lang/String;", "GetPropGet_Ljava_lang_String_Handler:Org.Ini4j.Spi.IBeanAccessInvoker, J4iniBinding")]
		string PropGet (string p0);

		[Register ("propGet", "(Ljava/lang/String;I)Ljava/lang/String;", "GetPropGet_Ljava_lang_String_IHandler:Org.Ini4j.Spi.IBeanAccessInvoker, J4iniBinding")]
		string PropGet (string p0, int p1);

		/// <summary>
		/// Returns a Java int as a C# int.
		/// </summary>
		[Register ("propLength", "(Ljava/lang/String;)I", "GetPropLength_Ljava_lang_String_Handler:Org.Ini4j.Spi.IBeanAccessInvoker, J4iniBinding")]
		int PropLength (string p0);

		[Register ("propSet", "(Ljava/lang/String;Ljava/lang/String;)Ljava/lang/String;", "GetPropSet_Ljava_lang_String_Ljava_lang_String_Handler:Org.Ini4j.Spi.IBeanAccessInvoker, J4iniBinding")]
		string PropSet (string p0, string p1);

		/// <summary>
		/// Takes two Strings and an int and returns a String.
		/// </summary>
		[Register ("propSet", "(Ljava/lang/String;Ljava/lang/String;I)Ljava/lang/String;", "GetPropSet_Ljava_lang_String_Ljava_lang_String_IHandler:Org.Ini4j.Spi.IBeanAccessInvoker, J4iniBinding")]
		string PropSet (string p0, string p1, int p2);

	}

	/// <summary>
	/// Binds org/ini4j/spi/IniHandler, with start and end pairs for the whole input and for each
	/// section, plus comment and option callbacks.
	/// </summary>
	[Register ("org/ini4j/spi/IniHandler", "", "Org.Ini4j.Spi.IIniHandlerInvoker")]
	public interface IIniHandler : global::Android.Runtime.IJavaObject, global::Java.Interop.IJavaPeerable {

		[Register ("endIni", "()V", "GetEndIniHandler:Org.Ini4j.Spi.IIniHandlerInvoker, J4iniBinding")]
		void EndIni ();

		[Register ("endSection", "()V", "GetEndSectionHandler:Org.Ini4j.Spi.IIniHandlerInvoker, J4iniBinding")]
		void EndSection ();

		/// <summary>
		/// The Java name handleComment is exposed as IniHandlerHandleComment.
		/// </summary>
		[Register ("handleComment", "(Ljava/lang/String;)V", "GetIniHandlerHandleComment_Ljava_lang_String_Handler:Org.Ini4j.Spi.IIniHandlerInvoker, J4iniBinding")]
		void IniHandlerHandleComment (string p0);

		[Register ("handleOption", "(Ljava/lang/String;Ljava/lang/String;)V", "GetHandleOption_Ljava_lang_String_Ljava_lang_String_Handler:Org.Ini4j.Spi.IIniHandlerInvoker, J4iniBinding")]
		void HandleOption (string p0, string p1);

		[Register ("startIni", "()V", "GetStartIniHandler:Org.Ini4j.Spi.IIniHandlerInvoker, J4iniBinding")]
		void StartIni ();

		/// <summary>
		/// The only start or end callback here that takes an argument, a String.
		/// </summary>
		[Register ("startSection", "(Ljava/lang/String;)V", "GetStartSection_Ljava_lang_String_Handler:Org.Ini4j.Spi.IIniHandlerInvoker, J4iniBinding")]
		void StartSection (string p0);

		/// <summary>
		/// Registers the same Java name and signature as IniHandlerHandleComment; the two members
		/// differ only in C# name and connector handler.
		/// </summary>
		[Register ("handleComment", "(Ljava/lang/String;)V", "GetHandlerBaseHandleComment_Ljava_lang_String_Handler:Org.Ini4j.Spi.IIniHandlerInvoker, J4iniBinding")]
		void HandlerBaseHandleComment (string p0);

		/// <summary>
		/// Registers the same Java name and signature as HandleOption above, differing only in C#
		/// name and connector handler.
		/// </summary>
		[Register ("handleOption", "(Ljava/lang/String;Ljava/lang/String;)V", "GetHandlerBaseHandleOption_Ljava_lang_String_Ljava_lang_String_Handler:Org.Ini4j.Spi.IIniHandlerInvoker, J4iniBinding")]
		void HandlerBaseHandleOption (string p0, string p1);

	}

	/// <summary>
	/// Binds org/ini4j/spi/OptionsHandler, laid out like IIniHandler but with no section callbacks.
	/// </summary>
	[Register ("org/ini4j/spi/OptionsHandler", "", "Org.Ini4j.Spi.IOptionsHandlerInvoker")]
	public interface IOptionsHandler : global::Android.Runtime.IJavaObject, global::Java.Interop.IJavaPeerable {

		[Register ("endOptions", "()V", "GetEndOptionsHandler:Org.Ini4j.Spi.IOptionsHandlerInvoker, J4iniBinding")]
		void EndOptions ();

		/// <summary>
		/// Here the Java handleComment keeps the plain C# name HandleComment, while
		/// HandlerBaseHandleComment below registers the same signature.
		/// </summary>
		[Register ("handleComment", "(Ljava/lang/String;)V", "GetHandleComment_Ljava_lang_String_Handler:Org.Ini4j.Spi.IOptionsHandlerInvoker, J4iniBinding")]
		void HandleComment (string p0);

		[Register ("handleOption", "(Ljava/lang/String;Ljava/lang/String;)V", "GetHandleOption_Ljava_lang_String_Ljava_lang_String_Handler:Org.Ini4j.Spi.IOptionsHandlerInvoker, J4iniBinding")]
		void HandleOption (string p0, string p1);

		[Register ("startOptions", "()V", "GetStartOptionsHandler:Org.Ini4j.Spi.IOptionsHandlerInvoker, J4iniBinding")]
		void StartOptions ();

		/// <summary>
		/// Same Java name and signature as HandleComment, with its own connector on
		/// IOptionsHandlerInvoker.
		/// </summary>
		[Register ("handleComment", "(Ljava/lang/String;)V", "GetHandlerBaseHandleComment_Ljava_lang_String_Handler:Org.Ini4j.Spi.IOptionsHandlerInvoker, J4iniBinding")]
		void HandlerBaseHandleComment (string p0);

		[Register ("handleOption", "(Ljava/lang/String;Ljava/lang/String;)V", "GetHandlerBaseHandleOption_Ljava_lang_String_Ljava_lang_String_Handler:Org.Ini4j.Spi.IOptionsHandlerInvoker, J4iniBinding")]
		void HandlerBaseHandleOption (string p0, string p1);

	}

}
