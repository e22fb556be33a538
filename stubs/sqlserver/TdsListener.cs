/*
 * Stand-in for Microsoft SQL Server (the host of the product's database). A small TDS 7.4 listener on
 * 127.0.0.1:1433 for System.Data.SqlClient: it answers PRELOGIN with "encryption not supported" and
 * LOGIN7, and runs each request on MariaDB (127.0.0.1:3306) through MySqlConnector, connected with the
 * login's user, password and database. An RPC by procedure name becomes a CALL with the parameters bound
 * by name (OUT/INOUT parameters come back as output parameters), sp_executesql runs its statement with
 * its parameters, a SQL batch runs as it is. Every result set goes back as COLMETADATA/ROW tokens with
 * DONE counts, a failure as an ERROR token carrying a SQL Server error number and MariaDB's message.
 * Usage: dotnet sqlserver.dll [port] [mariadb-host] [mariadb-port]
 */
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlTypes;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using MySqlConnector;

static class Program
{
	internal static string DbHost = "127.0.0.1";
	internal static uint DbPort = 3306;

	static void Main(string[] args)
	{
		Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
		int port = args.Length > 0 ? int.Parse(args[0]) : 1433;
		if (args.Length > 1) DbHost = args[1];
		if (args.Length > 2) DbPort = uint.Parse(args[2]);
		// The listener binds to loopback only, so unlike SQL Server it accepts no connections from
		// other hosts.
		TcpListener listener = new TcpListener(IPAddress.Loopback, port);
		listener.Start();
		Console.WriteLine("TDS listener on 127.0.0.1:" + port + ", MariaDB at " + DbHost + ":" + DbPort);
		while (true)
		{
			TcpClient client = listener.AcceptTcpClient();
			new Thread(() => new Session(client).Run()) { IsBackground = true }.Start();
		}
	}
}

/// <summary>A column or parameter type as it travels in TDS.</summary>
sealed class TdsType
{
	public byte Tok;
	public int MaxLen;
	public byte Prec, Scale;
	public bool Fixed;

	public bool IsChar => Tok == 0xE7 || Tok == 0xEF || Tok == 0xA7 || Tok == 0xAF || Tok == 0x63 || Tok == 0x23;
	public bool IsPlp => (Tok == 0xE7 || Tok == 0xA7 || Tok == 0xA5) && MaxLen == 0xFFFF;

	public static TdsType Int(int len) => new TdsType { Tok = 0x26, MaxLen = len };
	public static TdsType NVarChar(bool max) => new TdsType { Tok = 0xE7, MaxLen = max ? 0xFFFF : 8000 };

	/// <summary>The type a result column is sent as, chosen from the CLR type MariaDB's value has.</summary>
	public static TdsType ForColumn(Type t, long size, int prec, int scale)
	{
		if (t == typeof(bool) || (t == typeof(ulong) && size == 1)) return new TdsType { Tok = 0x68, MaxLen = 1 };
		if (t == typeof(sbyte) || t == typeof(byte) || t == typeof(short)) return Int(2);
		if (t == typeof(ushort) || t == typeof(int)) return Int(4);
		if (t == typeof(uint) || t == typeof(long) || t == typeof(ulong)) return Int(8);
		if (t == typeof(float)) return new TdsType { Tok = 0x6D, MaxLen = 4 };
		if (t == typeof(double)) return new TdsType { Tok = 0x6D, MaxLen = 8 };
		if (t == typeof(decimal)) return new TdsType { Tok = 0x6A, MaxLen = 17, Prec = (byte)Math.Clamp(prec, 1, 38), Scale = (byte)Math.Clamp(scale, 0, Math.Clamp(prec, 1, 38)) };
		if (t == typeof(DateTime)) return new TdsType { Tok = 0x6F, MaxLen = 8 };
		if (t == typeof(byte[])) return new TdsType { Tok = 0xA5, MaxLen = size > 0 && size <= 8000 ? 8000 : 0xFFFF };
		return NVarChar(size > 4000);
	}

