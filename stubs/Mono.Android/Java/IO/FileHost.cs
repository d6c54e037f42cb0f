// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Java.IO
{
	/// <summary>A path on the host's file system.</summary>
	public partial class File
	{
		readonly string path = "";

		public File (string pathname)
		{
			path = System.IO.Path.GetFullPath (pathname);
		}

		public File (File? parent, string child)
		{
			path = System.IO.Path.GetFullPath (System.IO.Path.Combine (parent?.AbsolutePath ?? "", child));
		}

		public virtual string AbsolutePath => path;

		public virtual string Path => path;

		public virtual string Name => System.IO.Path.GetFileName (path);

		public virtual bool Exists () => System.IO.File.Exists (path) || System.IO.Directory.Exists (path);

		public virtual bool Mkdirs ()
		{
			if (System.IO.Directory.Exists (path))
				return false;
			System.IO.Directory.CreateDirectory (path);
			return true;
		}
	}
}
