// Stands in for SQL Server: the TDS 7.4 side of one client connection - packets, PRELOGIN,
// LOGIN7, SQL batches, RPC (sp_executesql and procedures by name), attention - and the
// tokens sent back (LOGINACK, ENVCHANGE, COLMETADATA, ROW, DONE*, RETURNSTATUS, ERROR).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net.Sockets;
using System.Numerics;
using System.Text;

namespace SqlServer
{
    /// <summary>
    /// Runs one client connection: Run reads each TDS message, joining packets until the
    /// end-of-message bit, then dispatches on the message type and sends the reply tokens split
    /// into packets of the negotiated size. Batch and Rpc run on the Engine that Login creates.
    /// ParamReader decodes RPC parameters and TdsWriter builds the tokens.
    /// </summary>
    sealed class Session
    {
        readonly TcpClient client;
        readonly NetworkStream ns;
        readonly Server srv;
        int packetSize = 4096;
        Engine engine;

        public Session(TcpClient c, Server s) { client = c; ns = c.GetStream(); srv = s; }

        public void Run()
        {
            try
            {
                while (true)
                {
                    byte[] msg = ReadMessage(out byte type);
                    if (msg == null) break;
                    var w = new TdsWriter();
                    switch (type)
                    {
                        case 0x12: Prelogin(w); break;
                        case 0x10: if (!Login(msg, w)) { Send(w); return; } break;
                        case 0x01: Batch(msg, w); break;
                        case 0x03: Rpc(msg, w); break;
                        case 0x06: w.Done(0xFD, 0x20, 0, 0); break; // attention: work is already done, acknowledge
                        default:
                            // SQL Server handles other message types, such as bulk load or
                            // transaction manager requests. This stub answers each of them with
                            // error 40000.
                            w.Error(new SqlError(40000, $"TDS message type 0x{type:X2} is not supported."), srv);
                            w.Done(0xFD, 0x02, 0, 0);
                            break;
                    }
                    Send(w);
                }
            }
            catch (IOException) { }
            catch (SocketException) { }
            catch (Exception e) { Console.Error.WriteLine(e); }
            finally { engine?.Dispose(); client.Close(); }
        }

        byte[] ReadMessage(out byte type)
        {
            type = 0;
            var ms = new MemoryStream();
            var head = new byte[8];
            while (true)
            {
                if (!ReadFull(head, 8)) return null;
                type = head[0];
                int len = (head[2] << 8) | head[3];
                var body = new byte[len - 8];
                if (!ReadFull(body, body.Length)) return null;
                ms.Write(body, 0, body.Length);
                if ((head[1] & 1) != 0) return ms.ToArray();
            }
        }

        bool ReadFull(byte[] b, int n)
        {
            int got = 0;
            while (got < n)
            {
                int r = ns.Read(b, got, n - got);
                if (r <= 0) return false;
                got += r;
            }
            return true;
        }

        void Send(TdsWriter w)
        {
            byte[] data = w.ToArray();
            int max = packetSize - 8, off = 0;
            byte id = 1;
            do
            {
                int n = Math.Min(max, data.Length - off);
                var pkt = new byte[n + 8];
                pkt[0] = 0x04;
                pkt[1] = (byte)(off + n >= data.Length ? 1 : 0);
                pkt[2] = (byte)((n + 8) >> 8); pkt[3] = (byte)(n + 8);
                pkt[6] = id++;
                Buffer.BlockCopy(data, off, pkt, 8, n);
                ns.Write(pkt, 0, pkt.Length);
                off += n;
            } while (off < data.Length);
        }