	/// <summary>The type an output parameter goes back as: the caller's own type, text as nvarchar.</summary>
	public TdsType ForReturn()
	{
		switch (Tok)
		{
			case 0x30: case 0x34: case 0x38: case 0x7F: return Int(MaxLen);
			case 0x32: return new TdsType { Tok = 0x68, MaxLen = 1 };
			case 0x3B: case 0x3E: return new TdsType { Tok = 0x6D, MaxLen = MaxLen };
			case 0x3D: case 0x3A: return new TdsType { Tok = 0x6F, MaxLen = 8 };
			case 0x6C: return new TdsType { Tok = 0x6A, MaxLen = 17, Prec = Prec, Scale = Scale };
			case 0x26: case 0x68: case 0x6D: case 0x6A: return this;
			case 0x6F: return new TdsType { Tok = 0x6F, MaxLen = 8 };
			case 0xA5: case 0xAD: case 0x22: return new TdsType { Tok = 0xA5, MaxLen = 0xFFFF };
			default: return NVarChar(!IsChar || MaxLen > 8000 || Tok == 0x63 || Tok == 0x23);
		}
	}

	static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };	// SQL_Latin1_General_CP1_CI_AS

	public void WriteInfo(Tds w)
	{
		w.U8(Tok);
		if (Tok == 0x6A) { w.U8((byte)MaxLen); w.U8(Prec); w.U8(Scale); }
		else if (Tok == 0xE7) { w.U16(MaxLen); w.Bytes(Collation); }
		else if (Tok == 0xA5) w.U16(MaxLen);
		else w.U8((byte)MaxLen);
	}

	public void WriteValue(Tds w, object v)
	{
		bool isNull = v == null || v is DBNull;
		if (IsPlp || Tok == 0xE7 || Tok == 0xA5)
		{
			byte[] b = isNull ? null : v is byte[] a ? a : Encoding.Unicode.GetBytes(v is string s ? s : Convert.ToString(v, CultureInfo.InvariantCulture));
			if (IsPlp)
			{
				if (b == null) { w.U64(ulong.MaxValue); return; }
				w.U64((ulong)b.Length);
				if (b.Length > 0) { w.U32((uint)b.Length); w.Bytes(b); }
				w.U32(0);
			}
			else if (b == null) w.U16(0xFFFF);
			else { if (b.Length > MaxLen) Array.Resize(ref b, MaxLen); w.U16(b.Length); w.Bytes(b); }
			return;
		}
		if (isNull) { w.U8(0); return; }
		switch (Tok)
		{
			case 0x68: w.U8(1); w.U8((byte)(Convert.ToBoolean(v) ? 1 : 0)); break;
			case 0x26:
				long l = Convert.ToInt64(v);
				w.U8((byte)MaxLen);
				for (int i = 0; i < MaxLen; i++) w.U8((byte)(l >> (8 * i)));
				break;
			case 0x6D:
				w.U8((byte)MaxLen);
				if (MaxLen == 4) w.U32(BitConverter.SingleToUInt32Bits(Convert.ToSingle(v)));
				else w.U64(BitConverter.DoubleToUInt64Bits(Convert.ToDouble(v)));
				break;
			case 0x6A:
				SqlDecimal d = SqlDecimal.ConvertToPrecScale(new SqlDecimal(Convert.ToDecimal(v)), Prec, Scale);
				w.U8(17); w.U8((byte)(d.IsPositive ? 1 : 0));
				foreach (int part in d.Data) w.U32((uint)part);
				break;
			case 0x6F:
				DateTime t = Convert.ToDateTime(v);
				int days = (t.Date - new DateTime(1900, 1, 1)).Days;
				long ticks = (long)Math.Round(t.TimeOfDay.Ticks / 10000.0 * 0.3);
				if (ticks >= 25920000) { days++; ticks = 0; }
				w.U8(8); w.U32((uint)days); w.U32((uint)ticks);
				break;
		}
	}
}

/// <summary>An RPC parameter as the client sent it.</summary>
sealed class RpcParam
{
	public string Name;
	public byte Status;
	public TdsType Type;
	public object Value;
	public bool IsOutput => (Status & 1) != 0;
}

