/*
 * Reads and writes the target table. GetTargets, GetTargets(type), AddTarget, DelTarget and
 * GetTargetsCount use the shared talmeTro database. GetNewTargets reads the same columns from the
 * separate Target database, so the two list methods can return different rows. Every list method
 * maps the nine selected columns to a TargetInfo by position. A database file that does not exist
 * yet is created from its .sql schema by SQLiteHelper on first use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

using Finisar.SQLite;
using DBUtility.SQLite;

using talmeTro.DataInterface;
using talmeTro.DataModel;

namespace talmeTro.CatcherDALSQLite
{
    /// <summary>
    /// Holds no state; each call opens and releases its own connection.
    /// </summary>
    public class Target : ITarget
    {
        public IList<TargetInfo> GetTargets()
        {
            // The column order here drives the reader indexes in the initializer below, from name
            // at 0 to type at 8.
            string SQLString = "select name,status,address,filepath,classname,catchdetail,code,id,type from target";
            SQLiteConnection Conn = new SQLiteConnection(SQLiteHelper.talmeTroConnstr);
            SQLiteCommand Cmd = new SQLiteCommand(SQLString, Conn);
            // No parameters are given, so Prepare binds nothing.
            SQLiteParameter[] Params = { 
	    };
            IList<TargetInfo> result = new List<TargetInfo>();
            using (IDataReader rdr = SQLiteHelper.ExecuteReader(Cmd, SQLString, Params))
            {
                while (rdr.Read())
                {
                    // Status and CatchDetail are converted to byte, so a value outside 0 to 255 or
                    // a NULL makes the read throw.
                    TargetInfo t = new TargetInfo
                    {
                        Name = rdr[0].ToString(),
                        Status = Convert.ToByte(rdr[1]),
                        Address = rdr[2].ToString(),
                        FilePath = rdr[3].ToString(),
                        ClassName = rdr[4].ToString(),
                        CatchDetail = Convert.ToByte(rdr[5]),
                        Code = rdr[6].ToString(),
                        Id =Convert.ToInt32(rdr[7]),
                        Type = rdr[8].ToString()
                    };
                    result.Add(t);
                }
            }
            return result;
        }

        public IList<TargetInfo> GetTargets(string type)
        {
            string SQLString = "select name,status,address,filepath,classname,catchdetail,code,id,type from target where type=@type";
            SQLiteConnection Conn = new SQLiteConnection(SQLiteHelper.talmeTroConnstr);
            SQLiteCommand Cmd = new SQLiteCommand(SQLString, Conn);
            // A null type is bound as an empty string, so it matches rows whose type is ''.
            // Binding NULL instead would match nothing, because type=NULL is never true in SQL.
            object[] Params = { 
	     type ?? string.Empty
	    };
            IList<TargetInfo> result = new List<TargetInfo>();
            using (IDataReader rdr = SQLiteHelper.ExecuteReader(Cmd, SQLString, Params))
            {
                while (rdr.Read())
                {
                    TargetInfo t = new TargetInfo
                    {
                        Name = rdr[0].ToString(),
                        Status = Convert.ToByte(rdr[1]),
                        Address = rdr[2].ToString(),
                        FilePath = rdr[3].ToString(),
                        ClassName = rdr[4].ToString(),
                        CatchDetail = Convert.ToByte(rdr[5]),
                        Code = rdr[6].ToString(),
                        Id = Convert.ToInt32(rdr[7]),
                        Type = rdr[8].ToString()
                    };
                    result.Add(t);
                }
            }
            return result;
        }

        public IList<TargetInfo> GetNewTargets()
        {
            string SQLString = "select name,status,address,filepath,classname,catchdetail,code,id,type from target";
            // TargetConnstr points at Target.db, not talmeTro.db; if that file is missing, it is
            // built from Target.sql.
            SQLiteConnection Conn = new SQLiteConnection(SQLiteHelper.TargetConnstr);
            SQLiteCommand Cmd = new SQLiteCommand(SQLString, Conn);
            SQLiteParameter[] Params = { 
	    };
            IList<TargetInfo> result = new List<TargetInfo>();
            using (IDataReader rdr = SQLiteHelper.ExecuteReader(Cmd, SQLString, Params))
            {
                while (rdr.Read())
                {
                    TargetInfo t = new TargetInfo
                    {
                        Name = rdr[0].ToString(),
                        Status = Convert.ToByte(rdr[1]),
                        Address = rdr[2].ToString(),
                        FilePath = rdr[3].ToString(),
                        ClassName = rdr[4].ToString(),
                        CatchDetail = Convert.ToByte(rdr[5]),
                        Code = rdr[6].ToString(),
                        Id = Convert.ToInt32(rdr[7]),
                        Type = rdr[8].ToString()
                    };
                    result.Add(t);
                }
            }
            return result;
        }

        public bool DelTarget(int id)
        {
            string SQLString = "delete from target where id=@id";
            SQLiteConnection Conn = new SQLiteConnection(SQLiteHelper.talmeTroConnstr);
            // The single value binds to @id.
            object[] newParams = { 
	     id
	    };
            SQLiteHelper.ExecuteNonQuery(Conn, SQLString, newParams);
            return true;
        }

        public bool AddTarget(TargetInfo result)
        {
            // Values bind in the order the @names appear: id, address, catchdetail, classname,
            // code, filepath, name, status, type. The array below must keep that order.
            string SQLString = "insert into target(id,address,catchdetail,classname,code,filepath,name,status,type) values(@id,@address,@catchdetail,@classname,@code,@filepath,@name,@status,@type)";
            SQLiteConnection Conn = new SQLiteConnection(SQLiteHelper.talmeTroConnstr);
            object[] newParams = { 
	     result.Id,result.Address,result.CatchDetail,result.ClassName,result.Code,result.FilePath,result.Name,result.Status,result.Type
	    };
            SQLiteHelper.ExecuteNonQuery(Conn, SQLString, newParams);
            return true;
        }
        public int GetTargetsCount()
        {
            string SQLString = "select count(*) from target";
            object[] newParams = { 
	    };
            // Counts rows in talmeTro.db only, not the Target.db rows read by GetNewTargets.
            return Convert.ToInt32(SQLiteHelper.ExecuteScalar(SQLiteHelper.talmeTroConnstr, SQLString,  newParams));
        }
    }
}
