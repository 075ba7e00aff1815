// Stand-ins for the diagram engine's stencil and clip-art libraries.
namespace Aphalina.Diagrams
{
	/// <summary>
	/// Both are empty; MainModel holds one of each, found through GetChildModel.
	/// </summary>
	public class ToolboxModel
	{
	}

	public class ClipartModel
	{
	}
}
