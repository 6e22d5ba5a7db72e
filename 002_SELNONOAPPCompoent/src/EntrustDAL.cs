/*
 * Stores and reads property entrustment records. AddEntrust maps every field of an EntrustInfo
 * onto Proc_EntrustAdd and returns its text message. EntrustDetail reads one entrust row from a
 * database chosen by name through dynamic SQL. SingleFang calls proc_entrustcheck for one record
 * plus a count output. Both readers return a new empty model when nothing matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using SELNONO.APP.DBUtility;

namespace SELNONO.APP.Compoent
{
    public static class EntrustDAL
    {
        public static string AddEntrust(Domain.EntrustInfo eo,string city)
        {
            string rt = "";
            try
            {
                SqlParameter[] sps = {
                new SqlParameter("@dealtype",eo.dealtype),
                new SqlParameter("@address",eo.address),
                new SqlParameter("@saletotal",eo.saletotal),
                new SqlParameter("@zutotal",eo.zutotal),
                new SqlParameter("@ownername",eo.ownername),
                new SqlParameter("@ownertel",eo.ownertel),
                new SqlParameter("@builtarea",eo.builtarea),
                new SqlParameter("@innerarea",eo.innerarea),
                new SqlParameter("@fangflat",eo.fangflat),
                new SqlParameter("@isaj",eo.isaj),
                new SqlParameter("@ajbank",eo.ajbank),
                new SqlParameter("@housezx",eo.housezx),
                new SqlParameter("@housejd",eo.housejd),
                new SqlParameter("@entrustname",eo.entrustname),
                new SqlParameter("@entrustphone",eo.entrustphone),
                new SqlParameter("@emplid",eo.emplid),
                new SqlParameter("@houseid",eo.houseid),
                new SqlParameter("@memo",eo.memo),
                new SqlParameter("@msg",SqlDbType.VarChar,50)
                                    };
                // The last slot is the 50-character @msg output. It has to stay last because it is
                // located by sps.Length - 1.
                sps[sps.Length - 1].Direction = ParameterDirection.Output;

                MultiDBHelperSQL<int>.ExcuteProcedure("Proc_EntrustAdd", city, sps);

                rt = sps[sps.Length - 1].Value.ToString();

            }
            catch (Exception ex)
            {
                rt = ex.Message;
            }


            return rt;
        }

        public static Domain.EntrustDetail EntrustDetail(string id, string dbname, string cy)
        {
          // A null or empty database name falls back to a fixed default.
          if(string.IsNullOrEmpty(dbname))
              dbname = "REMY";

          // quotename brackets the database name so it is spliced in as a single identifier, while
          // the id goes to sp_executesql as a typed nvarchar parameter. Rows whose Memo is empty
          // or NULL are excluded, because NULL fails the <> test.
          string sql = " declare @sql nvarchar(max) = N'select * from '+quotename(@dbname)+N'..EntrustInfo with(nolock) where  Memo<>'''' and EntrustID = @id' exec sp_executesql @sql, N'@id nvarchar(100)', @id ";

            
            SqlParameter[] sps = new SqlParameter[]{
                new SqlParameter("@id",id),
                new SqlParameter("@dbname",dbname)
            };

            Domain.EntrustDetail item = new Domain.EntrustDetail();

            IList<Domain.EntrustDetail> list = MultiDBHelperSQL<Domain.EntrustDetail>.ExcuteQuery(sql, cy, sps);
            if (list != null && list.Count > 0)
                item = list[0];
            return item;
        }

      
        public static Domain.FangDetail SingleFang(string id, string city, out int num)
        {
            SqlParameter[] sps = new SqlParameter[]{
                new SqlParameter("@id",id),
                new SqlParameter("@num",SqlDbType.Int)
            };
            sps[sps.Length - 1].Direction = ParameterDirection.Output;

            IList<Domain.FangDetail> list = MultiDBHelperSQL<Domain.FangDetail>.ExcuteProcedureQuery("proc_entrustcheck", city, sps);
            Domain.FangDetail item = new Domain.FangDetail();
            if (list != null && list.Count > 0)
                item = list[0];

            // The @num output is read after the query returns; what the count means is defined by
            // the procedure.
            num = Convert.ToInt32(sps[sps.Length - 1].Value);
            return item;
        }
    }
}
