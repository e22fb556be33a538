using System.Xml.Serialization; 

namespace ixvevo.dae
{
   	/// <summary>
   	/// OverrideBits Element describes, which operation can be overriden by the individual designer. 
    /// 
	/// <example>To allow auto reconnect by individual power designer, use this C# code snippet :
	///   Policy.GlobalOverride = (int)OverrideBits.B_GLOBALOVERRIDE; 
	///   Policy.AutoReconnect.Override = 1; 
    /// </example>
    /// </summary>
	public enum OverrideBits
	{
		/// <summary>
		///   Global Override bit. 
		/// </summary>
		B_GLOBALOVERRIDE  = 0x00000001,
		/// <summary>
		///   Menu Animation override bit 
		/// </summary>
		B_ANIMATION       = 0x00000002,
		/// <summary>
		///   FullDrag override bit 
		/// </summary>
		B_FULL_DRAG       = 0x00000004,
		/// <summary>
		///   Themes override bit 
		/// </summary>
		B_THEMES          = 0x00000008,
		/// <summary>
		///   Wallpaper override bit 
		/// </summary>
		B_WALLPAPER       = 0x00000010,
		/// <summary>
		///   Connection bar override bit 
		/// </summary>
		B_CONNBAR         = 0x00000020,
		/// <summary>
		///   Local Bitmap caching override bit 
		/// </summary>
		B_CACHING         = 0x00000040,
		/// <summary>
		///   Display resolution override bit 
		/// </summary>
		B_DISPLAY         = 0x00000080,
		/// <summary>
		///   Bandwidth compression override bit 
		/// </summary>
		B_COMPRESSION     = 0x00000100,
		/// <summary>
		///   Automatic reconnect override bit 
		/// </summary>
		B_AUTORECONNECT   = 0x00000200,
		/// <summary>
		///   Redirect printers override bit 
		/// </summary>
		B_REDIRECT_PRINTERS    = 0x00000400,
		/// <summary>
		///   Redirect ports override bit 
		/// </summary>
		B_REDIRECT_PORTS       = 0x00000800,
		/// <summary>
		///   Redirect drives override bit 
		/// </summary>
		B_REDIRECT_DRIVES      = 0x00001000,
		/// <summary>
		///   Redirect smart cards override bit (WE used to say smartcards incorrectly, so retain to support by existing designer). 
		/// </summary>
		B_REDIRECT_SMARTCARDS  = 0x00002000,
		/// <summary>
		///   Redirect audio location (active destined audio codec 1 or 2 and so on)  override bit 
		/// </summary>
		B_REDIRECT_SOUNDLOCATION = 0x00004000,
		/// <summary>
		///   Redirect keyboard location (active keyboard building 1, 2, or 3 locations) override bit 
		/// </summary>
		B_REDIRECT_KEYSLOCATION  = 0x00008000,
		/// <summary>
		///   Execute application override bit. 
		/// </summary>
		B_EXECAPP         = 0x00010000
	}
}
