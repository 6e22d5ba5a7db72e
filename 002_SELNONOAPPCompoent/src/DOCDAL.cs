/*
 * Wraps two stored procedures for document records: one adds or operates on a document and returns
 * the procedure's return code. The other runs a paged search and maps its first result table to
 * either a personal or a team list, depending on the view kind. Both build positional SqlParameter
 * arrays and read results back by index, so the order of parameters and the indices used to read
 * them must stay in step.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using SELNONO.APP.DBUtility;

namespace SELNONO.APP.Compoent
{
    public class DOCDAL
    {
        /// <summary>
        /// Returns the integer RETURN value of Proc_DOC_Add; what each code means is set by the
        /// procedure. The city argument is passed straight through to the helper.
        /// </summary>
        public static int DocOperate(string ugc, int emplId, string emplName, string yelp, int yemplId, string yemplName, int operateKind, int docId, string city)
        {
            SqlParameter[] sps = new SqlParameter[]{
                new SqlParameter("@UGC",ugc),
                new SqlParameter("@EmplID",emplId),
                new SqlParameter("@EmplName",emplName),
                new SqlParameter("@Yelp",yelp),
                new SqlParameter("@YEmplID",yemplId),
                new SqlParameter("@YEmplName",yemplName),
                new SqlParameter("@OperateKind",operateKind),
                new SqlParameter("@DOCID",docId),
                new SqlParameter("@return",SqlDbType.Int)
            };
            // Index 8 is the @return slot; inserting or reordering parameters above it would make
            // the read below pick up the wrong value.
            sps[8].Direction = ParameterDirection.ReturnValue;

            MultiDBHelperSQL<Domain.CustomerGJModel>.ExcuteProcedure("Proc_DOC_Add", city, sps);

            return Convert.ToInt32(sps[8].Value);
        }

        public static IList<Domain.SelfDOCModel> loadDocList(int seeKind, int emplID, string beginTime, string endTime, int deptId, int loginEmplID, int firstloadLimitTime,int pageNum, int pageIndex, out int sumPages, out IList<Domain.TeamDOCModel> teamList, string city)
        {
            SqlParameter[] sps = new SqlParameter[]{
                new SqlParameter("@SeeKind",seeKind),
                new SqlParameter("@EmplID",emplID),
                new SqlParameter("@BeginTime",beginTime),
                new SqlParameter("@EndTime",endTime),
                new SqlParameter("@DeptID",deptId),
                new SqlParameter("@LoginEmplID",loginEmplID),
                new SqlParameter("@iRecords",pageNum),
                new SqlParameter("@iNowPage",pageIndex),
                new SqlParameter("@iPages",SqlDbType.Int),
                new SqlParameter("@iCounts",SqlDbType.Int),
                new SqlParameter("@FirstLoadTimeLimit",firstloadLimitTime)
            };
            // Both the page-count and record-count slots are outputs, but only @iPages is read
            // back.
            sps[8].Direction = ParameterDirection.Output;
            sps[9].Direction = ParameterDirection.Output;

            IList<Domain.SelfDOCModel> selfDocList = new List<Domain.SelfDOCModel>();
            // teamList is assigned before the query so that it is an empty list, not unset,
            // whenever seeKind is not 2.
            teamList = new List<Domain.TeamDOCModel>();

            DataSet ds = MultiDBHelperSQL<Domain.EmployeeTreeModel>.GetMultiDataTable("Proc_DOC_Search", city, sps);
            sumPages = Convert.ToInt32(sps[8].Value);
            if (seeKind == 1)
            {
                selfDocList = ModelConvertHelper<Domain.SelfDOCModel>.ConvertToModelList(ds.Tables[0]);
            }
            else if (seeKind == 2)
            {
                teamList = ModelConvertHelper<Domain.TeamDOCModel>.ConvertToModelList(ds.Tables[0]);
            }

            return selfDocList;
        }
    }
}
