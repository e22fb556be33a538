namespace ixvevo.dae
{
	/// <summary>
	///  DG command codes exchanged in a <see cref="DgCommandPacket"/>. 
	/// </summary>
	public enum DgCommands
	{
		///<summary> no command </summary>
		None = 0,
		///<summary> synchronization request </summary>
		Sync = 7000,
		///<summary> synchronization acknowledgement </summary>
		SyncAck = 7001,
		///<summary> preconnect request </summary>
		Preconnect = 7002,
		///<summary> preconnect acknowledgement </summary>
		PreconnectAck = 7003
	}
}
