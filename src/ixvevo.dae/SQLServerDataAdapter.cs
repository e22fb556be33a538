/*
 * Declares a callback that receives a data view and a flag saying whether the search has finished.
 */
using System.Data; 
using System.Data.SqlClient;
namespace ixvevo.dae
{
	public delegate void ResultFoundHandler(DataView dv,bool finishedSearch);
}
