namespace ixvevo.dae
{
	/// <summary>
	///  connection mode of a client resource. 
	/// </summary>
	public enum ClientResourceConnectionMode
	{
		///<summary> connect by IP address </summary>
		IPAddressConnection = 0,
		///<summary> connect by host name </summary>
		HostNameConnection = 1
	}
}
