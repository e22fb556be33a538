using System; 
using System.Xml.Serialization; 

namespace ixvevo.dae
{
    /// <summary>
    ///  Policy element information from EDAE server. 
    /// </summary>
	[Serializable]
	public struct Policy
	{
        /// <summary>
        ///  global override attribute. use <see cref="OverrideBits.B_GLOBALOVERRIDE"/> bit setting. 
        /// </summary>
		[XmlAttribute("O")] public int GlobalOverride ;
        /// <summary>
        ///  compression element. 
        /// </summary>
		[XmlElement("Compression")] public _StdElement Compression ;
        /// <summary>
        ///  connection bar element. 
        /// </summary>
		[XmlElement("ConnBar")] public _StdElement Connectionbar ;
        /// <summary>
        ///  target wallpaper display enable/disable element.
        /// </summary>
		[XmlElement("Wallpaper")] public _StdElement Wallpaper ;
        /// <summary>
        ///  full drag element. 
        /// </summary>
		[XmlElement("FullDrag")] public _StdElement FullDrag ;
        /// <summary>
        ///  Themes element. 
        /// </summary>
		[XmlElement("Themes")] public _StdElement Themes ;
        /// <summary>
        ///  Menu Animation element. 
        /// </summary>
		[XmlElement("Animation")] public _StdElement Animation ;
        /// <summary>
        ///  caching element.  
        /// </summary>
		[XmlElement("Caching")] public _StdElement Caching ;
        /// <summary>
        ///  automatically reconnection element.  
        /// </summary>
		[XmlElement("AutoReconnect")] public _StdElement AutoReconnect ;
        /// <summary>
        ///  redirect  device element.  
        /// </summary>
		[XmlElement("Redirect")] public _RedirElement Redirect;
        /// <summary>
        ///  display element.  
        /// </summary>
		[XmlElement("Display")] public _DisplayElement Display ;
        /// <summary>
        ///  sound location element.  
        /// </summary>
		[XmlElement("Sound")] public _StdElement SoundLocation ;
        /// <summary>
        ///  keys location element.  
        /// </summary>
		[XmlElement("Keys")] public _StdElement KeyLocation ;
        /// <summary>
        ///  executable command name element.  
        /// </summary>
		[XmlElement("RunExec")] public _StringElement RunExec;
        /// <summary>
        ///  working directory element.  
        /// </summary>
		[XmlElement("RunDirectory")] public _StringElement RunDirectory; 
	} 

    /// <summary>
    ///   each policy element definition. O for override and V for value. 
    /// </summary>
	[Serializable]
	public struct _StdElement
	{
        /// <summary>
        ///  target value indicator. 
        /// </summary>
		[XmlAttribute("V")] public int Value;
        /// <summary>
        ///  override indicator.  individual power designer's decides whether this variable may have a chance to use a targe value instead of target value. 
        /// </summary>
		[XmlAttribute("O")] public int Override; 
	}

    /// <summary>
    ///  Redirection policy element. 
    /// </summary>
	[Serializable]
	public struct _RedirElement
	{
        /// <summary>
        ///  printer redirection override bit 
        /// </summary>
		[XmlAttribute("PrintersO")]  public int PrintersOverride;
        /// <summary>
        ///  drives redirection override bit 
        /// </summary>
		[XmlAttribute("DrivesO")] public int DrivesOverride ;
        /// <summary>
        ///  ports redirection override bit 
        /// </summary>
		[XmlAttribute("PortsO")] public int PortsOverride ;
        /// <summary>
        ///  smartcards redirection override bit 
        /// </summary>
		[XmlAttribute("SmartcardsO")] public int SmartcardsOverride ;
        /// <summary>
        ///  printers redirection bit 
        /// </summary>
		[XmlElement("Printers")] public int Printers ;
        /// <summary>
        ///  drives redirection bit 
        /// </summary>
		[XmlElement("Drives")] public int Drives ;
        /// <summary>
        ///  ports redirection bit 
        /// </summary>
		[XmlElement("Ports")] public int Ports ;
        /// <summary>
        ///  smartcards redirection bit 
        /// </summary>
		[XmlElement("Smartcards")] public int Smartcards ;
	}
	[Serializable]
	public struct _DisplayElement
	{
        /// <summary>
        ///  link of <see cref="OverrideBits.B_DISPLAY"/> bit 
        /// </summary>
		[XmlAttribute("O")] public int Override; 
        /// <summary>
        ///  Maximizing to FullScreen 
        /// </summary>
        [XmlAttribute("FS")] public int FullScreen ;
        /// <summary>
        ///  active width 
        /// </summary>
		[XmlAttribute("X")] public int   Width ; 
        /// <summary>
        ///  active height
        /// </summary>
		[XmlAttribute("Y")] public int   Height ;
        /// <summary>
        ///  active depth [ 8 | 16 | 24 | 32] 
        /// </summary>
		[XmlAttribute("Depth")] public int   Depth ; 

        /// <summary>
        ///  stretch value (be carefull). this value is reserved for the indivisual power designer, if monitor has different resoltuion than the server. 
        /// <para> 
        ///          0   : do nothing and try to center client's display to monitor </para>
        /// <para>  20   : stretch a monitor display from server resolution to monitor resolution independently over X and Y axis </para>
        /// <para>  40   : stretch with same aspect ratio as server display. a black borders can appear. </para>
        /// <para>  60   : Full Screen desktop stretch-to-fit </para>
        /// </summary>
		[XmlAttribute("Stretch")] public int Stretch;
	}
}
