namespace DRAVEVIO.SCLTool.Core.Interfaces
{
	/// <summary>
	/// Factory that provides an SCL generator.
	/// </summary>
	public interface ISCLFactory
	{
		ISCLGenerate GetSCLGenerate();
	}
}
