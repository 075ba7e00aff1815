/*
 * File access contracts. A file exposes its path, name and asynchronous streams. A provider finds
 * or creates files by name in an optional folder.
 */
using System.IO;
using System.Threading.Tasks;

namespace Aphalina.Drawing
{
	public interface IFile
	{
		string Path { get; }
		string Name { get; }
		Task<Stream> OpenStreamForReadAsync();
		Task<Stream> OpenStreamForWriteAsync();
	}

	public interface IFileSystemProvider
	{
		Task<IFile> GetLocalFile(string name, string folder);
		Task<IFile> CreateLocalFile(string name, string folder);
	}
}
