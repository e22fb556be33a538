namespace ixvevo.dae
{
	/// <summary>
	///  type of a <see cref="RedirectDocument"/>. 
	/// </summary>
	public enum RedirectDocumentType
	{
		///<summary> redirect document </summary>
		RedirectDocument = 1,
		///<summary> role document </summary>
		RoleDocument = 2,
		///<summary> error </summary>
		Error = 0
	}
}
