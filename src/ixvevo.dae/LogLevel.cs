using System.Xml.Serialization; 
using System.Net.Sockets; 
using System.Runtime.Serialization.Formatters.Binary;

namespace ixvevo.dae
{
    /// <summary>
    ///  Log verbosity level. 
    /// </summary>
    public enum LogLevel
    {
        /// <summary>
        ///   no log 
        /// </summary>
        NoLog = 1000,
        /// <summary>
        ///   debug log 
        /// </summary>
        Debug = 1,
        /// <summary>
        ///   info log 
        /// </summary>
        Info = 2,
        /// <summary>
        ///   warning log 
        /// </summary>
        Warn = 3, 
        /// <summary>
        ///   critical data will be logged. not includes debug data 
        /// </summary>
        Critical = 4
    } 

    /// <summary>
    ///  Log Level
    /// </summary>
    public enum LogLevels
    {
        /// <summary>
        ///  Error log 
        /// </summary>
        Error = 1,
        /// <summary>
        ///  Warning log 
        /// </summary>
        Warning = 2,
        /// <summary>
        ///  Info log
        /// </summary>
        Info = 3,
        /// <summary>
        ///  Debug log
        /// </summary>
        Debug = 4
    } 

    /// <summary>
    ///  log categories. 
    /// </summary>
    public enum LogCategories
    {
        /// <summary>
        ///  General Category 
        /// </summary>
        General = 0,		
        /// <summary>
        ///  Security Category 
        /// </summary>
        Security,		
        /// <summary>
        ///  Usage Activities Category 
        /// </summary>
        UsageActivities,	
        /// <summary>
        ///  Administration Activities Category 
        /// </summary>
        AdministrationActivities 
    }
}
