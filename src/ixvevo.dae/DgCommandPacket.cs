using System;
using System.Xml.Serialization; 
using System.Net.Sockets; 
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Formatters.Binary;

namespace ixvevo.dae
{
  	/// <summary>
	///  DG Command Exchange Packet .
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct  DgCommandPacket 
	{
		/// <summary>
		///  signature.
		/// </summary>
	 	[MarshalAs(UnmanagedType.I1)] public byte sig_1; 
 		[MarshalAs(UnmanagedType.I1)] public byte sig_2; 
 		[MarshalAs(UnmanagedType.I1)] public byte sig_3; 

		/// <summary>
		///  DG Command Code.
		/// </summary>
	 	[MarshalAs(UnmanagedType.I4)] public DgCommands Command; 

		/// <summary>
		///  DG logical packet id.
		/// </summary>
		[MarshalAs(UnmanagedType.I4)] public Int32 ConversationCounter; 
		[MarshalAs(UnmanagedType.I8)] public ulong ConversationID_1;
		[MarshalAs(UnmanagedType.I8)] public ulong ConversationID_2;

		/// <summary>
		///  content
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst=800)] public Byte[] Data;

		/// <summary>
		///  instance will have some constant settings.
		/// </summary>
	 	public DgCommandPacket(DgCommands Type)
		{
			sig_1 = 0x44; // D
			sig_2 = 0x61; // a
			sig_3 = 0x53; // S

			Command = Type;

			ConversationCounter	= 0;

			Data = null;

			switch (Type)
			{
			case DgCommands.Preconnect:
				Guid preNew = Guid.NewGuid();
				ConversationID_1 = BitConverter.ToUInt64(preNew.ToByteArray(), 0);
				ConversationID_2 = BitConverter.ToUInt64(preNew.ToByteArray(), 8);
				break;
			case DgCommands.Sync:
				Guid newid = Guid.NewGuid();
				ConversationID_1 = BitConverter.ToUInt64(newid.ToByteArray(), 0);
				ConversationID_2 = BitConverter.ToUInt64(newid.ToByteArray(), 8);
				break;
			case DgCommands.SyncAck:
			default:
				ConversationID_1 = 0;
				ConversationID_2 = 0;
				break;
			}
		}
	}
}
