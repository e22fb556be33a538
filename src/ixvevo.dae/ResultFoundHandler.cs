/*
 * Declares a callback type taking a result view and a search-finished flag.
 */
namespace ixvevo.dae
{
    using System.Data;
    using System.Data.SqlClient;

		  public delegate void ResultFoundHandler(System.Data.DataView dv, bool finishedSearch);


}
