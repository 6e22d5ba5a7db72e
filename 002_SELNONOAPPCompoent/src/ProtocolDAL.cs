/*
 * Runs the stored procedure Proc_Protocol_Search against the database chosen by city and splits
 * its result sets into a year total, a month total and a paged detail list. Both getScores
 * overloads build the same ten parameters and return the @flag output. They fill their out values
 * only when that flag is nonzero. The second overload also hands back the raw DataSet and accepts
 * a layout with more than three tables. Every out value is set to an empty object or zero before
 * any branch, so callers get non-null objects even when the flag is zero.
 */
using SELNONO.APP.DBUtility;
using SELNONO.APP.Domain;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace SELNONO.APP.Compoent
{
    /// <summary>
    /// 积分查询
    /// </summary>
    public class ProtocolDAL
    {
        /// <summary>
        /// 总积分查询
        /// </summary>
        /// <param name="emplId"></param>
        /// <param name="searchType"></param>
        /// <param name="isLoad"></param>
        /// <param name="deptId"></param>
        /// <param name="pageNum"></param>
        /// <param name="pageIndex"></param>
        /// <param name="sumPages">总页数</param>
        /// <param name="sumDistr">年度总积分</param>
        /// <param name="distrList">积分明细列表</param>
        /// <param name="model">本月总积分</param>
        /// <returns></returns>
        public static int getScores(int emplId, int searchType, int isLoad, int deptId, int pageNum, int pageIndex, out int sumPages, out SumDistrModel sumDistr, out IList<DistrDetailModel> distrList, out DetailSumDistrModel model, int loginEmplId, string city)
        {
            int result = 0;
            // The order of this array matters because later code reads outputs by index: 6 is
            // @iPages, 7 is @iCounts and 8 is @flag. Inserting or moving a parameter shifts those
            // reads.
            SqlParameter[] sqlPars = { new SqlParameter("@EmplID",emplId),
                                     new SqlParameter("@SearchType",searchType),
                                     new SqlParameter("@IsLoad",isLoad),
                                     new SqlParameter("@DeptID",deptId),
                                     new SqlParameter("@iRecords",pageNum),
                                     new SqlParameter("@iNowPage",pageIndex),
                                     new SqlParameter("@iPages",SqlDbType.Int),
                                     new SqlParameter("@iCounts",SqlDbType.Int),
                                     new SqlParameter("@flag",SqlDbType.Int),
                                     new SqlParameter("@LoginEmplID",loginEmplId)
            };
            // These three are made outputs after construction, since the SqlDbType constructor
            // only sets the type; their values are read back after the procedure has run.
            sqlPars[6].Direction = ParameterDirection.Output;
            sqlPars[7].Direction = ParameterDirection.Output;
            sqlPars[8].Direction = ParameterDirection.Output;
            DataSet ds = MultiDBHelperSQL<SumDistrModel>.GetMultiDataTable("Proc_Protocol_Search", city, sqlPars);
            // The procedure's @flag decides everything below: zero leaves all outputs at their
            // empty defaults and is returned as is.
            result = Convert.ToInt32(sqlPars[8].Value);
            model = new DetailSumDistrModel();
            sumDistr = new SumDistrModel();
            distrList = new List<DistrDetailModel>();
            sumPages = 0;
            if (result != 0)
            {
                // Search types 1 and 3 return a single summary row in table 0, which is mapped
                // into sumDistr; every other type is handled as the monthly paged search.
                if (searchType == 1 || searchType == 3)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        sumDistr = ModelConvertHelper<SumDistrModel>.ConvertToModel(ds.Tables[0].Rows[0]);
                    }
                }
                else//查询本月积分
                {
                    // The page count is read only on the monthly path, so for types 1 and 3
                    // sumPages stays 0.
                    sumPages = Convert.ToInt32(sqlPars[6].Value);
                    // When isLoad is 0, table 0 carries the monthly total and table 1 the page of
                    // details. Any other isLoad value yields only a detail page, so the list comes
                    // from table 0 and model stays empty.
                    if (isLoad == 0)
                    {
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            model = ModelConvertHelper<DetailSumDistrModel>.ConvertToModel(ds.Tables[0].Rows[0]);
                        }
                        distrList = ModelConvertHelper<DistrDetailModel>.ConvertToModelList(ds.Tables[1]);
                    }
                    else
                    {
                        distrList = ModelConvertHelper<DistrDetailModel>.ConvertToModelList(ds.Tables[0]);
                    }
                }
            }
            return result;

        }
        /// <summary>
        /// Makes the same call and follows the same branching as the overload above. It also passes
        /// the DataSet out to the caller and handles an isLoad 0 result with more than three
        /// tables.
        /// </summary>
        public static int getScores(int emplId, int searchType, int isLoad, int deptId, int pageNum, int pageIndex, out DataSet ds, out int sumPages, out SumDistrModel sumDistr, out IList<DistrDetailModel> distrList, out DetailSumDistrModel model, int loginEmplId, string city)
        {
            int result = 0;
            SqlParameter[] sqlPars = { new SqlParameter("@EmplID",emplId),
                                     new SqlParameter("@SearchType",searchType),
                                     new SqlParameter("@IsLoad",isLoad),
                                     new SqlParameter("@DeptID",deptId),
                                     new SqlParameter("@iRecords",pageNum),
                                     new SqlParameter("@iNowPage",pageIndex),
                                     new SqlParameter("@iPages",SqlDbType.Int),
                                     new SqlParameter("@iCounts",SqlDbType.Int),
                                     new SqlParameter("@flag",SqlDbType.Int),
                                     new SqlParameter("@LoginEmplID",loginEmplId)
            };
            sqlPars[6].Direction = ParameterDirection.Output;
            sqlPars[7].Direction = ParameterDirection.Output;
            sqlPars[8].Direction = ParameterDirection.Output;
            // ds is assigned before any return, so the caller receives the helper's DataSet on
            // every normal return, even when the flag is zero.
            ds = MultiDBHelperSQL<SumDistrModel>.GetMultiDataTable("Proc_Protocol_Search", city, sqlPars);
            result = Convert.ToInt32(sqlPars[8].Value);
            model = new DetailSumDistrModel();
            sumDistr = new SumDistrModel();
            distrList = new List<DistrDetailModel>();
            sumPages = 0;
            if (result != 0)
            {
                if (searchType == 1 || searchType == 3)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        sumDistr = ModelConvertHelper<SumDistrModel>.ConvertToModel(ds.Tables[0].Rows[0]);
                    }
                }
                else//查询本月积分
                {
                    sumPages = Convert.ToInt32(sqlPars[6].Value);
                    if (isLoad == 0)
                    {
                        // With more than three tables, the monthly total is the first row of table
                        // 2, when it has one, and the detail list is table 3.
                        if (ds.Tables.Count > 3)//查询本月积分并且查询渠道积分
                        {
                            if (ds.Tables[2].Rows.Count > 0)
                            {
                                model = ModelConvertHelper<DetailSumDistrModel>.ConvertToModel(ds.Tables[2].Rows[0]);
                            }
                            distrList = ModelConvertHelper<DistrDetailModel>.ConvertToModelList(ds.Tables[3]);

                        }
                        else
                        {
                            // With three tables or fewer the layout matches the first overload:
                            // the total is in table 0 and the details are in table 1.
                            if (ds.Tables[0].Rows.Count > 0)
                            {
                                model = ModelConvertHelper<DetailSumDistrModel>.ConvertToModel(ds.Tables[0].Rows[0]);
                            }
                            distrList = ModelConvertHelper<DistrDetailModel>.ConvertToModelList(ds.Tables[1]);
                        }
                    }
                    else
                    {
                        // When isLoad is not 0, details are read from table 0 whatever the table
                        // count.
                        distrList = ModelConvertHelper<DistrDetailModel>.ConvertToModelList(ds.Tables[0]);
                    }
                }
            }
            return result;

        }
    }
}
