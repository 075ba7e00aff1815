/*
 * File-system versions of IFile and IFileSystemProvider. Streams are opened synchronously and
 * returned as completed tasks. The provider places names under a fixed root folder, and a null
 * folder means the root itself.
 */
using System.IO;
using System.Threading.Tasks;

namespace Aphalina.Drawing.XamlFileSystemProvider
{
	public class XamlFile : IFile
	{
		public XamlFile(string path)
		{
			// A relative path is resolved against the current directory once, here.
			Path = System.IO.Path.GetFullPath(path);
			Name = System.IO.Path.GetFileName(Path);
		}

		public string Path { get; }

		public string Name { get; }

		public Task<Stream> OpenStreamForReadAsync()
		{
			return Task.FromResult<Stream>(File.OpenRead(Path));
		}

		public Task<Stream> OpenStreamForWriteAsync()
		{
			// File.Create truncates an existing file.
			return Task.FromResult<Stream>(File.Create(Path));
		}
	}

	public class LocalFileSystemProvider : IFileSystemProvider
	{
		readonly string root;

		public LocalFileSystemProvider(string root)
		{
			this.root = root;
		}

		public Task<IFile> GetLocalFile(string name, string folder)
		{
			string path = Path.Combine(root, folder ?? "", name);
			// A file that does not exist gives null, not an exception.
			return Task.FromResult<IFile>(File.Exists(path) ? new XamlFile(path) : null);
		}

		public Task<IFile> CreateLocalFile(string name, string folder)
		{
			string directory = Path.Combine(root, folder ?? "");
			// Only the folder is created now. The file appears when its write stream is opened.
			Directory.CreateDirectory(directory);
			return Task.FromResult<IFile>(new XamlFile(Path.Combine(directory, name)));
		}
	}
}
