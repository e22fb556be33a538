namespace ixvevo.dae.shared
{
	/// <summary>
	///  status bits of a directory look-up (ldapRoles.m_UserExists). 
	/// </summary>
	public enum LDAPStatusFlag
	{
		///<summary> user found and usable </summary>
		SUCCESS = 0,
		///<summary> user not found </summary>
		NOT_FOUND = 1,
		///<summary> account disabled </summary>
		DISABLED = 2,
		///<summary> account locked out </summary>
		LOCKED_OUT = 4,
		///<summary> account expired </summary>
		EXPIRED = 0x10
	}
}