        static void Prelogin(TdsWriter w)
        {
            // options: VERSION, ENCRYPTION (2 = not supported), INSTOPT, THREADID, MARS; then 0xFF
            byte[][] vals = { new byte[] { 16, 0, 0x07, 0xD0, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[4], new byte[] { 0 } };
            int off = vals.Length * 5 + 1;
            for (int i = 0; i < vals.Length; i++)
            {
                w.B((byte)i); w.B((byte)(off >> 8)); w.B((byte)off); w.B((byte)(vals[i].Length >> 8)); w.B((byte)vals[i].Length);
                off += vals[i].Length;
            }
            w.B(0xFF);
            foreach (var v in vals) w.Bytes(v);
        }

        bool Login(byte[] m, TdsWriter w)
        {
            string Str(int at) => Encoding.Unicode.GetString(m, BitConverter.ToUInt16(m, at), BitConverter.ToUInt16(m, at + 2) * 2);
            // Any requested packet size of 512 or more is granted here. SQL Server caps the
            // network packet size at 32767 bytes.
            packetSize = Math.Max(512, BitConverter.ToInt32(m, 8));
            string user = Str(40), db = Str(68);
            var pw = new byte[BitConverter.ToUInt16(m, 46) * 2];
            for (int i = 0; i < pw.Length; i++)
            {
                // the client obfuscates each byte: nibbles swapped, then XOR 0xA5
                int b = m[BitConverter.ToUInt16(m, 44) + i] ^ 0xA5;
                pw[i] = (byte)(((b & 0x0F) << 4) | (b >> 4));
            }
            string password = Encoding.Unicode.GetString(pw);
            if (db.Length == 0) db = "master";
            if (user != srv.Login || password != srv.Password)
            {
                w.Error(new SqlError(18456, $"Login failed for user '{user}'.", 14), srv);
                w.Done(0xFD, 0x02, 0, 0);
                return false;
            }
            if (!srv.Exists(db))
            {
                w.Error(new SqlError(4060, $"Cannot open database \"{db}\" requested by the login. The login failed.", 11), srv);
                w.Error(new SqlError(18456, $"Login failed for user '{user}'.", 14), srv);
                w.Done(0xFD, 0x02, 0, 0);
                return false;
            }
            engine = new Engine(srv, db, create: false);
            w.EnvChange(1, db, "master");
            w.EnvChangeBytes(7, TdsWriter.Collation);
            w.EnvChange(2, "us_english", "");
            w.B(0xAD); // LOGINACK
            string prog = "Microsoft SQL Server";
            w.U16((ushort)(1 + 4 + 1 + prog.Length * 2 + 4));
            w.B(1); w.Bytes(new byte[] { 0x74, 0, 0, 4 });
            w.BVarChar(prog);
            w.Bytes(new byte[] { 16, 0, 0x07, 0xD0 });
            w.EnvChange(4, packetSize.ToString(CultureInfo.InvariantCulture), "4096");
            w.Done(0xFD, 0, 0, 0);
            return true;
        }

        static int SkipAllHeaders(byte[] m) => BitConverter.ToInt32(m, 0);

        void Batch(byte[] m, TdsWriter w)
        {
            int at = SkipAllHeaders(m);
            string sql = Encoding.Unicode.GetString(m, at, m.Length - at);
            var outs = new List<Outcome>();
            try
            {
                engine.RunBatch(sql, new Dictionary<string, object>(), outs);
                foreach (var o in outs) w.Outcome(o, 0xFD);
                w.Done(0xFD, 0, 0, 0);
            }
            catch (SqlError e)
            {
                foreach (var o in outs) w.Outcome(o, 0xFD);
                w.Error(e, srv);
                w.Done(0xFD, 0x02, 0, 0);
            }
        }

        void Rpc(byte[] m, TdsWriter w)
        {
            var r = new BinaryReader(new MemoryStream(m), Encoding.Unicode);
            r.BaseStream.Position = SkipAllHeaders(m);
            ushort nameLen = r.ReadUInt16();
            // Of the well-known procedure IDs, only 10 (sp_executesql) is recognised. SQL Server
            // also accepts others, such as sp_prepare and sp_execute, which this stub turns into a
            // call to a procedure named "?".
            string proc = nameLen == 0xFFFF ? (r.ReadUInt16() == 10 ? "sp_executesql" : "?") : new string(r.ReadChars(nameLen));
            // This stub reads the option flags (such as WithRecompile or NoMetaData) and ignores
            // them, while SQL Server honours them.
            r.ReadUInt16(); // option flags
            var args = new List<KeyValuePair<string, object>>();
            var outs = new List<Outcome>();
            int status = 0;
            try
            {
                while (r.BaseStream.Position < m.Length)
                {
                    string name = new string(r.ReadChars(r.ReadByte()));
                    // The status flags are ignored, so output parameters never come back as the
                    // RETURNVALUE tokens that SQL Server sends.
                    r.ReadByte(); // status flags
                    args.Add(new KeyValuePair<string, object>(name, ParamReader.Read(r)));
                }
                if (proc.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
                {
                    if (args.Count == 0) throw new SqlError(201, "Procedure or function 'sp_executesql' expects parameter '@statement', which was not supplied.");
                    var vars = new Dictionary<string, object>();
                    // The second argument, the parameter declaration list, is skipped here. Values
                    // bind only by name, without the type checks that SQL Server applies against
                    // that list.
                    for (int i = 2; i < args.Count; i++) vars[Engine.VarKey(args[i].Key)] = args[i].Value;
                    engine.RunBatch(args[0].Value as string ?? "", vars, outs);
                }
                else status = engine.CallProc(proc, args, outs);
                foreach (var o in outs) w.Outcome(o, 0xFF);
                w.B(0x79); w.I32(status); // RETURNSTATUS
                w.Done(0xFE, 0, 0, 0);
            }
            catch (SqlError e)
            {
                foreach (var o in outs) w.Outcome(o, 0xFF);
                w.Error(e, srv);
                w.Done(0xFE, 0x02, 0, 0);
            }
        }
    }

    /// <summary>Reads one RPC parameter: its TYPE_INFO, then its value, as a CLR value (null for NULL).</summary>
    static class ParamReader
    {
        public static object Read(BinaryReader r)
        {
            byte t = r.ReadByte();
            switch (t)
            {
                case 0x1F: return null;
                case 0x30: return (long)r.ReadByte();
                case 0x32: return r.ReadByte() != 0;
                case 0x34: return (long)r.ReadInt16();
                case 0x38: return (long)r.ReadInt32();
                case 0x7F: return r.ReadInt64();
                case 0x3B: return (double)r.ReadSingle();
                case 0x3E: return r.ReadDouble();
                case 0x3D: return DateTime8(r);
                case 0x3C: return Money(r, 8);
                case 0x7A: return Money(r, 4);
                case 0x24: case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F:
                    {
                        r.ReadByte();
                        int n = r.ReadByte();
                        if (n == 0) return null;
                        switch (t)
                        {
                            case 0x24: return new Guid(r.ReadBytes(16));
                            case 0x68: return r.ReadByte() != 0;
                            case 0x26: return n == 1 ? r.ReadByte() : n == 2 ? r.ReadInt16() : n == 4 ? (long)r.ReadInt32() : r.ReadInt64();
                            case 0x6D: return n == 4 ? r.ReadSingle() : r.ReadDouble();
                            case 0x6E: return Money(r, n);
                            default:
                                if (n == 8) return DateTime8(r);
                                int days = r.ReadUInt16(), mins = r.ReadUInt16();
                                return new DateTime(1900, 1, 1).AddDays(days).AddMinutes(mins);
                        }
                    }
                case 0x6A: case 0x6C:
                    {
                        r.ReadByte(); r.ReadByte(); int scale = r.ReadByte();
                        int n = r.ReadByte();
                        if (n == 0) return null;
                        bool pos = r.ReadByte() == 1;
                        var mag = r.ReadBytes(n - 1);
                        var big = new BigInteger(mag, isUnsigned: true, isBigEndian: false);
                        decimal d = (decimal)big / (decimal)BigInteger.Pow(10, scale);
                        return pos ? d : -d;
                    }
                case 0x28:
                    {
                        int n = r.ReadByte();
                        return n == 0 ? null : (object)Date3(r);
                    }
                case 0x29: case 0x2A: case 0x2B:
                    {
                        int scale = r.ReadByte(), n = r.ReadByte();
                        if (n == 0) return null;
                        int tl = scale <= 2 ? 3 : scale <= 4 ? 4 : 5;
                        var tb = r.ReadBytes(tl);
                        long ticks = 0;
                        for (int i = tl - 1; i >= 0; i--) ticks = ticks * 256 + tb[i];
                        for (int i = scale; i < 7; i++) ticks *= 10;
                        if (t == 0x29) return new DateTime(1900, 1, 1).AddTicks(ticks);
                        var d = Date3(r).AddTicks(ticks);
                        if (t == 0x2B) { short off = r.ReadInt16(); d = d.AddMinutes(off); }
                        return d;
                    }
                case 0xA5: case 0xA7: case 0xAD: case 0xAF: case 0xE7: case 0xEF:
                    {
                        int max = r.ReadUInt16();
                        bool text = t != 0xA5 && t != 0xAD, unicode = t == 0xE7 || t == 0xEF;
                        if (text) r.ReadBytes(5);
                        byte[] b;
                        if (max == 0xFFFF) b = Plp(r);
                        else { int n = r.ReadUInt16(); b = n == 0xFFFF ? null : r.ReadBytes(n); }
                        if (b == null || !text) return b;
                        return unicode ? Encoding.Unicode.GetString(b) : Encoding.Latin1.GetString(b);
                    }
                case 0x22: case 0x23: case 0x63:
                    {
                        r.ReadInt32();
                        if (t != 0x22) r.ReadBytes(5);
                        int n = r.ReadInt32();
                        if (n == -1) return null;
                        var b = r.ReadBytes(n);
                        return t == 0x22 ? b : t == 0x63 ? Encoding.Unicode.GetString(b) : (object)Encoding.Latin1.GetString(b);
                    }
                case 0xF1:
                    {
                        if (r.ReadByte() != 0) { r.ReadChars(r.ReadByte()); r.ReadChars(r.ReadByte()); r.ReadChars(r.ReadUInt16()); }
                        var b = Plp(r);
                        return b == null ? null : Encoding.Unicode.GetString(b);
                    }
                default:
                    throw new SqlError(8016, $"The incoming RPC protocol stream is incorrect: parameter type 0x{t:X2} is not supported.");
            }
        }

        static byte[] Plp(BinaryReader r)
        {
            ulong total = r.ReadUInt64();
            if (total == ulong.MaxValue) return null;
            var ms = new MemoryStream();
            for (int n; (n = r.ReadInt32()) != 0;) ms.Write(r.ReadBytes(n), 0, n);
            return ms.ToArray();
        }

        static DateTime DateTime8(BinaryReader r)
        {
            int days = r.ReadInt32();
            uint ticks = r.ReadUInt32();
            return new DateTime(1900, 1, 1).AddDays(days).AddMilliseconds(Math.Round(ticks / 0.3));
        }

        static DateTime Date3(BinaryReader r)
        {
            var b = r.ReadBytes(3);
            return new DateTime(1, 1, 1).AddDays(b[0] | (b[1] << 8) | (b[2] << 16));
        }

        static decimal Money(BinaryReader r, int n)
        {
            long v = n == 4 ? r.ReadInt32() : ((long)r.ReadInt32() << 32) | r.ReadUInt32();
            return v / 10000m;
        }
    }

    /// <summary>Builds the token stream of one response.</summary>
    sealed class TdsWriter
    {
        public static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
        readonly MemoryStream ms = new MemoryStream();

        public byte[] ToArray() => ms.ToArray();
        public void B(byte b) => ms.WriteByte(b);
        public void Bytes(byte[] b) => ms.Write(b, 0, b.Length);
        public void U16(ushort v) => Bytes(BitConverter.GetBytes(v));
        public void I32(int v) => Bytes(BitConverter.GetBytes(v));
        public void BVarChar(string s) { B((byte)s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
        public void UsVarChar(string s) { U16((ushort)s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }

        public void EnvChange(byte type, string nv, string old)
        {
            B(0xE3); U16((ushort)(3 + 2 * (nv.Length + old.Length)));
            B(type); BVarChar(nv); BVarChar(old);
        }

        public void EnvChangeBytes(byte type, byte[] nv)
        {
            B(0xE3); U16((ushort)(3 + nv.Length));
            B(type); B((byte)nv.Length); Bytes(nv); B(0);
        }

        public void Done(byte token, ushort status, ushort curCmd, long count)
        {
            B(token); U16(status); U16(curCmd); Bytes(BitConverter.GetBytes(count));
        }

        public void Error(SqlError e, Server srv)
        {
            string msg = e.Message.Length > 2000 ? e.Message.Substring(0, 2000) : e.Message;
            const string server = "SqlServerStub";
            B(0xAA);
            U16((ushort)(4 + 1 + 1 + 2 + msg.Length * 2 + 1 + server.Length * 2 + 1 + 4));
            I32(e.Number); B(1); B(e.Class);
            // The state is always 1, the server name is fixed, the procedure name is empty and the
            // line number is 1. SQL Server reports its own instance name, state, procedure and
            // line.
            UsVarChar(msg); BVarChar(server); BVarChar(""); I32(1);
        }

        /// <summary>One statement's answer: a result set with its DONE, or a DONE with the rows it touched.</summary>
        public void Outcome(Outcome o, byte doneToken)
        {
            if (o.Result == null)
            {
                if (o.Count >= 0) Done(doneToken, 0x11, 0xC3, o.Count);
                return;
            }
            var cols = o.Result.Cols;
            B(0x81); U16((ushort)cols.Count);
            foreach (var c in cols)
            {
                I32(0); U16(0x0009); // nullable; updatable unknown, as SQL Server says of a plain column
                // Every decimal is announced with precision 38, every text column as nvarchar(max)
                // and every binary column as varbinary(max). SQL Server describes each column by
                // its declared type and length.
                switch (c.Kind)
                {
                    case Kind.Bit: B(0x68); B(1); break;
                    case Kind.Int: B(0x26); B((byte)c.Size); break;
                    case Kind.Float: B(0x6D); B(8); break;
                    case Kind.Decimal: B(0x6A); B(17); B(38); B((byte)c.Scale); break;
                    case Kind.DateTime: B(0x6F); B(8); break;
                    case Kind.Guid: B(0x24); B(16); break;
                    case Kind.Binary: B(0xA5); U16(0xFFFF); break;
                    default: B(0xE7); U16(0xFFFF); Bytes(Collation); break;
                }
                BVarChar(c.Name);
            }
            foreach (var row in o.Result.Rows)
            {
                B(0xD1);
                for (int i = 0; i < cols.Count; i++) Value(cols[i], row[i]);
            }
            Done(doneToken, 0x11, 0xC1, o.Result.Rows.Count);
        }

        void Value(Column c, object v)
        {
            if (v == null)
            {
                if (c.Kind == Kind.Binary || c.Kind == Kind.Text) Bytes(BitConverter.GetBytes(ulong.MaxValue));
                else B(0);
                return;
            }
            switch (c.Kind)
            {
                case Kind.Bit: B(1); B((bool)v ? (byte)1 : (byte)0); break;
                case Kind.Int:
                    B((byte)c.Size);
                    long l = (long)v;
                    Bytes(c.Size == 1 ? new[] { (byte)l } : c.Size == 2 ? BitConverter.GetBytes((short)l) : c.Size == 4 ? BitConverter.GetBytes((int)l) : BitConverter.GetBytes(l));
                    break;
                case Kind.Float: B(8); Bytes(BitConverter.GetBytes((double)v)); break;
                case Kind.Decimal:
                    {
                        decimal d = Math.Round((decimal)v, c.Scale, MidpointRounding.AwayFromZero);
                        var mag = BigInteger.Parse(Math.Abs(d).ToString("F" + c.Scale, CultureInfo.InvariantCulture).Replace(".", ""));
                        var b = new byte[16];
                        mag.ToByteArray(isUnsigned: true).CopyTo(b, 0);
                        B(17); B(d < 0 ? (byte)0 : (byte)1); Bytes(b);
                        break;
                    }
                case Kind.DateTime:
                    {
                        var dt = (DateTime)v;
                        B(8);
                        I32((dt.Date - new DateTime(1900, 1, 1)).Days);
                        Bytes(BitConverter.GetBytes((uint)Math.Round(dt.TimeOfDay.TotalMilliseconds * 0.3)));
                        break;
                    }
                case Kind.Guid: B(16); Bytes(((Guid)v).ToByteArray()); break;
                default:
                    {
                        byte[] b = v as byte[] ?? Encoding.Unicode.GetBytes((string)v);
                        Bytes(BitConverter.GetBytes((ulong)b.Length));
                        if (b.Length > 0) { I32(b.Length); Bytes(b); }
                        I32(0);
                        break;
                    }
            }
        }
    }
}
