namespace ixvevo.dae
{
	/// <summary>
	///  subnet addressing mode of a client resource. 
	/// </summary>
	public enum ClientResourceAddressingMode
	{
		///<summary> reported subnet </summary>
		ReportedSubnet = 0,
		///<summary> specified subnet </summary>
		SpecifiedSubnet = 1
	}
}
