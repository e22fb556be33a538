/*
 * Decrypts the machine-store DPAPI blobs (the userName and password values that aspnet_setreg
 * writes under ASPNET_SETREG in the registry) for the directory searches.
 */
namespace ixvevo.dae
{
	using System;
	using System.Security.Cryptography;

	public sealed class DataProtector
	{
		/// <summary>Unprotects a blob protected in machine scope, with the optional entropy.</summary>
		public byte[] Decrypt(byte[] cipherText, byte[] optionalEntropy)
		{
			return ProtectedData.Unprotect(cipherText, optionalEntropy, DataProtectionScope.LocalMachine);
		}
	}
}
