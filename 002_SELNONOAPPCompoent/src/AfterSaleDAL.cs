/*
 * Runs the after-sale stored procedures through static methods. Two readers turn result sets into
 * domain models, and a set of afterSaleSubmit overloads, one for each step model type (A01–A12,
 * B01–B03, C01–C07, D01–D03), each write one workflow step. Every method builds a SqlParameter
 * array and passes it, with a procedure name and the caller's city string, to MultiDBHelperSQL. It
 * then reads either tables from the returned DataSet or output values from that same array. In
 * every submit overload the after-sale ID sits at index 0 and a 50-character @mess output sits at
 * index 1, and @mess's text is the return value. Some overloads also return phone numbers, names
 * or an ID through extra output parameters read back by fixed index. No state is kept between
 * calls.
 */
using SELNONO.APP.Domain;
using SELNONO.APP.DBUtility;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace SELNONO.APP.Compoent
{
    /// <summary>
    /// 售后数据处理类
    /// </summary>
    public class AfterSaleDAL
    {
        /// <summary>
        /// 获取售后件个数
        /// </summary>
        /// <returns></returns>
        public static IList<AfterSaleModel> getAfterSaleList(int emplId, int isLimit, out AfterSaleModel limit, string city)
        {

            // Both values go in as inputs; @IsLimit is also tested again below, so the same flag
            // shapes both what the procedure returns and how the result is mapped.
            SqlParameter[] parameters = new SqlParameter[]{
              new SqlParameter("@EmplID",emplId),
               new SqlParameter("@IsLimit",isLimit),
            };
            // An out parameter must be assigned on every path, so limit starts as a blank model;
            // when the limit branch is not taken, for example with isLimit = 0, the caller gets
            // this non-null empty model.
            limit = new AfterSaleModel();
            // The list likewise starts empty, so in the limit branch the caller receives an empty
            // list rather than null.
            IList<AfterSaleModel> list = new List<AfterSaleModel>();
            // Only the first table of the result is read, and Tables[0] is indexed without a count
            // check, so the procedure must return at least one table.
            DataSet ds = MultiDBHelperSQL<AfterSaleModel>.GetMultiDataTable("Proc_AfterSaleList", city, parameters);
            // One table yields two result shapes. With isLimit = 1 and, say, 3 rows, only row 0 is
            // mapped into limit and the returned list stays empty. With isLimit = 0, or with
            // isLimit = 1 and 0 rows, the else branch maps the whole table and limit stays blank.
            if (isLimit == 1 && ds.Tables[0].Rows.Count > 0)
            {
                // Rows after the first are ignored in this branch.
                limit = ModelConvertHelper<AfterSaleModel>.ConvertToModel(ds.Tables[0].Rows[0]);
            }
            else
            {
                // Each row of table 0 is converted into one AfterSaleModel in the returned list.
                list = ModelConvertHelper<AfterSaleModel>.ConvertToModelList(ds.Tables[0]);
            }
            // In the limit case the data leaves only through the out parameter; the returned list
            // then carries nothing.
            return list;
        }
        /// <summary>
        /// 获取售后件详情
        /// </summary>
        /// <param name="contId"></param>
        public static AfterSaleDetail getAfterSaleDetail(int afterSaleId, out IList<AfterSaleBZ> bzList, out IList<FJInfo> fjInfo, string proceCode, int contId, string city)
        {
            // The record is picked by the after-sale ID, the process code string and @ContId, all
            // sent as plain inputs.
            SqlParameter[] parameters = new SqlParameter[]{
             new SqlParameter("@AfterSaleID",afterSaleId),
             new SqlParameter("@ProceCode",proceCode),
              new SqlParameter("@ContId",contId),
            };
            // The tables are read by position, so the order of the procedure's result sets defines
            // the mapping: table 0 holds attachments, table 1 the detail row, and an optional
            // table 2 fills bzList.
            DataSet ds = MultiDBHelperSQL<AfterSaleModel>.GetMultiDataTable("Proc_AfterSaleDetail", city, parameters);
            // The detail starts as an empty model, so the caller still gets a non-null object when
            // table 1 has no rows.
            AfterSaleDetail model = new AfterSaleDetail();
            // Both out lists are assigned before anything is read, which satisfies the out rule;
            // bzList keeps this empty list unless a third table arrives.
            bzList = new List<AfterSaleBZ>();
            fjInfo = new List<FJInfo>();
            // Table 0 is mapped unconditionally, so the procedure must return it on every call,
            // even when it has no rows.
            fjInfo = ModelConvertHelper<FJInfo>.ConvertToModelList(ds.Tables[0]); //表一:附件信息
            // Tables[1] is indexed without a count check, so at least two tables are required;
            // only its first row is used for the detail.
            if (ds.Tables[1].Rows.Count > 0)
            {
                model = ModelConvertHelper<AfterSaleDetail>.ConvertToModel(ds.Tables[1].Rows[0]);//表二:业务相关信息
            }
            // The third table is optional. With exactly 3 tables it fills bzList; with 2 tables
            // the list stays empty. Because the test is equality and not "at least 3", a result
            // with 4 tables also leaves bzList empty.
            if (ds.Tables.Count == 3)
            {
                bzList = ModelConvertHelper<AfterSaleBZ>.ConvertToModelList(ds.Tables[2]);
            }
            // Attachments and the table-2 list go back through out parameters; only the detail
            // model is the return value.
            return model;
        }
        /// <summary>
        /// 售后提交（A01 侦查期申请线下面签）
        /// </summary>
        /// <param name="model"></param>
        public static string afterSaleSubmit(AfterSaleSubmitA01Model model, string city)
        {
            // Inputs are copied field by field from the A01 model. Each name has to match a
            // parameter the procedure declares. Position in the array matters only for entries
            // that are later read by index, here @mess at 1.
            SqlParameter[] parameters = new SqlParameter[]{
             new SqlParameter("@AfterSaleID",model.AfterSaleID),
             new SqlParameter("@mess",SqlDbType.VarChar,50),
             new SqlParameter("@EmplId",model.EmplId),
               new SqlParameter("@qyrq",model.qyrq),
                 new SqlParameter("@ajzyId",model.ajzyId),
                   new SqlParameter("@Cjje",model.Cjje),
                     new SqlParameter("@Dkje",model.Dkje),
                       new SqlParameter("@wylx",model.wylx),
                         new SqlParameter("@fwyt",model.fwyt),
                           new SqlParameter("@zxqk",model.zxqk),
                             new SqlParameter("@BuildAge",model.BuildAge),
                               new SqlParameter("@BankID",model.BankID),
                                 new SqlParameter("@Bank",model.Bank),
                                 new SqlParameter("@HouseForm",model.HouseForm),
                                   new SqlParameter("@LandType",model.LandType),
                                     new SqlParameter("@HouseStru",model.HouseStru),
                                   new SqlParameter("@Kind",model.kind),
                             new SqlParameter("@Zzzx",model.Zzzx),
                                 new SqlParameter("@Zzyy",model.Zzyy),
                                   new SqlParameter("@EmplName",model.EmplName),
                                    new SqlParameter("@ContID",model.ContID)
            };
            // @mess was created with a type and a size of 50 but no value; switching it to Output
            // is what lets the procedure write a message back, and that size caps the returned
            // text at 50 characters.
            parameters[1].Direction = ParameterDirection.Output;//消息提示
            // The return value of ExcuteProcedure is not used; the outcome of the step is learned
            // only from the output parameter afterwards.
            MultiDBHelperSQL<FJInfo>.ExcuteProcedure("Proc_AfterSaleSubmitA01", city, parameters);
            // Output values are filled in on the parameter objects only once execution completes,
            // so this read must come after the call; a DBNull value turns into an empty string
            // through ToString.
            return parameters[1].Value.ToString();
        }
        /// <summary>
        /// 售后提交（A02 法务调查审批线下面签）
        /// </summary>
        /// <param name="model"></param>
        public static string afterSaleSubmit(AfterSaleSubmitA02Model model, string city)
        {
            // Same layout as A01, with the after-sale ID at 0 and @mess at 1. All five owner
            // name/ID pairs are always sent, exactly as they stand on the model, whatever number
            // of them the step actually uses.
            SqlParameter[] parameters = new SqlParameter[]{
             new SqlParameter("@AfterSaleID",model.AfterSaleID),
             new SqlParameter("@mess",SqlDbType.VarChar,50),
             new SqlParameter("@EmplId",model.EmplId),
                 new SqlParameter("@ajzyId",model.ajzyId),
                   new SqlParameter("@Shjbrid",model.Shjbrid),
                     new SqlParameter("@Szrs",model.Szrs),
                       new SqlParameter("@sqdkje",model.sqdkje),
                         new SqlParameter("@sqdknx",model.sqdknx),
                           new SqlParameter("@Rate",model.Rate),
                             new SqlParameter("@hktype",model.hktype),
                               new SqlParameter("@Owner1",model.Owner1),
                                 new SqlParameter("@Owner1ID",model.Owner1ID),
                                 new SqlParameter("@Owner2",model.Owner2),
                                   new SqlParameter("@Owner2ID",model.Owner2ID),
                                     new SqlParameter("@Owner3",model.Owner3),
                                     new SqlParameter("@Owner3ID",model.Owner3ID),
                                     new SqlParameter("@Owner4",model.Owner4),
                                     new SqlParameter("@Owner4ID",model.Owner4ID),
                                     new SqlParameter("@Owner5",model.Owner5),
                                     new SqlParameter("@Owner5ID",model.Owner5ID),
                                   new SqlParameter("@Kind",model.kind),
                             new SqlParameter("@Zzzx",model.Zzzx),
                                 new SqlParameter("@Zzyy",model.Zzyy),
                                   new SqlParameter("@EmplName",model.EmplName),
                                   new SqlParameter("@ContID",model.ContID)
            };
            // Only index 1 becomes an output; every other entry stays an input, so nothing else is
            // read back from this step.
            parameters[1].Direction = ParameterDirection.Output;//消息提示
            // The A02 procedure receives @Shjbrid, @Szrs and the loan fields together with the
            // shared trailing fields in one call.
            MultiDBHelperSQL<FJInfo>.ExcuteProcedure("Proc_AfterSaleSubmitA02", city, parameters);
            // The message string is the only result of this overload.
            return parameters[1].Value.ToString();
        }
        /// <summary>
        /// 售后提交（A03 法务上报面签结果）
        /// </summary>
        /// <param name="model"></param>
        public static string afterSaleSubmit(AfterSaleSubmitA03Model model, string city)
        {
            // Besides the step fields @bqtime, @CheckKind and @Qszl, this overload carries the
            // tail Kind, Zzzx, Zzyy, EmplName and ContID that recurs in many submit overloads, so
            // changing that shared set means editing each overload that carries it.
            SqlParameter[] parameters = new SqlParameter[]{
             new SqlParameter("@AfterSaleID",model.AfterSaleID),
             new SqlParameter("@mess",SqlDbType.VarChar,50),
             new SqlParameter("@EmplId",model.EmplId),
                 new SqlParameter("@ajzyId",model.ajzyId),
                   new SqlParameter("@bqtime",model.bqtime),
                     new SqlParameter("@CheckKind",model.CheckKind),
                       new SqlParameter("@Qszl",model.Qszl),
                   new SqlParameter("@Kind",model.kind),
                             new SqlParameter("@Zzzx",model.Zzzx),
                                 new SqlParameter("@Zzyy",model.Zzyy),
                                   new SqlParameter("@EmplName",model.EmplName),
                                   new SqlParameter("@ContID",model.ContID)
            };
            // Keeping @mess at index 1 is what lets this line and the read below address it by
            // position; inserting an entry before it would break both.
            parameters[1].Direction = ParameterDirection.Output;//消息提示
            MultiDBHelperSQL<FJInfo>.ExcuteProcedure("Proc_AfterSaleSubmitA03", city, parameters);
            // The message text comes back as the overload's result.
            return parameters[1].Value.ToString();
        }
        /// <summary>
        /// 售后提交（A04 法务评估（面签前自贷））
        /// </summary>
        /// <param name="model"></param>
        public static string afterSaleSubmit(AfterSaleSubmitA04Model model, string city)
        {
            // The fields from @pgID to @Pgdkje are specific to this step; the rest follows the
            // shared A-series pattern with @ajzyId and the common tail.
            SqlParameter[] parameters = new SqlParameter[]{
             new SqlParameter("@AfterSaleID",model.AfterSaleID),
             new SqlParameter("@mess",SqlDbType.VarChar,50),
                  new SqlParameter("@EmplId",model.EmplId),
                 new SqlParameter("@ajzyId",model.ajzyId),
                   new SqlParameter("@pgID",model.pgID),
                     new SqlParameter("@pgdw",model.pgdw),
                       new SqlParameter("@pgresult",model.pgresult),
                         new SqlParameter("@pgnote",model.pgnote),
                           new SqlParameter("@pgprice",model.pgprice),
                             new SqlParameter("@Pgdkje",model.Pgdkje),
                        new SqlParameter("@Kind",model.kind),
                             new SqlParameter("@Zzzx",model.Zzzx),
                                 new SqlParameter("@Zzyy",model.Zzyy),
                                   new SqlParameter("@EmplName",model.EmplName),
                                   new SqlParameter("@ContID",model.ContID)
            };
            // As in the other overloads, the output slot has to be marked before the procedure
            // runs, or no message would come back.
            parameters[1].Direction = ParameterDirection.Output;//消息提示
            MultiDBHelperSQL<FJInfo>.ExcuteProcedure("Proc_AfterSaleSubmitA04", city, parameters);
            // The returned string is the text the A04 procedure assigned to @mess.
            return parameters[1].Value.ToString();
        }
        /// <summary>
        /// 售后提交（A05 提交征信时上传共有人）
        /// </summary>
        /// <param name="model"></param>
        public static string afterSaleSubmit(AfterSaleSubmitA05Model model, string city)
        {
            // @Zjrs and the five owner pairs are passed independently and exactly as set on the
            // model; this method does not relate the count to how many pairs are filled.
            SqlParameter[] parameters = new SqlParameter[]{
             new SqlParameter("@AfterSaleID",model.AfterSaleID),
             new SqlParameter("@mess",SqlDbType.VarChar,50),
                  new SqlParameter("@EmplId",model.EmplId),
                 new SqlParameter("@ajzyId",model.ajzyId),
                   new SqlParameter("@Zjrs",model.Zjrs),
                     new SqlParameter("@Owner1",model.Owner1),
                       new SqlParameter("@Owner1ID",model.Owner1ID),
                         new SqlParameter("@Owner2",model.Owner2),
                           new SqlParameter("@Owner2ID",model.Owner2ID),
                             new SqlParameter("@Owner3",model.Owner3),
                                 new SqlParameter("@Owner3ID",model.Owner3ID),
                                 new SqlParameter("@Owner4",model.Owner4),
                                 new SqlParameter("@Owner4ID",model.Owner4ID),
                                 new SqlParameter("@Owner5",model.Owner5),
                                     new SqlParameter("@Owner5ID",model.Owner5ID),
                        new SqlParameter("@Kind",model.kind),
                             new SqlParameter("@Zzzx",model.Zzzx),
                                 new SqlParameter("@Zzyy",model.Zzyy),
                                   new SqlParameter("@EmplName",model.EmplName),
                                   new SqlParameter("@ContID",model.ContID)
            };
            // The message slot is the only output here; owner details travel only inward.
            parameters[1].Direction = ParameterDirection.Output;//消息提示
            MultiDBHelperSQL<FJInfo>.ExcuteProcedure("Proc_AfterSaleSubmitA05", city, parameters);
            // The procedure's text in @mess becomes the result.
            return parameters[1].Value.ToString();
        }
        /// <summary>
        /// 售后提交（A06 征信查询时间回填（面签后））
        /// </summary>
        /// <param name="model"></param>
        public static string afterSaleSubmit(AfterSaleSubmitA06Model model, string city)
        {
            // @xKind is sent as a separate input next to @Kind; both come straight from the model
            // without any mapping.
            SqlParameter[] parameters = new SqlParameter[]{
             new SqlParameter("@AfterSaleID",model.AfterSaleID),
             new SqlParameter("@mess",SqlDbType.VarChar,50),
                  new SqlParameter("@EmplId",model.EmplId),
                 new SqlParameter("@ajzyId",model.ajzyId),
                   new SqlParameter("@bcdata",model.bcdata),
                     new SqlParameter("@xKind",model.xKind),
                             new SqlParameter("@Kind",model.kind),
                             new SqlParameter("@Zzzx",model.Zzzx),
                                 new SqlParameter("@Zzyy",model.Zzyy),
                                   new SqlParameter("@EmplName",model.EmplName),
                                   new SqlParameter("@ContID",model.ContID)
            };
            // Only @mess is switched to output for this backfill step.
            parameters[1].Direction = ParameterDirection.Output;//消息提示
            MultiDBHelperSQL<FJInfo>.ExcuteProcedure("Proc_AfterSaleSubmitA06", city, parameters);
            // The result is the procedure's message.
            return parameters[1].Value.ToString();
        }
        /// <summary>
        /// 售后提交（A07 自贷银行反馈面签结果）
        /// </summary>
        /// <param name="model"></param>
        public static string afterSaleSubmit(AfterSaleSubmitA07Model model, out string ownerTel, out string custoTel, string city)
        {
            // This overload has three outputs: @mess at 1, @OwnerTel at 19 and @CustoTel at 20,
            // each created with a type and size but no value. Counting from 0, the inputs
            // AfterSaleID through ContID take positions 0 and 2–18. Adding or removing any entry
            // before index 19 shifts the two phone slots, and the reads below would then hit the
            // wrong parameters.
            SqlParameter[] parameters = new SqlParameter[]{
             new SqlParameter("@AfterSaleID",model.AfterSaleID),
             new SqlParameter("@mess",SqlDbType.VarChar,50),
             new SqlParameter("@EmplId",model.EmplId),
                 new SqlParameter("@ajzyId",model.ajzyId),
                   new SqlParameter("@Shjbrid",model.Shjbrid),
                     new SqlParameter("@zsdkje",model.zsdkje),
                       new SqlParameter("@zsdknx",model.zsdknx),
                         new SqlParameter("@zsdkll",model.zsdkll),
                           new SqlParameter("@zsrate",model.zsrate),
                             new SqlParameter("@jkr",model.jkr),
                                 new SqlParameter("@Dyr",model.Dyr),
                                 new SqlParameter("@FailReason",model.FailReason),
                                 new SqlParameter("@zsresult",model.zsresult),
                                 new SqlParameter("@xKind",model.xKind),
                                 new SqlParameter("@Kind",model.kind),
                             new SqlParameter("@Zzzx",model.Zzzx),
                                 new SqlParameter("@Zzyy",model.Zzyy),
                                 new SqlParameter("@EmplName",model.EmplName),
                                 new SqlParameter("@ContID",model.ContID),
                                 new SqlParameter("@OwnerTel",SqlDbType.VarChar,40),
                                   new SqlParameter("@CustoTel",SqlDbType.VarChar,40),
                                   new SqlParameter("@Szfeyq",model.Szfeyq),
                                    new SqlParameter("@Bz",model.Bz),
                                    new SqlParameter("@Zsyh",model.Zsyh),
                                    new SqlParameter("@Ajswid",model.Ajswid),
                                     new SqlParameter("@BankID",model.BankID)
            };
            parameters[1].Direction = ParameterDirection.Output;//消息提示
            // Both phone outputs are VarChar(40), so a longer value set by the procedure is
            // clipped to 40 characters.
            parameters[19].Direction = ParameterDirection.Output;//业主电话
            parameters[20].Direction = ParameterDirection.Output;//客户电话
            // The phone outputs, like @mess, hold values only after this call returns.
            MultiDBHelperSQL<FJInfo>.ExcuteProcedure("Proc_AfterSaleSubmitA07", city, parameters);
            // Both phone strings are read back by index; if the procedure leaves them unassigned
            // they arrive as DBNull and become empty strings.
            ownerTel = parameters[19].Value.ToString();
            custoTel = parameters[20].Value.ToString();
            // The message is the return value, while the two phones reach the caller through the
            // out parameters.
            return parameters[1].Value.ToString();

        }
        /// <summary>
        /// 售后提交（A08 确认提交托收任务）
        /// </summary>
        /// <param name="model"></param>
        public static string afterSaleSubmit(AfterSaleSubmitA08Model model, string city)
        {
            // This step sends no common Kind/Zzzx/Zzyy/EmplName/ContID tail; it carries @Ajswid
            // and @Qzzyid rather than @ajzyId, plus the two step fields @qdyhtr and @qdyhttime.
            SqlParameter[] parameters = new SqlParameter[]{
             new SqlParameter("@AfterSaleID",model.AfterSaleID),
             new SqlParameter("@mess",SqlDbType.VarChar,50),
                  new SqlParameter("@EmplId",model.EmplId),
                 new SqlParameter("@Ajswid",model.Ajswid),
                   new SqlParameter("@Shjbrid",model.Shjbrid),
                     new SqlParameter("@qdyhtr",model.qdyhtr),
                       new SqlParameter("@Qzzyid",model.Qzzyid),
                         new SqlParameter("@qdyhttime",model.qdyhttime)
            };
            // @mess at index 1 is again the sole output.
            parameters[1].Direction = ParameterDirection.Output;//消息提示
            MultiDBHelperSQL<FJInfo>.ExcuteProcedure("Proc_AfterSaleSubmitA08", city, parameters);
            // Returns the A08 procedure's message.
            return parameters[1].Value.ToString();

        }
        /// <summary>
        /// 售后提交（A09 确认托收反馈信息）
        /// </summary>
        public static string afterSaleSubmit(AfterSaleSubmitA09Model model, string city)
        {
            // The inputs are the same as in A08 except that the step fields are @dyzljsr and
            // @dyzljstime.
            SqlParameter[] parameters = new SqlParameter[]{
             new SqlParameter("@AfterSaleID",model.AfterSaleID),
             new SqlParameter("@mess",SqlDbType.VarChar,50),
                  new SqlParameter("@EmplId",model.EmplId),
                 new SqlParameter("@Ajswid",model.Ajswid),
                   new SqlParameter("@Shjbrid",model.Shjbrid),
                       new SqlParameter("@Qzzyid",model.Qzzyid),
                   new SqlParameter("@dyzljsr",model.dyzljsr),
                     new SqlParameter("@dyzljstime",model.dyzljstime)
            };
            // Only the message comes back from this confirmation.
            parameters[1].Direction = ParameterDirection.Output;//消息提示
            MultiDBHelperSQL<FJInfo>.ExcuteProcedure("Proc_AfterSaleSubmitA09", city, parameters);
            // The message is the result.
            return parameters[1].Value.ToString();

        }
        /// <summary>
        ///售后提交（A10 等抵押办理回核通知）
        /// </summary>
        /// <param name="model"></param>
        public static string afterSaleSubmit(AfterSaleSubmitA10Model model, string city)
        {
            // Six entries in all: four inputs identify the record and people, @dyzlhyhtime carries
            // the step value, and @mess returns text.
            SqlParameter[] parameters = new SqlParameter[]{
             new SqlParameter("@AfterSaleID",model.AfterSaleID),
             new SqlParameter("@mess",SqlDbType.VarChar,50),
                  new SqlParameter("@EmplId",model.EmplId),
                 new SqlParameter("@ajzyId",model.ajzyId),
                   new SqlParameter("@Shjbrid",model.Shjbrid),
                     new SqlParameter("@dyzlhyhtime",model.dyzlhyhtime)

            };
            // The single output is again at index 1.
            parameters[1].Direction = ParameterDirection.Output;//消息提示
            MultiDBHelperSQL<FJInfo>.ExcuteProcedure("Proc_AfterSaleSubmitA10", city, parameters);
            // Returns the message set by the A10 procedure.
            return parameters[1].Value.ToString();
        }
        /// <summary>
        /// 售后提交(A11 待收预告（抵押权证收到，还不够四件套）)
        /// </summary>
        /// <param name="model"></param>
        public static string afterSaleSubmit(AfterSaleSubmitA11Model model, out string ownerTel, out string custoTel, out string shjbrID, string city)
        {
            // Outputs sit at 1 (@mess), 8 (@OwnerTel), 9 (@CustoTel) and 10 (@ReturnShjbrID). The
            // input @Shjbrid comes after them at index 11, so it is distinct from the returned ID,
            // and appending new inputs at the end leaves the output indexes intact.
            SqlParameter[] parameters = new SqlParameter[]{
             new SqlParameter("@AfterSaleID",model.AfterSaleID),
             new SqlParameter("@mess",SqlDbType.VarChar,50),
             new SqlParameter("@EmplId",model.EmplId),
                 new SqlParameter("@ajzyId",model.ajzyId),
                   new SqlParameter("@syyg",model.syyg),
                     new SqlParameter("@myhkrq",model.myhkrq),
                       new SqlParameter("@fktime",model.fktime),
                             new SqlParameter("@ContID",model.ContID),
                                 new SqlParameter("@OwnerTel",SqlDbType.VarChar,40),
                                   new SqlParameter("@CustoTel",SqlDbType.VarChar,40),
                                    new SqlParameter("@ReturnShjbrID",SqlDbType.Int),
                                    new SqlParameter("@Shjbrid",model.Shjbrid)

            };
            parameters[1].Direction = ParameterDirection.Output;//消息提示
            parameters[8].Direction = ParameterDirection.Output;//业主电话
            parameters[9].Direction = ParameterDirection.Output;//客户电话
            // @ReturnShjbrID is an Int output with no size; the read below turns it into its
            // decimal text, for example 1024 becomes "1024".
            parameters[10].Direction = ParameterDirection.Output;
            // All four outputs are filled only once the procedure finishes.
            MultiDBHelperSQL<FJInfo>.ExcuteProcedure("Proc_AfterSaleSubmitA11", city, parameters);
            // Reads happen by index, so they depend on the positions fixed in the array above.
            ownerTel = parameters[8].Value.ToString();
            custoTel = parameters[9].Value.ToString();
            // The returned ID reaches the caller as a string even though the parameter is Int;
            // DBNull would give an empty string.
            shjbrID = parameters[10].Value.ToString();
            // The message is returned and the other three values go out through the out
            // parameters.
            return parameters[1].Value.ToString();
        }
        /// <summary>
        /// 售后提交（A12 客户领取原件）
        /// </summary>
        /// <param name="model"></param>
        public static string afterSaleSubmit(AfterSaleSubmitA12Model model, string city)
        {
            // @zllqr and @khlqzltime are the step fields; like A08 and A09, this step identifies
            // the record with @Ajswid instead of @ajzyId.
            SqlParameter[] parameters = new SqlParameter[]{
             new SqlParameter("@AfterSaleID",model.AfterSaleID),
             new SqlParameter("@mess",SqlDbType.VarChar,50),
             new SqlParameter("@EmplId",model.EmplId),
                 new SqlParameter("@Ajswid",model.Ajswid),
                   new SqlParameter("@Shjbrid",model.Shjbrid),
                     new SqlParameter("@zllqr",model.zllqr),
                       new SqlParameter("@khlqzltime",model.khlqzltime)
            };
            // The message slot is the only output for this pickup step.
            parameters[1].Direction = ParameterDirection.Output;//消息提示

            // A12 is sent under the same helper call shape as all other submits.
            MultiDBHelperSQL<FJInfo>.ExcuteProcedure("Proc_AfterSaleSubmitA12", city, parameters);
            // Returns the procedure's message.
            return parameters[1].Value.ToString();
        }

        /// <summary>
        /// 售后提交（B01 还款明细与客户沟通处理）
        /// </summary>
        /// <param name="model"></param>
        public static string afterSaleSubmit(AfterSaleSubmitB01Model model, string city)
        {
            // B01 sends a wide set of repayment fields, from @yyhktime to @FinishTime, followed by
            // the shared Kind/Zzzx/Zzyy/EmplName/ContID tail.
            SqlParameter[] parameters = new SqlParameter[]{
             new SqlParameter("@AfterSaleID",model.AfterSaleID),
             new SqlParameter("@mess",SqlDbType.VarChar,50),
             new SqlParameter("@EmplId",model.EmplId),
                   new SqlParameter("@Shjbrid",model.Shjbrid),
                       new SqlParameter("@Qzzyid",model.Qzzyid),
                     new SqlParameter("@yyhktime",model.yyhktime),
                       new SqlParameter("@kktime",model.kktime),
                             new SqlParameter("@whje",model.whje),
                                 new SqlParameter("@zccktime",model.zccktime),
                                   new SqlParameter("@hkbank",model.hkbank),
                                    new SqlParameter("@hkzh",model.hkzh),
                                    new SqlParameter("@jyczf",model.jyczf),
                                    new SqlParameter("@czje",model.czje),
                                    new SqlParameter("@qzltime",model.qzltime),
                                     new SqlParameter("@FinishTime",model.FinishTime),
                                        new SqlParameter("@Kind",model.kind),
                             new SqlParameter("@Zzzx",model.Zzzx),
                                 new SqlParameter("@Zzyy",model.Zzyy),
                                   new SqlParameter("@EmplName",model.EmplName),
                                    new SqlParameter("@ContID",model.ContID)

            };
            // Despite the many inputs, only @mess comes back.
            parameters[1].Direction = ParameterDirection.Output;//消息提示
            MultiDBHelperSQL<FJInfo>.ExcuteProcedure("Proc_AfterSaleSubmitB01", city, parameters);
            // The message is the result.
            return parameters[1].Value.ToString();
        }
        /// <summary>
        /// 售后提交（B02 流程暂缓确认）
        /// </summary>
        /// <param name="model"></param>
        public static string afterSaleSubmit(AfterSaleSubmitB02Model model, string city)
        {
            // The smallest submit layout: three inputs identify the step, @hktime carries its
            // value, and @mess returns text.
            SqlParameter[] parameters = new SqlParameter[]{
             new SqlParameter("@AfterSaleID",model.AfterSaleID),
             new SqlParameter("@mess",SqlDbType.VarChar,50),
             new SqlParameter("@EmplId",model.EmplId),
                    new SqlParameter("@Shjbrid",model.Shjbrid),
                    new SqlParameter("@hktime",model.hktime)

            };
            // @mess remains at index 1 as in every other overload.
            parameters[1].Direction = ParameterDirection.Output;//消息提示
            MultiDBHelperSQL<FJInfo>.ExcuteProcedure("Proc_AfterSaleSubmitB02", city, parameters);
            // Returns the B02 message.
            return parameters[1].Value.ToString();
        }
        /// <summary>
        /// 售后提交（B03 发起结清早偿B）
        /// </summary>
        /// <param name="model"></param>
        public static string afterSaleSubmit(AfterSaleSubmitB03Model model, string city)
        {
            // The step fields are @qjyzlr and @qjyzltime; @Shjbrid and @Qzzyid identify the people
            // involved.
            SqlParameter[] parameters = new SqlParameter[]{
             new SqlParameter("@AfterSaleID",model.AfterSaleID),
             new SqlParameter("@mess",SqlDbType.VarChar,50),
             new SqlParameter("@EmplId",model.EmplId),
                   new SqlParameter("@Shjbrid",model.Shjbrid),
                       new SqlParameter("@Qzzyid",model.Qzzyid),
                     new SqlParameter("@qjyzlr",model.qjyzlr),
                     new SqlParameter("@qjyzltime",model.qjyzltime)

            };
            // Only the message slot is an output here.
            parameters[1].Direction = ParameterDirection.Output;//消息提示
            MultiDBHelperSQL<FJInfo>.ExcuteProcedure("Proc_AfterSaleSubmitB03", city, parameters);
            // The procedure's message is the return value.
            return parameters[1].Value.ToString();
        }
        /// <summary>
        /// 售后提交（C01 创建撤销案件）
        /// </summary>
        /// <param name="model"></param>
        public static string afterSaleSubmit(AfterSaleSubmitC01Model model, string city)
        {
            // This overload spells the parameter "@kind" in lowercase where others use "@Kind",
            // and sends @Ajzyid alongside @Shjbrid and @Qzzyid.
            SqlParameter[] parameters = new SqlParameter[]{
             new SqlParameter("@AfterSaleID",model.AfterSaleID),
             new SqlParameter("@mess",SqlDbType.VarChar,50),
             new SqlParameter("@EmplId",model.EmplId),
                   new SqlParameter("@Shjbrid",model.Shjbrid),
                       new SqlParameter("@Qzzyid",model.Qzzyid),
                     new SqlParameter("@Ajzyid",model.Ajzyid),
                     new SqlParameter("@caresult",model.caresult),
                     new SqlParameter("@canote",model.canote),
                     new SqlParameter("@catime",model.catime),
                       new SqlParameter("@kind",model.kind),
                       new SqlParameter("@Zzzx",model.Zzzx),
                           new SqlParameter("@Zzyy",model.Zzyy),
                               new SqlParameter("@EmplName",model.EmplName),
                                   new SqlParameter("@ContID",model.ContID)
            };
            // The cancel step returns only its message.
            parameters[1].Direction = ParameterDirection.Output;//消息提示
            MultiDBHelperSQL<FJInfo>.ExcuteProcedure("Proc_AfterSaleSubmitC01", city, parameters);
            // The message string is the result.
            return parameters[1].Value.ToString();
        }
        /// <summary>
        /// 售后提交（C02 撤销处理--注销抵押登记）
        /// </summary>
        /// <param name="model"></param>
        public static string afterSaleSubmit(AfterSaleSubmitC02Model model, string city)
        {
            // A single step field, @zxdydjtime, is sent next to the three identifying inputs.
            SqlParameter[] parameters = new SqlParameter[]{
             new SqlParameter("@AfterSaleID",model.AfterSaleID),
             new SqlParameter("@mess",SqlDbType.VarChar,50),
             new SqlParameter("@EmplId",model.EmplId),
                   new SqlParameter("@Shjbrid",model.Shjbrid),
                       new SqlParameter("@Qzzyid",model.Qzzyid),
                     new SqlParameter("@zxdydjtime",model.zxdydjtime)
            };
            // Output slot at index 1 as usual.
            parameters[1].Direction = ParameterDirection.Output;//消息提示
            MultiDBHelperSQL<FJInfo>.ExcuteProcedure("Proc_AfterSaleSubmitC02", city, parameters);
            // Returns the C02 message.
            return parameters[1].Value.ToString();
        }
        /// <summary>
        /// 售后提交（C03 撤销原因反馈（D02权证盖销登记作废）CA3）
        /// </summary>
        /// <param name="model"></param>
        public static string afterSaleSubmit(AfterSaleSubmitC03Model model, out string ownerTel, out string custoTel, string city)
        {
            // Fifty-two entries. Inputs occupy positions 0 and 2–49: step fields from @zhsw to
            // @TransferDate, then the five owner pairs at 34–43, @Szrs at 44 and the tail ending
            // with @ContID at 49. The two phone outputs are the last entries, at 50 and 51. The
            // model property is read as Kind here, and EmplName is placed before Zzyy, which is
            // harmless because the procedure receives named parameters.
            SqlParameter[] parameters = new SqlParameter[]{
             new SqlParameter("@AfterSaleID",model.AfterSaleID),
             new SqlParameter("@mess",SqlDbType.VarChar,50),
             new SqlParameter("@EmplId",model.EmplId),
                   new SqlParameter("@Shjbrid",model.Shjbrid),
                       new SqlParameter("@Qzzyid",model.Qzzyid),
                         new SqlParameter("@zhsw",model.zhsw),
                         new SqlParameter("@zhswtime",model.zhswtime),
                             new SqlParameter("@Swid",model.Swid),
                             new SqlParameter("@SwName",model.SwName),
                             new SqlParameter("@mfszrs",model.mfszrs),
                             new SqlParameter("@mfszrxm",model.mfszrxm),
                                 new SqlParameter("@mflxdh",model.mflxdh),
                                 new SqlParameter("@gtgy",model.gtgy),
                                 new SqlParameter("@afgy",model.afgy),
                                 new SqlParameter("@yzxm",model.yzxm),
                                   new SqlParameter("@yzlxdh",model.yzlxdh),
                                     new SqlParameter("@wydz",model.wydz),
                                       new SqlParameter("@gmfs",model.gmfs),
                                     new SqlParameter("@ghsbj",model.ghsbj),
                                       new SqlParameter("@dkje",model.dkje),
                                     new SqlParameter("@ajyh",model.ajyh),
                                       new SqlParameter("@yj",model.yj),
                                         new SqlParameter("@sf",model.sf),
                                         new SqlParameter("@mfqs",model.mfqs),
                                           new SqlParameter("@mfyys",model.mfyys),
                                           new SqlParameter("@mfyysbz",model.mfyysbz),
                                             new SqlParameter("@mfgs",model.mfgs),
                                             new SqlParameter("@mfgsbz",model.mfgsbz),
                                               new SqlParameter("@mfzy",model.mfzy),
                                                 new SqlParameter("@mfjc",model.mfjc),
                                                   new SqlParameter("@swfkresult",model.swfkresult),
                                                     new SqlParameter("@swfktime",model.swfktime),
                                                       new SqlParameter("@swfknote",model.swfknote),
                                                          new SqlParameter("@TransferDate",model.TransferDate),
                                                       new SqlParameter("@Owner1",model.Owner1),
                                                 new SqlParameter("@Owner1ID",model.Owner1ID),
                                                   new SqlParameter("@Owner2",model.Owner2),
                                                     new SqlParameter("@Owner2ID",model.Owner2ID),
                                                       new SqlParameter("@Owner3",model.Owner3),
                                                         new SqlParameter("@Owner3ID",model.Owner3ID),
                                                           new SqlParameter("@Owner4",model.Owner4),
                                                             new SqlParameter("@Owner4ID",model.Owner4ID),
                                                               new SqlParameter("@Owner5",model.Owner5),
                                                                 new SqlParameter("@Owner5ID",model.Owner5ID),

                                                                 new SqlParameter("@Szrs",model.Szrs),
                                              new SqlParameter("@Kind",model.Kind),
                                              new SqlParameter("@Zzzx",model.Zzzx),
                           new SqlParameter("@EmplName",model.EmplName),
                           new SqlParameter("@Zzyy",model.Zzyy),
                            new SqlParameter("@ContID",model.ContID),
                          new SqlParameter("@OwnerTel",SqlDbType.VarChar,40),
                              new SqlParameter("@CustoTel",SqlDbType.VarChar,40)

            };
            // The three outputs must be marked before the call; @OwnerTel is index 50 and
            // @CustoTel index 51, both VarChar(40).
            parameters[1].Direction = ParameterDirection.Output;//消息提示         
            parameters[50].Direction = ParameterDirection.Output;//预约电话
            parameters[51].Direction = ParameterDirection.Output;//预约电话
            // All outputs are populated only after this call returns.
            MultiDBHelperSQL<FJInfo>.ExcuteProcedure("Proc_AfterSaleSubmitC03", city, parameters);
            // Inserting any entry before the phone slots would move them past 50 and 51 and make
            // these reads pick up input parameters instead.
            ownerTel = parameters[50].Value.ToString();
            custoTel = parameters[51].Value.ToString();
            // The message is returned, and the two phones leave through the out parameters.
            return parameters[1].Value.ToString();
        }
       
        /// <summary>
        /// 售后提交（C04 撤销拿回原件--回核通知(流程结束)）
        /// </summary>
        /// <param name="model"></param>
        public static string afterSaleSubmit(AfterSaleSubmitC04Model model, out string ownerTel, out string custoTel, out string shjbrID, string city)
        {
            // Outputs are at 1, 7, 8 and 9; the inputs fill positions 0 and 2–6, ending with
            // @ContID.
            SqlParameter[] parameters = new SqlParameter[]{
             new SqlParameter("@AfterSaleID",model.AfterSaleID),
             new SqlParameter("@mess",SqlDbType.VarChar,50),
             new SqlParameter("@EmplId",model.EmplId),
                     new SqlParameter("@Ajzyid",model.Ajzyid),
                   new SqlParameter("@Qzzyid",model.Qzzyid),
                     new SqlParameter("@qztime",model.qztime),
                         new SqlParameter("@ContID",model.ContID),
                             new SqlParameter("@OwnerTel",SqlDbType.VarChar,40),
                             new SqlParameter("@CustoTel",SqlDbType.VarChar,40),
                             new SqlParameter("@ShjbrID",SqlDbType.Int)
            };
            parameters[1].Direction = ParameterDirection.Output;//消息提示
            parameters[7].Direction = ParameterDirection.Output;//预约电话
            parameters[8].Direction = ParameterDirection.Output;//预约电话
            // @ShjbrID at index 9 is an Int output with no size, unlike the VarChar phone slots.
            parameters[9].Direction = ParameterDirection.Output;
            // Reading any of the four outputs is only meaningful after this call completes.
            MultiDBHelperSQL<FJInfo>.ExcuteProcedure("Proc_AfterSaleSubmitC04", city, parameters);
            // Phone values are read by index, matching the positions declared above.
            ownerTel = parameters[7].Value.ToString();
            custoTel = parameters[8].Value.ToString();
            // The Int ID comes back as text; DBNull yields an empty string.
            shjbrID = parameters[9].Value.ToString();
            // The message is returned; the phones and ID go out through the out parameters.
            return parameters[1].Value.ToString();
        }
        /// <summary>
        /// 售后提交（C05 区县局补临打回--预约流程结束）
        /// </summary>
        /// <param name="model"></param>
        public static string afterSaleSubmit(AfterSaleSubmitC05Model model, string city)
        {
            // Only @Qzzyid and @bldydjtime accompany the after-sale and employee IDs in this step.
            SqlParameter[] parameters = new SqlParameter[]{
             new SqlParameter("@AfterSaleID",model.AfterSaleID),
             new SqlParameter("@mess",SqlDbType.VarChar,50),
             new SqlParameter("@EmplId",model.EmplId),
                   new SqlParameter("@Qzzyid",model.Qzzyid),
                     new SqlParameter("@bldydjtime",model.bldydjtime)

            };
            // The sole output is the message slot.
            parameters[1].Direction = ParameterDirection.Output;//消息提示
            MultiDBHelperSQL<FJInfo>.ExcuteProcedure("Proc_AfterSaleSubmitC05", city, parameters);
            // Returns the C05 message.
            return parameters[1].Value.ToString();
        }
        /// <summary>
        /// 售后提交（C06 撤销结束书回传--寄送业主）
        /// </summary>
        /// <param name="model"></param>
        public static string afterSaleSubmit(AfterSaleSubmitC06Model model, string city)
        {
            // Same shape as C05 except that the step field is @qdyzltime.
            SqlParameter[] parameters = new SqlParameter[]{
             new SqlParameter("@AfterSaleID",model.AfterSaleID),
             new SqlParameter("@mess",SqlDbType.VarChar,50),
             new SqlParameter("@EmplId",model.EmplId),
                   new SqlParameter("@Qzzyid",model.Qzzyid),
                     new SqlParameter("@qdyzltime",model.qdyzltime)

            };
            // Message slot at index 1 is the only output.
            parameters[1].Direction = ParameterDirection.Output;//消息提示
            MultiDBHelperSQL<FJInfo>.ExcuteProcedure("Proc_AfterSaleSubmitC06", city, parameters);
            // The message string is the result.
            return parameters[1].Value.ToString();
        }
        /// <summary>
        /// 售后提交（C07 原件邮寄--业主签收并寄回）
        /// </summary>
        /// <param name="model"></param>
        public static string afterSaleSubmit(AfterSaleSubmitC07Model model, string city)
        {
            // Three people IDs (@Qzzyid, @Ajzyid, @Shjbrid) are sent with the receiver @dyzljsr
            // and the time @dyzljjtime.
            SqlParameter[] parameters = new SqlParameter[]{
             new SqlParameter("@AfterSaleID",model.AfterSaleID),
             new SqlParameter("@mess",SqlDbType.VarChar,50),
             new SqlParameter("@EmplId",model.EmplId),
                   new SqlParameter("@Qzzyid",model.Qzzyid),
                     new SqlParameter("@Ajzyid",model.Ajzyid),
                      new SqlParameter("@Shjbrid",model.Shjbrid),
                     new SqlParameter("@dyzljsr",model.dyzljsr),
                     new SqlParameter("@dyzljjtime",model.dyzljjtime)

            };
            // Only the message comes back from the mailing step.
            parameters[1].Direction = ParameterDirection.Output;//消息提示
            MultiDBHelperSQL<FJInfo>.ExcuteProcedure("Proc_AfterSaleSubmitC07", city, parameters);
            // Returns the C07 message.
            return parameters[1].Value.ToString();
        }

        /// <summary>
        /// 售后提交（D01 预约金融机构提交解押材料）
        /// </summary>
        /// <param name="model"></param>
        public static string afterSaleSubmit(AfterSaleSubmitD01Model model, out string ownerTel, out string custoTel, out string smsJJrName, out string smsJJrTel, string city)
        {
            // Five outputs in all: @mess at 1, the two VarChar(40) phones at 6 and 7, @SmsJJrName
            // (VarChar 30) at 8 and @SmsJJrTel (VarChar 11) at 9. Longer values set by the
            // procedure are clipped to those sizes.
            SqlParameter[] parameters = new SqlParameter[]{
             new SqlParameter("@AfterSaleID",model.AfterSaleID),
             new SqlParameter("@mess",SqlDbType.VarChar,50),
             new SqlParameter("@EmplId",model.EmplId),
                   new SqlParameter("@Shjbrid",model.Shjbrid),
                       new SqlParameter("@yyjgtime",model.yyjgtime),
                         new SqlParameter("@ContID",model.ContID),
                          new SqlParameter("@OwnerTel",SqlDbType.VarChar,40),
                              new SqlParameter("@CustoTel",SqlDbType.VarChar,40),
                          new SqlParameter("@SmsJJrName",SqlDbType.VarChar,30),
                              new SqlParameter("@SmsJJrTel",SqlDbType.VarChar,11)
            };
            parameters[1].Direction = ParameterDirection.Output;//消息提示
            parameters[6].Direction = ParameterDirection.Output;//预约电话
            parameters[7].Direction = ParameterDirection.Output;//预约电话
            parameters[8].Direction = ParameterDirection.Output;//解押经办人姓名
            parameters[9].Direction = ParameterDirection.Output;//解押经办电话
            // None of the four extra outputs holds a value until this call has returned.
            MultiDBHelperSQL<FJInfo>.ExcuteProcedure("Proc_AfterSaleSubmitD01", city, parameters);
            // Each output is read by its fixed index; DBNull values become empty strings.
            ownerTel = parameters[6].Value.ToString();
            custoTel = parameters[7].Value.ToString();
            smsJJrName = parameters[8].Value.ToString();
            smsJJrTel = parameters[9].Value.ToString();
            // The message is returned, and the phones, name and handler phone leave through the
            // four out parameters.
            return parameters[1].Value.ToString();

        }
        /// <summary>
        /// 售后提交（D02 解押收样确认）
        /// </summary>
        /// <param name="model"></param>
        public static string afterSaleSubmit(AfterSaleSubmitD02Model model, string city)
        {
            // D02 sends @xKind, @jgxz, @mfhk, @istransfer, @yyzctime and @FinishTime as plain
            // inputs and has no extra outputs.
            SqlParameter[] parameters = new SqlParameter[]{
             new SqlParameter("@AfterSaleID",model.AfterSaleID),
             new SqlParameter("@mess",SqlDbType.VarChar,50),
             new SqlParameter("@EmplId",model.EmplId),
                   new SqlParameter("@Shjbrid",model.Shjbrid),
                       new SqlParameter("@xKind",model.xKind),
                         new SqlParameter("@jgxz",model.jgxz),
                           new SqlParameter("@mfhk",model.mfhk),
                             new SqlParameter("@istransfer",model.istransfer),
                               new SqlParameter("@yyzctime",model.yyzctime),
                               new SqlParameter("@FinishTime",model.FinishTime)

            };
            // @mess is the only value read back.
            parameters[1].Direction = ParameterDirection.Output;//消息提示
            MultiDBHelperSQL<FJInfo>.ExcuteProcedure("Proc_AfterSaleSubmitD02", city, parameters);
            // Returns the D02 message.
            return parameters[1].Value.ToString();

        }
        /// <summary>
        /// 售后提交（D03 预约供气供水公司过户）
        /// </summary>
        /// <param name="model"></param>
        public static string afterSaleSubmit(AfterSaleSubmitD03Model model, out string ownerTel, out string custoTel, string city)
        {
            // The service-appointment inputs, from @bllx to @wytime, sit at 4–10 and @ContID at
            // 11. The phone outputs are the last two entries, at 12 and 13.
            SqlParameter[] parameters = new SqlParameter[]{
             new SqlParameter("@AfterSaleID",model.AfterSaleID),
             new SqlParameter("@mess",SqlDbType.VarChar,50),
             new SqlParameter("@EmplId",model.EmplId),
                   new SqlParameter("@Shjbrid",model.Shjbrid),
                       new SqlParameter("@bllx",model.bllx),
                         new SqlParameter("@WaterTime",model.WaterTime),
                           new SqlParameter("@ElectricTime",model.ElectricTime),
                             new SqlParameter("@GasTime",model.GasTime),
                               new SqlParameter("@bltime",model.bltime),
                               new SqlParameter("@nettime",model.nettime),
                               new SqlParameter("@wytime",model.wytime),
                                   new SqlParameter("@ContID",model.ContID),
                                   new SqlParameter("@OwnerTel",SqlDbType.VarChar,40),
                                   new SqlParameter("@CustoTel",SqlDbType.VarChar,40)

            };
            // Both phone slots are VarChar(40) and must be marked as outputs before execution.
            parameters[1].Direction = ParameterDirection.Output;//消息提示
            parameters[12].Direction = ParameterDirection.Output;//预约电话
            parameters[13].Direction = ParameterDirection.Output;//客户电话
            // Output values become available only after this call completes.
            MultiDBHelperSQL<FJInfo>.ExcuteProcedure("Proc_AfterSaleSubmitD03", city, parameters);
            // Reads use indexes 12 and 13, so any new input has to go after them, or these indexes
            // must be updated to match.
            ownerTel = parameters[12].Value.ToString();
            custoTel = parameters[13].Value.ToString();
            // Returns the message, with both phones passed back through the out parameters.
            return parameters[1].Value.ToString();

        }


    }
}
