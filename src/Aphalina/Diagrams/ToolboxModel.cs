// Stand-ins for the diagram engine's stencil and clip-art libraries, which are not part of this build.
namespace Aphalina.Diagrams
{
	public class ToolboxModel
	{
	}

	public class ClipartModel
	{
	}
}
