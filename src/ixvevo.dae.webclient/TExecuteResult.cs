/*
 * Declares TExecuteResult, four outcomes: error, role, redirect or no execution.
 */
using System.Data.SqlClient;
using System.Management;
using System.Web;
using System.Web.SessionState;

using System.Resources;



namespace ixvevo.dae.webclient {
	public enum TExecuteResult { ResultError, ResultRole, ResultRedirect, ResultNoexec } ;
}