/// <summary>A growing TDS message (little-endian unless said otherwise).</summary>
sealed class Tds
{
	public MemoryStream M = new MemoryStream();
	public void U8(byte b) => M.WriteByte(b);
	public void U16(int v) { U8((byte)v); U8((byte)(v >> 8)); }
	public void U32(uint v) { U16((int)(v & 0xFFFF)); U16((int)(v >> 16)); }
	public void U64(ulong v) { U32((uint)v); U32((uint)(v >> 32)); }
	public void Bytes(byte[] b) => M.Write(b, 0, b.Length);
	public void BVarChar(string s) { if (s.Length > 255) s = s.Substring(0, 255); U8((byte)s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
	public void UsVarChar(string s) { if (s.Length > 32767) s = s.Substring(0, 32767); U16(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }

	/// <summary>Writes a token with a 2-byte length that body fills in.</summary>
	public void Token(byte tok, Action<Tds> body)
	{
		Tds t = new Tds();
		body(t);
		U8(tok); U16((int)t.M.Length); t.M.WriteTo(M);
	}

	public void Done(byte tok, int status, int curCmd, long count) { U8(tok); U16(status); U16(curCmd); U64((ulong)count); }

	public void Error(int number, byte cls, string message, string proc)
	{
		Token(0xAA, t => { t.U32((uint)number); t.U8(1); t.U8(cls); t.UsVarChar(message); t.BVarChar("dae-sqlserver"); t.BVarChar(proc ?? ""); t.U32(1); });
	}

	public void EnvChange(byte type, string newValue, string oldValue)
	{
		Token(0xE3, t => { t.U8(type); t.BVarChar(newValue); t.BVarChar(oldValue); });
	}
}

sealed class Session
{
	const int DONE_MORE = 0x01, DONE_ERROR = 0x02, DONE_COUNT = 0x10, DONE_ATTN = 0x20;
	const int CMD_SELECT = 0xC1, CMD_UPDATE = 0xC5, CMD_RPC = 0xE0;

	readonly TcpClient client;
	readonly NetworkStream stream;
	int packetSize = 4096;
	byte packetId;
	string connectionString;
	MySqlConnection db;

	public Session(TcpClient c) { client = c; stream = c.GetStream(); }

	public void Run()
	{
		try
		{
			byte type;
			byte[] msg;
			while ((msg = Read(out type)) != null)
			{
				Tds w = new Tds();
				switch (type)
				{
					case 0x12: PreLogin(w); break;
					case 0x10: if (!Login(msg, w)) { Send(w); return; } break;
					case 0x01: Batch(msg, w); break;
					case 0x03: Rpc(msg, w); break;
					// Requests run to completion before the next message is read, so an attention
					// is answered with a DONE carrying the ATTN bit. Nothing is cancelled, unlike
					// SQL Server.
					case 0x06: w.Done(0xFD, DONE_ATTN, 0, 0); break;
					// Message types other than prelogin, login, batch, RPC and attention get error
					// 40000. This includes transaction manager requests, so a client-side
					// SqlTransaction fails here, unlike SQL Server.
					default: w.Error(40000, 16, "Request type " + type + " is not supported by this server.", null); w.Done(0xFD, DONE_ERROR, 0, 0); break;
				}
				Send(w);
			}
		}
		catch (Exception e) when (e is IOException || e is SocketException || e is ObjectDisposedException) { }
		catch (Exception e) { Console.WriteLine(e); }
		finally { client.Close(); }
	}

	/// <summary>Reads one message (its packets up to end-of-message); null at end of stream.</summary>
	byte[] Read(out byte type)
	{
		MemoryStream m = new MemoryStream();
		byte[] head = new byte[8];
		type = 0;
		while (true)
		{
			if (!Fill(head)) return null;
			type = head[0];
			byte[] body = new byte[BinaryPrimitives.ReadUInt16BigEndian(head.AsSpan(2)) - 8];
			if (!Fill(body)) return null;
			m.Write(body, 0, body.Length);
			if ((head[1] & 1) != 0) return m.ToArray();
		}
	}

	bool Fill(byte[] b)
	{
		int n = 0;
		while (n < b.Length)
		{
			int r = stream.Read(b, n, b.Length - n);
			if (r <= 0) return false;
			n += r;
		}
		return true;
	}

	/// <summary>Sends a reply as tabular-result packets no larger than the agreed packet size.</summary>
	void Send(Tds w)
	{
		byte[] data = w.M.ToArray();
		int chunk = packetSize - 8, off = 0;
		do
		{
			int n = Math.Min(chunk, data.Length - off);
			byte[] p = new byte[n + 8];
			p[0] = 0x04;
			p[1] = (byte)(off + n >= data.Length ? 1 : 0);
			BinaryPrimitives.WriteUInt16BigEndian(p.AsSpan(2), (ushort)(n + 8));
			p[6] = ++packetId;
			Array.Copy(data, off, p, 8, n);
			stream.Write(p, 0, p.Length);
			off += n;
		} while (off < data.Length);
	}

	/// <summary>
	/// The ENCRYPTION option answers "not supported", so a client that requires encryption cannot
	/// connect. SQL Server would negotiate TLS.
	/// </summary>
	static void PreLogin(Tds w)
	{
		// Options VERSION, ENCRYPTION (2 = not supported), INSTOPT, THREADID, MARS, then their data.
		byte[][] data = { new byte[] { 11, 0, 0x0C, 0x38, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[4], new byte[] { 0 } };
		int off = data.Length * 5 + 1;
		for (int i = 0; i < data.Length; i++)
		{
			w.U8((byte)i);
			w.U8((byte)(off >> 8)); w.U8((byte)off);
			w.U8(0); w.U8((byte)data[i].Length);
			off += data[i].Length;
		}
		w.U8(0xFF);
		foreach (byte[] d in data) w.Bytes(d);
	}

	bool Login(byte[] m, Tds w)
	{
		int size = BitConverter.ToInt32(m, 8);
		string Field(int at) => Encoding.Unicode.GetString(m, BitConverter.ToUInt16(m, at), BitConverter.ToUInt16(m, at + 2) * 2);
		string user = Field(40), database = Field(68);
		byte[] pw = new byte[BitConverter.ToUInt16(m, 46) * 2];
		for (int i = 0; i < pw.Length; i++)
		{
			int b = m[BitConverter.ToUInt16(m, 44) + i] ^ 0xA5;
			pw[i] = (byte)((b << 4 | b >> 4) & 0xFF);
		}
		// The user name and password are checked by MariaDB, not by SQL Server logins. An unknown
		// database is reported as 4060 and any other connect failure as 18456.
		MySqlConnectionStringBuilder cs = new MySqlConnectionStringBuilder
		{
			Server = Program.DbHost, Port = Program.DbPort, UserID = user, Password = Encoding.Unicode.GetString(pw), Database = database,
			AllowUserVariables = true, GuidFormat = MySqlGuidFormat.None, ConvertZeroDateTime = true, CharacterSet = "utf8mb4", Pooling = false
		};
		connectionString = cs.ConnectionString;
		try
		{
			// Each request opens its own MariaDB connection with pooling off. Temporary tables,
			// session variables and SET options therefore do not last from one batch or RPC to the
			// next, unlike a SQL Server session.
			using (db = Open()) { }
		}
		catch (MySqlException e)
		{
			Console.WriteLine("login " + user + ": " + e.Message);
			w.Error(e.ErrorCode == MySqlErrorCode.UnknownDatabase ? 4060 : 18456, 14, "Login failed for user '" + user + "'. " + e.Message, null);
			w.Done(0xFD, DONE_ERROR, 0, 0);
			return false;
		}
		if (size >= 512 && size <= 32767) packetSize = size;
		w.EnvChange(1, database, "");
		w.EnvChange(2, "us_english", "");
		w.Token(0xE3, t => { t.U8(7); t.U8(5); t.Bytes(new byte[] { 0x09, 0x04, 0xD0, 0x00, 0x34 }); t.U8(0); });
		w.EnvChange(4, packetSize.ToString(CultureInfo.InvariantCulture), "4096");
		w.Token(0xAD, t => { t.U8(1); t.Bytes(new byte[] { 0x74, 0, 0, 4 }); t.BVarChar("Microsoft SQL Server"); t.Bytes(new byte[] { 11, 0, 0x0C, 0x38 }); });
		w.Done(0xFD, 0, 0, 0);
		return true;
	}

	/// <summary>A SQL batch: UCS-2 text after the ALL_HEADERS block, run on MariaDB as it is.</summary>
	void Batch(byte[] m, Tds w)
	{
		int start = BitConverter.ToInt32(m, 0);
		// The batch text reaches MariaDB unchanged, so it must be MariaDB SQL. T-SQL-only syntax
		// fails with MariaDB's error.
		string sql = Encoding.Unicode.GetString(m, start, m.Length - start);
		try
		{
			using (db = Open())
			{
				long affected = Results(new MySqlCommand(sql, db), w, 0xFD);
				w.Done(0xFD, affected >= 0 ? DONE_COUNT : 0, CMD_UPDATE, Math.Max(affected, 0));
			}
		}
		catch (Exception e)
		{
			Fail(w, e, null);
			w.Done(0xFD, DONE_ERROR, 0, 0);
		}
	}

	/// <summary>An RPC: sp_executesql (by name or by id 10) or a stored procedure called by name.</summary>
	void Rpc(byte[] m, Tds w)
	{
		string name = null;
		try
		{
			RpcBody(m, w, ref name);
		}
		catch (Exception e)
		{
			Fail(w, e, name);
			w.Done(0xFE, DONE_ERROR, CMD_RPC, 0);
		}
	}

	void RpcBody(byte[] m, Tds w, ref string name)
	{
		int p = BitConverter.ToInt32(m, 0);
		int nameLen = BitConverter.ToUInt16(m, p); p += 2;
		if (nameLen == 0xFFFF) { name = BitConverter.ToUInt16(m, p) == 10 ? "sp_executesql" : "#" + BitConverter.ToUInt16(m, p); p += 2; }
		else { name = Encoding.Unicode.GetString(m, p, nameLen * 2); p += nameLen * 2; }
		p += 2;
		List<RpcParam> pars = new List<RpcParam>();
		while (p < m.Length && m[p] != 0x80 && m[p] != 0xFF)
		{
			RpcParam x = new RpcParam();
			int nl = m[p++];
			x.Name = Encoding.Unicode.GetString(m, p, nl * 2); p += nl * 2;
			x.Status = m[p++];
			x.Type = ReadType(m, ref p);
			x.Value = ReadValue(m, ref p, x.Type);
			pars.Add(x);
		}
		name = name.Substring(name.LastIndexOf('.') + 1).Trim('[', ']');
		using (db = Open())
			if (name.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase)) ExecuteSql(pars, w);
			else CallProcedure(name, pars, w);
	}

	void ExecuteSql(List<RpcParam> pars, Tds w)
	{
		MySqlCommand cmd = new MySqlCommand(Convert.ToString(pars[0].Value), db);
		// Parameters from the third on are bound by name; the declaration string in the second is
		// ignored. No RETURNVALUE tokens are written, so output parameters of sp_executesql never
		// come back, unlike SQL Server.
		for (int i = 2; i < pars.Count; i++) cmd.Parameters.AddWithValue(pars[i].Name, pars[i].Value ?? DBNull.Value);
		long affected = Results(cmd, w, 0xFF);
		if (affected >= 0) w.Done(0xFF, DONE_MORE | DONE_COUNT, CMD_UPDATE, affected);
		// The return status is always 0, whatever the statement or procedure did.
		w.U8(0x79); w.U32(0);
		w.Done(0xFE, 0, CMD_RPC, 0);
	}

	/// <summary>
	/// CALL proc(...) with the procedure's parameters in their order, each bound to the client's parameter
	/// of the same name ('@' dropped, any case) or NULL when the client sent none; OUT/INOUT parameters
	/// pass through session variables that are read back after the call.
	/// </summary>
	void CallProcedure(string name, List<RpcParam> pars, Tds w)
	{
		List<string[]> formal = new List<string[]>();
		MySqlCommand q = new MySqlCommand("SELECT PARAMETER_NAME, PARAMETER_MODE FROM information_schema.PARAMETERS WHERE SPECIFIC_SCHEMA = DATABASE() AND SPECIFIC_NAME = @n AND ROUTINE_TYPE = 'PROCEDURE' AND ORDINAL_POSITION > 0 ORDER BY ORDINAL_POSITION", db);
		q.Parameters.AddWithValue("@n", name);
		using (MySqlDataReader r = q.ExecuteReader())
			while (r.Read()) formal.Add(new[] { r.GetString(0), r.GetString(1) });
		// A misnamed parameter raises 8145 only when the procedure has formal parameters. For a
		// procedure that does not exist, the list is empty and MariaDB's own error from the CALL
		// is reported instead.
		foreach (RpcParam x in pars)
			if (x.Name != "" && formal.Count > 0 && !formal.Exists(f => f[0].Equals(x.Name.TrimStart('@'), StringComparison.OrdinalIgnoreCase)))
				throw new RpcError(8145, x.Name + " is not a parameter for procedure " + name + ".");
		MySqlCommand cmd = new MySqlCommand("", db);
		StringBuilder call = new StringBuilder("CALL `" + name.Replace("`", "``") + "`(");
		StringBuilder set = new StringBuilder(), get = new StringBuilder();
		List<RpcParam> outs = new List<RpcParam>();
		for (int i = 0; i < formal.Count; i++)
		{
			RpcParam x = pars.Find(a => a.Name.TrimStart('@').Equals(formal[i][0], StringComparison.OrdinalIgnoreCase))
				?? (i < pars.Count && pars[i].Name == "" ? pars[i] : null);
			cmd.Parameters.AddWithValue("@p" + i, x?.Value ?? DBNull.Value);
			if (i > 0) call.Append(", ");
			if (formal[i][1] == "IN") { call.Append("@p" + i); continue; }
			call.Append("@tds_o" + i);
			set.Append(set.Length == 0 ? "SET " : ", ").Append("@tds_o" + i + " = @p" + i);
			if (x != null && x.IsOutput) { get.Append(get.Length == 0 ? "SELECT " : ", ").Append("@tds_o" + i); outs.Add(x); }
		}
		if (set.Length > 0) { cmd.CommandText = set.ToString(); cmd.ExecuteNonQuery(); }
		cmd.CommandText = call.Append(")").ToString();
		long affected = Results(cmd, w, 0xFF);
		if (affected > 0) w.Done(0xFF, DONE_MORE | DONE_COUNT, CMD_UPDATE, affected);
		w.U8(0x79); w.U32(0);
		if (outs.Count > 0)
		{
			object[] values = new object[outs.Count];
			using (MySqlDataReader r = new MySqlCommand(get.ToString(), db).ExecuteReader())
				if (r.Read()) r.GetValues(values);
			for (int i = 0; i < outs.Count; i++)
			{
				TdsType t = outs[i].Type.ForReturn();
				Tds rv = new Tds();
				rv.U8(0xAC); rv.U16(pars.IndexOf(outs[i])); rv.BVarChar(outs[i].Name); rv.U8(1);
				rv.U32(0); rv.U16(1); t.WriteInfo(rv); t.WriteValue(rv, values[i]);
				rv.M.WriteTo(w.M);
			}
		}
		w.Done(0xFE, 0, CMD_RPC, 0);
	}

	/// <summary>Sends every result set of the command with a DONE/DONEINPROC count; returns the rows affected.</summary>
	long Results(MySqlCommand cmd, Tds w, byte doneTok)
	{
		using (MySqlDataReader r = cmd.ExecuteReader())
		{
			do
			{
				if (r.FieldCount == 0) continue;
				var schema = r.GetColumnSchema();
				TdsType[] types = new TdsType[r.FieldCount];
				w.U8(0x81); w.U16(types.Length);
				for (int i = 0; i < types.Length; i++)
				{
					var c = schema[i];
					// Column types follow the CLR type MariaDB gives. Unsigned integers widen to
					// the next SQL Server size, so uint and ulong both go out as bigint, and text
					// over 4000 characters goes out as nvarchar(max).
					types[i] = TdsType.ForColumn(r.GetFieldType(i), c.ColumnSize ?? 0, c.NumericPrecision ?? 18, c.NumericScale ?? 0);
					w.U32(0); w.U16(1);
					types[i].WriteInfo(w);
					w.BVarChar(c.ColumnName);
				}
				long rows = 0;
				object[] values = new object[types.Length];
				while (r.Read())
				{
					r.GetValues(values);
					Tds row = new Tds();
					row.U8(0xD1);
					for (int i = 0; i < types.Length; i++) types[i].WriteValue(row, values[i]);
					row.M.WriteTo(w.M);
					rows++;
				}
				w.Done(doneTok, DONE_MORE | DONE_COUNT, CMD_SELECT, rows);
			} while (r.NextResult());
			return r.RecordsAffected;
		}
	}

	/// <summary>A new MariaDB connection for one request, so a restarted server or a reloaded database is always seen.</summary>
	MySqlConnection Open()
	{
		MySqlConnection c = new MySqlConnection(connectionString);
		c.Open();
		return c;
	}

	/// <summary>An ERROR token with the SQL Server number closest to MariaDB's error.</summary>
	static void Fail(Tds w, Exception e, string proc)
	{
		int number, mariadb = e is MySqlException x ? x.Number : 0;
		switch (mariadb)
		{
			case 1213: number = 1205; break;	// deadlock
			case 1205: number = 1222; break;	// lock wait timeout
			case 1305: number = 2812; break;	// no such procedure
			case 1146: number = 208; break;		// no such table
			case 1054: number = 207; break;		// no such column
			case 1064: number = 102; break;		// syntax
			case 1062: number = 2627; break;	// duplicate key
			case 1048: number = 515; break;		// NULL into NOT NULL
			case 1318: number = 8144; break;	// wrong number of arguments
			case 1644: number = 50000; break;	// SIGNAL (user error)
			// The error class is always 16. The server name is fixed, and MariaDB errors without a
			// listed match become 50000, so numbers only approximate what SQL Server would raise.
			default: number = e is RpcError ? ((RpcError)e).Code : 50000; break;
		}
		Console.WriteLine((proc ?? "batch") + ": " + mariadb + " " + e.Message);
		w.Error(number, 16, e.Message, proc);
	}

	static TdsType ReadType(byte[] m, ref int p)
	{
		TdsType t = new TdsType { Tok = m[p++] };
		switch (t.Tok)
		{
			case 0x30: case 0x32: t.MaxLen = 1; t.Fixed = true; break;
			case 0x34: t.MaxLen = 2; t.Fixed = true; break;
			case 0x38: case 0x3B: case 0x3A: case 0x7A: t.MaxLen = 4; t.Fixed = true; break;
			case 0x7F: case 0x3E: case 0x3D: case 0x3C: t.MaxLen = 8; t.Fixed = true; break;
			case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F: case 0x24: t.MaxLen = m[p++]; break;
			case 0x6A: case 0x6C: t.MaxLen = m[p++]; t.Prec = m[p++]; t.Scale = m[p++]; break;
			case 0x2A: case 0x29: case 0x2B: t.Scale = m[p++]; break;
			case 0x28: break;
			case 0xE7: case 0xEF: case 0xA7: case 0xAF: t.MaxLen = BitConverter.ToUInt16(m, p); p += 7; break;
			case 0xA5: case 0xAD: t.MaxLen = BitConverter.ToUInt16(m, p); p += 2; break;
			case 0x63: case 0x23: t.MaxLen = BitConverter.ToInt32(m, p); p += 9; break;
			case 0x22: t.MaxLen = BitConverter.ToInt32(m, p); p += 4; break;
			default: throw new RpcError(8016, "Parameter type 0x" + t.Tok.ToString("X2") + " is not supported by this server.");
		}
		return t;
	}

	static object ReadValue(byte[] m, ref int p, TdsType t)
	{
		byte[] b;
		if (t.IsPlp)
		{
			ulong total = BitConverter.ToUInt64(m, p); p += 8;
			if (total == ulong.MaxValue) return null;
			MemoryStream s = new MemoryStream();
			for (int n; (n = BitConverter.ToInt32(m, p)) != 0; p += 4 + n) s.Write(m, p + 4, n);
			p += 4;
			b = s.ToArray();
		}
		else
		{
			int len;
			if (t.Fixed) len = t.MaxLen;
			else if (t.Tok == 0xE7 || t.Tok == 0xEF || t.Tok == 0xA7 || t.Tok == 0xAF || t.Tok == 0xA5 || t.Tok == 0xAD)
			{ len = BitConverter.ToUInt16(m, p); p += 2; if (len == 0xFFFF) return null; }
			else if (t.Tok == 0x63 || t.Tok == 0x23 || t.Tok == 0x22)
			{ len = BitConverter.ToInt32(m, p); p += 4; if (len == -1) return null; }
			else { len = m[p++]; if (len == 0) return null; }
			b = new byte[len];
			Array.Copy(m, p, b, 0, len);
			p += len;
		}
		switch (t.Tok)
		{
			case 0xE7: case 0xEF: case 0x63: return Encoding.Unicode.GetString(b);
			case 0xA7: case 0xAF: case 0x23: return Encoding.GetEncoding(1252).GetString(b);
			case 0x30: return b[0];
			case 0x32: case 0x68: return b[0] != 0;
			case 0x34: case 0x38: case 0x7F: case 0x26:
				return b.Length == 1 ? b[0] : b.Length == 2 ? BitConverter.ToInt16(b) : b.Length == 4 ? BitConverter.ToInt32(b) : (object)BitConverter.ToInt64(b);
			case 0x3B: case 0x3E: case 0x6D: return b.Length == 4 ? BitConverter.ToSingle(b) : (object)BitConverter.ToDouble(b);
			case 0x3C: case 0x7A: case 0x6E:
				return (b.Length == 4 ? BitConverter.ToInt32(b) : ((long)BitConverter.ToInt32(b) << 32) | BitConverter.ToUInt32(b, 4)) / 10000m;
			case 0x3D: case 0x3A: case 0x6F:
				if (b.Length == 4) return new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(b)).AddMinutes(BitConverter.ToUInt16(b, 2));
				return new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(b)).AddTicks((long)Math.Round(BitConverter.ToUInt32(b, 4) * 10000L / 0.3));
			case 0x6A: case 0x6C:
				int[] data = new int[4];
				for (int i = 0; i < (b.Length - 1) / 4; i++) data[i] = BitConverter.ToInt32(b, 1 + 4 * i);
				return new SqlDecimal(t.Prec, t.Scale, b[0] == 1, data).Value;
			// uniqueidentifier parameters reach MariaDB as strings, not as binary values.
			case 0x24: return new Guid(b).ToString();
			case 0x28: case 0x2A: case 0x2B:
				int dateAt = t.Tok == 0x28 ? 0 : t.Scale <= 2 ? 3 : t.Scale <= 4 ? 4 : 5;
				DateTime date = new DateTime(1, 1, 1).AddDays(b[dateAt] | b[dateAt + 1] << 8 | b[dateAt + 2] << 16);
				long units = 0;
				for (int i = dateAt - 1; i >= 0; i--) units = units << 8 | b[i];
				for (int i = t.Scale; i < 7; i++) units *= 10;
				return date.AddTicks(units);
			default: return b;
		}
	}
}

/// <summary>A failure found by the listener itself, reported like one of MariaDB's.</summary>
sealed class RpcError : Exception
{
	public readonly int Code;
	public RpcError(int code, string message) : base(message) { Code = code; }
}
