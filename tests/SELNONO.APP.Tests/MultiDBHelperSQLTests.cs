/*
 * Checks the generic helper MultiDBHelperSQL<T> through the wire requests it sends to a local SQL
 * Server. Calls without parameters go out as plain batches. Calls with parameters go through
 * sp_executesql or as RPC calls to a procedure. The city parameter picks the database, user and
 * port. Query results are mapped onto T by column name or loaded into DataTables and DataSets.
 * Further tests cover how output and return parameters are filled, how server errors surface, and
 * how an ambient TransactionScope wraps a call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Transactions;
using SELNONO.APP.DBUtility;
using SqlServerStandIn;
using Xunit;

namespace SELNONO.APP.Tests
{
    public class MultiDBHelperSQLTests
    {
        /// <summary>
        /// The row model; its property names match HouseColumns, so every column maps onto a
        /// property.
        /// </summary>
        class House
        {
            public int ID { get; set; }
            public string Name { get; set; }
            public long Views { get; set; }
            public double Area { get; set; }
            public string Price { get; set; } // a decimal column arrives as its ToString("G0")
            public DateTime Built { get; set; }
            public bool Sold { get; set; }
        }

        /// <summary>
        /// The order must match EastLake and any other row passed with these columns.
        /// </summary>
        static readonly string[] HouseColumns = { "ID", "Name", "Views", "Area", "Price", "Built", "Sold" };
        static readonly DateTime Built = new DateTime(2020, 5, 6, 7, 8, 9);
        /// <summary>
        /// One value per column, each of a different CLR type: int, string, long, double, decimal,
        /// DateTime and bool.
        /// </summary>
        static readonly object[] EastLake = { 1, "东湖", 12L, 88.5, 120.50m, Built, true };

        readonly TdsServer db = StandIn.Reset();
        readonly string remy = StandIn.City("remy");

        /// <summary>
        /// Builds an output parameter; a size of 0 suits fixed-size types such as int.
        /// </summary>
        static SqlParameter Out(string name, SqlDbType type, int size = 0) =>
            new SqlParameter(name, type, size) { Direction = ParameterDirection.Output };

        [Fact]
        public void ExcuteSql_sends_a_batch_or_with_parameters_sp_executesql_and_returns_the_rows_affected()
        {
            // Rows(3) sets the affected-row count the server reports, which ExcuteSql returns.
            db.On("update House").Rows(3);
            Assert.Equal(3, MultiDBHelperSQL<House>.ExcuteSql("update House set Sold=1", remy));
            Request batch = db.Last();
            Assert.Equal((RequestKind.Batch, "update House set Sold=1"), (batch.Kind, batch.Text));
            // The "remy" city connects as user app on the port taken from the defaultIP setting.
            Assert.Equal(("remy", "app", 14330), (batch.Database, batch.User, batch.Port));

            db.On("insert into House").Rows(1);
            Assert.Equal(1, MultiDBHelperSQL<House>.ExcuteSql("insert into House (Name,Area) values (@name,@area)", remy,
                new SqlParameter("@name", "东湖"), new SqlParameter("@area", 88.5)));
            Request insert = db.Last();
            // As soon as parameters are given, the same method switches to sp_executesql. It sends
            // the SQL text unchanged and the parameters in the order given.
            Assert.Equal(("sp_executesql", "insert into House (Name,Area) values (@name,@area)"), (insert.Procedure, insert.Text));
            Assert.Equal(new object[] { "@name", "东湖", "@area", 88.5 }, insert.Params.SelectMany(p => new[] { p.Name, p.Value }));
        }

        [Fact]
        public void ExcuteQuery_maps_each_row_onto_the_model_with_and_without_parameters()
        {
            // The second row has a null Name and the decimal 3, to show how nulls and decimals are
            // mapped.
            db.On("from House").Table(HouseColumns, EastLake, new object[] { 2, null, 0L, 0.0, 3m, Built, false });

            IList<House> all = MultiDBHelperSQL<House>.ExcuteQuery("select * from House", remy);
            Assert.Equal(RequestKind.Batch, db.Last().Kind);
            House h = all[0];
            Assert.Equal((1, "东湖", 12L, 88.5, "120.5", Built, true), (h.ID, h.Name, h.Views, h.Area, h.Price, h.Built, h.Sold));
            // A null column leaves the string property null, and the decimal 3 becomes the string
            // "3".
            Assert.Equal((2, null, "3"), (all[1].ID, all[1].Name, all[1].Price));

            Assert.Equal(2, MultiDBHelperSQL<House>.ExcuteQuery("select * from House where ID>@id", remy, new SqlParameter("@id", 1)).Count);
            // The parameter declaration is inferred from the value type, so the int 1 is declared
            // as "@id int".
            Assert.Equal(("sp_executesql", "@id int", 1), (db.Last().Procedure, db.Last().Declarations, db.Last()["@id"]));
        }

        [Fact]
        public void GetTable_returns_a_DataTable_whose_columns_have_the_CLR_types_of_the_values()
        {
            // A Memo column with only a null value is added to see which column type results.
            db.On("from House").Table(HouseColumns.Concat(new[] { "Memo" }).ToArray(), EastLake.Concat(new object[] { null }).ToArray());
            DataTable t = MultiDBHelperSQL<House>.GetTable("select * from House where Name like @name", remy, new SqlParameter("@name", "%湖%"));
            Assert.Equal(new[] { typeof(int), typeof(string), typeof(long), typeof(double), typeof(decimal), typeof(DateTime), typeof(bool), typeof(string) },
                t.Columns.Cast<DataColumn>().Select(c => c.DataType));
            // The null comes back as DBNull.Value, and the other values keep their types
            // unchanged.
            Assert.Equal(EastLake.Concat(new object[] { DBNull.Value }), t.Rows[0].ItemArray);
            Assert.Equal("%湖%", db.Last()["name"]);
        }

        [Fact]
        public void ExcuteProcedure_sends_each_parameter_with_its_type_and_fills_the_output_parameters()
        {
            db.On("Proc_SaveHouse").Output("@msg", "保存成功");
            // The output parameters declare their own types, and the request sends those types as
            // given.
            SqlParameter msg = Out("@msg", SqlDbType.VarChar, 50), code = Out("@code", SqlDbType.Int);
            MultiDBHelperSQL<House>.ExcuteProcedure("Proc_SaveHouse", remy, new IDataParameter[] {
                new SqlParameter("@id", 7), new SqlParameter("@views", 12L), new SqlParameter("@name", "东湖"),
                new SqlParameter("@memo", SqlDbType.VarChar, 20) { Value = "南向" }, new SqlParameter("@area", 88.5),
                new SqlParameter("@price", 120.50m), new SqlParameter("@built", Built), new SqlParameter("@sold", true),
                new SqlParameter("@none", DBNull.Value), new SqlParameter("@unset", (object)null), msg, code });

            Request q = db.Last("Proc_SaveHouse");
            // Every output parameter, and every input holding DBNull or null, arrives with no
            // value.
            Assert.Equal(new object[] { 7, 12L, "东湖", "南向", 88.5, 120.50m, Built, true, null, null, null, null }, q.Params.Select(p => p.Value));
            // Sizes come from the values: the two-character string gives nvarchar(2), 120.50m
            // gives decimal(5,2), and a null or DBNull value gives nvarchar(1). An explicit size
            // such as varchar(20) is kept.
            Assert.Equal(new[] { "int", "bigint", "nvarchar(2)", "varchar(20)", "float", "decimal(5,2)", "datetime", "bit", "nvarchar(1)", "nvarchar(1)", "varchar(50)", "int" },
                q.Params.Select(p => p.Type));
            Assert.Equal(new[] { "@msg", "@code" }, q.Params.Where(p => p.Output).Select(p => p.Name));
            Assert.Equal(new[] { "@unset" }, q.Params.Where(p => p.Default).Select(p => p.Name)); // a null Value is sent as DEFAULT
            // The @msg reply is written back into the caller's SqlParameter object.
            Assert.Equal("保存成功", msg.Value);
            Assert.Equal(DBNull.Value, code.Value); // an output the reply does not name comes back NULL, as from SQL Server
        }

        [Fact]
        public void ExcuteProcedureNonQuery_returns_the_rows_affected_and_the_return_status()
        {
            // The reply reports 2 affected rows and a return status of 5.
            db.On("Proc_DelHouse").Rows(2).Return(5);
            var ret = new SqlParameter("@RETURN_VALUE", SqlDbType.Int) { Direction = ParameterDirection.ReturnValue };
            // The result is the affected-row count, while the status reaches the caller only
            // through the ReturnValue parameter.
            Assert.Equal(2, MultiDBHelperSQL<House>.ExcuteProcedureNonQuery("Proc_DelHouse", remy, new IDataParameter[] { new SqlParameter("@id", 7), ret }));
            Assert.Equal(5, ret.Value);
            Assert.Equal(new[] { "@id" }, db.Last("Proc_DelHouse").Params.Select(p => p.Name)); // the return value is not sent
        }

        [Fact]
        public void ExcuteProcedureQuery_maps_the_rows_and_fills_the_paging_outputs()
        {
            // Replies chain, so one procedure call yields a result set and two output values.
            db.On("Proc_HouseList").Table(HouseColumns, EastLake).Output("@iPages", 3).Output("@iCounts", 25);
            SqlParameter pages = Out("@iPages", SqlDbType.Int), counts = Out("@iCounts", SqlDbType.Int);
            IList<House> list = MultiDBHelperSQL<House>.ExcuteProcedureQuery("Proc_HouseList", remy, new SqlParameter("@iNowPage", 1), pages, counts);
            Assert.Equal(("东湖", "120.5"), (list.Single().Name, list.Single().Price));
            Assert.Equal((3, 25), (pages.Value, counts.Value));
            // The paging outputs are sent flagged as output with no value, after the input
            // @iNowPage.
            Assert.Equal(new object[] { "@iNowPage", 1, false, "@iPages", null, true, "@iCounts", null, true },
                db.Last("Proc_HouseList").Params.SelectMany(p => new[] { p.Name, p.Value, p.Output }));
        }

        [Fact]
        public void GetMultiDataTable_and_GetMultiDataTable2_fill_a_DataSet_with_each_result_set()
        {
            // Two result sets come back in one reply; the second holds two rows.
            db.On("Proc_Summary").Table(new[] { "Total" }, new object[] { 25 }).Table(new[] { "Name" }, new object[] { "东湖" }, new object[] { "西湖" });
            DataSet byProc = MultiDBHelperSQL<House>.GetMultiDataTable("Proc_Summary", remy, new IDataParameter[] { new SqlParameter("@deptId", 3) });
            // Each result set becomes its own table, in the order the server sent them.
            Assert.Equal((25, "西湖"), (byProc.Tables[0].Rows[0]["Total"], byProc.Tables[1].Rows[1]["Name"]));
            Assert.Equal(3, db.Last("Proc_Summary")["@deptId"]);

            // GetMultiDataTable2 runs SQL text holding two statements instead of a procedure name,
            // and still gets one table per statement.
            string sql = "select count(*) Total from House where DeptID=@deptId; select Name from House where DeptID=@deptId";
            db.On(sql).Table(new[] { "Total" }, new object[] { 2 }).Table(new[] { "Name" }, new object[] { "东湖" });
            DataSet byText = MultiDBHelperSQL<House>.GetMultiDataTable2(sql, remy, new IDataParameter[] { new SqlParameter("@deptId", 3) });
            Assert.Equal(new[] { 1, 1 }, byText.Tables.Cast<DataTable>().Select(t => t.Rows.Count));
            Assert.Equal((sql, 3), (db.Last().Text, db.Last()["@deptId"]));
        }

        [Fact]
        public void ExecuteScalar_returns_the_first_value_or_null_without_a_row()
        {
            db.On("select count(*)").Table(new[] { "" }, new object[] { 25 });
            Assert.Equal(25, MultiDBHelperSQL<House>.ExecuteScalar("select count(*) from House where DeptID=@deptId", remy, new IDataParameter[] { new SqlParameter("@deptId", 3) }));
            Assert.Equal(3, db.Last()["@deptId"]);

            // No reply is registered for this text, so there is no row and the scalar is null.
            Assert.Null(MultiDBHelperSQL<House>.ExecuteScalar("select Name from House where ID=0", remy));
            Assert.Equal(RequestKind.Batch, db.Last().Kind);
        }

        [Fact]
        public void The_sjl_database_connects_through_main1_as_user_sjl_to_the_fzzs_port()
        {
            // The FZREMY city connects as user sjl on the port taken from the fzzs setting, not on
            // the defaultIP port.
            MultiDBHelperSQL<House>.ExcuteSql("update Fang set Sold=1", StandIn.City("FZREMY"));
            Request q = db.Last();
            Assert.Equal(("FZREMY", "sjl", 14331), (q.Database, q.User, q.Port));
        }

        [Fact]
        public void A_server_error_comes_back_as_an_Exception_with_the_SqlException_message()
        {
            db.On("Proc_SaveHouse").Error("名称重复");
            // The server error comes back as a plain Exception rather than a SqlException, with
            // the message text kept.
            var e = Assert.Throws<Exception>(() => MultiDBHelperSQL<House>.ExcuteProcedure("Proc_SaveHouse", remy, new IDataParameter[0]));
            Assert.Equal("名称重复\n名称重复", e.Message); // Mono's SqlException.Message repeats each error after the joined ones
        }

        [Theory, InlineData(true), InlineData(false)]
        public void A_TransactionScope_wraps_the_call_in_BEGIN_and_COMMIT_or_ROLLBACK(bool complete)
        {
            // The scope's Dispose throws here, so the exception is recorded to check the requests
            // the server got first.
            Exception e = Record.Exception(() =>
            {
                using (var scope = new TransactionScope())
                {
                    MultiDBHelperSQL<House>.ExcuteSql("update House set Sold=1", remy);
                    if (complete) scope.Complete();
                }
            });
            // The update is enclosed by BEGIN and then COMMIT when Complete was called, or
            // ROLLBACK when it was not.
            Assert.Equal(new[] { "BEGIN TRANSACTION", "update House set Sold=1", complete ? "COMMIT TRANSACTION" : "ROLLBACK TRANSACTION" },
                db.Requests.Select(r => r.Text));
            // BEGIN goes out before any transaction exists and carries 0. The update and the
            // closing request carry the transaction id the server handed out.
            Assert.Equal(new[] { 0, db.Requests[1].Transaction, db.Requests[1].Transaction }, db.Requests.Select(r => r.Transaction));
            Assert.NotEqual(0, db.Requests[1].Transaction);
            // Mono's System.Transactions rolls back the connection's clone of the transaction when it lets go of it at the end,
            // so the scope's Dispose throws after the COMMIT or ROLLBACK went out.
            Assert.IsType(complete ? typeof(TransactionAbortedException) : typeof(ObjectDisposedException), e);
        }
    }
}
