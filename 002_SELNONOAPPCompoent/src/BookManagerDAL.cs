/*
 * Reads booking lists and report figures from stored procedures and turns the first table of each
 * result into lists of ApiModel objects. The private getBookList runs PROC_GetBookInfo with a
 * numeric type code. The public getBookList asks for type 1 and getSpList asks for kind + 2, while
 * getTjList and getTjDetail build their own parameters for the two report procedures. Every method
 * passes the city string on to MultiDBHelperSQL, keeps no state between calls, and returns an
 * empty list when the table has no rows.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using ApiModel;
using SELNONO.APP.DBUtility;

namespace SELNONO.APP.Compoent
{
    public class BookManagerDAL
    {
        /// <summary>
        /// 获取节总的预约列表
        /// </summary>
        static DataTable getBookList(int emplId, int type, int empOrDept, int edid, string city)
        {
            // The @type code chooses which list PROC_GetBookInfo returns; @empOrdept and @edid are
            // always 0 for both callers in this class.
            SqlParameter[] parms ={
                                      new SqlParameter("@userid",emplId),
                                      new SqlParameter("@type",type),
                                      new SqlParameter("@empOrdept",empOrDept),
                                      new SqlParameter("@edid",edid)
                                  };
            // Only the first result set is read, so any further tables the procedure returns are
            // ignored.
            return MultiDBHelperSQL<int>.GetMultiDataTable("PROC_GetBookInfo", city, parms).Tables[0];
        }


        /// <summary>
        /// 我的预约
        /// </summary>
        public static List<BookListModel> getBookList(int emplId, string city)
        {
            var m = new List<BookListModel>();
            // Type 1 is the caller's own bookings; the employee/department filter and its ID are
            // left at 0.
            DataTable dt = getBookList(emplId, 1, 0, 0, city);
            if (dt.Rows.Count > 0)
            {
                BookListModel m1;
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    m1 = new BookListModel();

                    // BookTime is chosen from string values, so a DBNull end time becomes "" and
                    // falls to the else branch. End "0" with start "0" gives the 08:00-12:00 slot,
                    // end "0" with any other start gives 12:01-18:00, and any other end value is
                    // printed as an hour, e.g. "14" becomes "14:30:00".
                    if (dt.Rows[i]["orderDateTimeEnd"].ToString() == "0")
                    {
                        if (dt.Rows[i]["OrderDateTimeStart"].ToString() == "0")
                        {
                            m1.BookTime = "预约日期【" + dt.Rows[i]["OrderDate"] + "】 时间范围【08:00-12:00】";
                        }
                        else
                        {
                            m1.BookTime = "预约日期【" + dt.Rows[i]["OrderDate"] + "】 时间范围【12:01-18:00】";
                        }
                    }
                    else
                    {
                        m1.BookTime = "预约日期【" + dt.Rows[i]["OrderDate"] + "】 时间范围【"
                                      + dt.Rows[i]["orderDateTimeEnd"] + ":30:00】";
                    }
                    // ID and workid are both filled from the same id column.
                    m1.ID = dt.Rows[i]["id"].ToString();
                    m1.CreateTime = dt.Rows[i]["bookTime"].ToString();
                    m1.CustomerName = dt.Rows[i]["customerName"].ToString();
                    m1.DealType = dt.Rows[i]["type"].ToString();
                    m1.Kind = dt.Rows[i]["typeca"].ToString();
                    m1.ManagerStatu = dt.Rows[i]["overStatu"].ToString();
                    // An empty or DBNull overStatu is shown as the "not managed" label instead of
                    // a blank.
                    m1.ManagerStatu = m1.ManagerStatu == "" ? "未管理" : m1.ManagerStatu;
                    m1.Spr = dt.Rows[i]["sprName"].ToString();
                    m1.SpStatu = dt.Rows[i]["statu"].ToString();
                    // Same fallback for approval status: an empty statu is shown as the "not
                    // approved" label.
                    m1.SpStatu = m1.SpStatu == "" ? "未审批" : m1.SpStatu;
                    m1.workid = dt.Rows[i]["id"].ToString();
                    m.Add(m1);
                }
            }

            return m;
        }
     

        /// <summary>
        /// 待审批预约
        /// </summary>
        public static List<SpListModel> getSpList(int emplId, int kind, string city)
        {
            var m = new List<SpListModel>();
            // The type code is offset by 2 from kind, e.g. kind 1 queries type 3, so the kind
            // values must not overlap the type 1 used by the own-bookings list.
            DataTable dt = getBookList(emplId, kind + 2, 0, 0, city);
            if (dt.Rows.Count > 0)
            {
                SpListModel m1;
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    m1 = new SpListModel();
                    if (dt.Rows[i]["orderDateTimeEnd"].ToString() == "0")
                    {
                        if (dt.Rows[i]["OrderDateTimeStart"].ToString() == "0")
                        {
                            m1.BookTime = "预约日期【" + dt.Rows[i]["OrderDate"] + "】 时间范围【08:00-12:00】";
                        }
                        else
                        {
                            m1.BookTime = "预约日期【" + dt.Rows[i]["OrderDate"] + "】 时间范围【12:01-18:00】";
                        }
                    }
                    else
                    {
                        m1.BookTime = "预约日期【" + dt.Rows[i]["OrderDate"] + "】 时间范围【"
                                      + dt.Rows[i]["orderDateTimeEnd"] + ":30:00】";
                    }

                    m1.CreateTime = dt.Rows[i]["bookTime"].ToString();
                    m1.CustomerName = dt.Rows[i]["customerName"].ToString();
                    m1.DealType = dt.Rows[i]["type"].ToString();
                    m1.Kind = dt.Rows[i]["typeca"].ToString();
                    m1.Creater = dt.Rows[i]["bookname"].ToString();
                    m1.Acount = dt.Rows[i]["bookMoney"].ToString();
                    m1.ID = dt.Rows[i]["id"].ToString();
                    m1.workid = dt.Rows[i]["id"].ToString();
                    // Trim(',') strips only leading and trailing commas, e.g. ",A,B," becomes
                    // "A,B"; inner commas stay.
                    m1.HouseInfo = dt.Rows[i]["houseInfo"].ToString().Trim(',');
                    m.Add(m1);
                }
            }

            return m;
        }
      

        /// <summary>
        /// 预约管理总统计数据
        /// </summary>
        public static List<TjListModel> getTjList(int emplId, int empOrDept, int edid, string startDate, string endDate,
                                                  string city)
        {
            var m = new List<TjListModel>();
            // @InArea is built with an explicit SqlDbType and Value because new SqlParameter(name,
            // 0) with a literal 0 binds to the (string, SqlDbType) constructor and would send no
            // value.
            SqlParameter[] parms ={
                                      new SqlParameter("@userid",emplId),
                                      new SqlParameter("@type",4),
                                      new SqlParameter("@empOrdept",empOrDept),
                                      new SqlParameter("@edid",edid),
                                      new SqlParameter("@StartDateTime",startDate),
                                      new SqlParameter("@EndDateTime",endDate),
                                      new SqlParameter("@InArea",SqlDbType.Int){Value = 0}
                                  };
            DataTable dt = MultiDBHelperSQL<int>.GetMultiDataTable("PROC_GetBookInfoReport", city, parms).Tables[0];
            // Only row 0 is read. It is split into five TjListModel rows in a fixed order, one per
            // column prefix (zr, jr, jrUn, mr, month), each taking the same eight suffixes dkz,
            // dks, cjz, cjs, cjtoal, cyjz, cyjs and qcf. An empty table gives an empty list, not
            // five blank rows.
            if (dt.Rows.Count > 0)
            {
                TjListModel m1 = new TjListModel { Statu = "预约", DKZL = dt.Rows[0]["zrdkz"].ToString(), DKMM = dt.Rows[0]["zrdks"].ToString(), CJZL = dt.Rows[0]["zrcjz"].ToString(), CJMM = dt.Rows[0]["zrcjs"].ToString(), SY = dt.Rows[0]["zrcjtoal"].ToString(), CYJZL = dt.Rows[0]["zrcyjz"].ToString(), CYJMM = dt.Rows[0]["zrcyjs"].ToString(), QCF = dt.Rows[0]["zrqcf"].ToString() };
                m.Add(m1);
                m1 = new TjListModel { Statu = "已审核", DKZL = dt.Rows[0]["jrdkz"].ToString(), DKMM = dt.Rows[0]["jrdks"].ToString(), CJZL = dt.Rows[0]["jrcjz"].ToString(), CJMM = dt.Rows[0]["jrcjs"].ToString(), SY = dt.Rows[0]["jrcjtoal"].ToString(), CYJZL = dt.Rows[0]["jrcyjz"].ToString(), CYJMM = dt.Rows[0]["jrcyjs"].ToString(), QCF = dt.Rows[0]["jrqcf"].ToString() };
                m.Add(m1);
                m1 = new TjListModel { Statu = "未处理", DKZL = dt.Rows[0]["jrUndkz"].ToString(), DKMM = dt.Rows[0]["jrUndks"].ToString(), CJZL = dt.Rows[0]["jrUncjz"].ToString(), CJMM = dt.Rows[0]["jrUncjs"].ToString(), SY = dt.Rows[0]["jrUncjtoal"].ToString(), CYJZL = dt.Rows[0]["jrUncyjz"].ToString(), CYJMM = dt.Rows[0]["jrUncyjs"].ToString(), QCF = dt.Rows[0]["jrUnqcf"].ToString() };
                m.Add(m1);
                m1 = new TjListModel { Statu = "已实现", DKZL = dt.Rows[0]["mrdkz"].ToString(), DKMM = dt.Rows[0]["mrdks"].ToString(), CJZL = dt.Rows[0]["mrcjz"].ToString(), CJMM = dt.Rows[0]["mrcjs"].ToString(), SY = dt.Rows[0]["mrcjtoal"].ToString(), CYJZL = dt.Rows[0]["mrcyjz"].ToString(), CYJMM = dt.Rows[0]["mrcyjs"].ToString(), QCF = dt.Rows[0]["mrqcf"].ToString() };
                m.Add(m1);
                m1 = new TjListModel { Statu = "未实现", DKZL = dt.Rows[0]["monthDKzs"].ToString(), DKMM = dt.Rows[0]["monthDKs"].ToString(), CJZL = dt.Rows[0]["monthCJz"].ToString(), CJMM = dt.Rows[0]["monthCJs"].ToString(), SY = dt.Rows[0]["monthCJtoal"].ToString(), CYJZL = dt.Rows[0]["monthCYJz"].ToString(), CYJMM = dt.Rows[0]["monthCYJs"].ToString(), QCF = dt.Rows[0]["monthqcf"].ToString() };//month
                m.Add(m1);
            }
            return m;
        }
      

        /// <summary>
        /// 预约管理统计明细数据
        /// </summary>
        public static List<TjDetailModel> getTjDetail(int emplId, int empOrDept, int edid, string startDate, string endDate,
                                                      int statu, int kind, string city)
        {
            var m = new List<TjDetailModel>();
            // statu is sent as @type and kind as @ca, so the caller's statu picks the report row
            // and kind picks the category; @InArea is fixed at 0 as in getTjList.
            SqlParameter[] parms ={
                                      new SqlParameter("@userid",emplId),
                                      new SqlParameter("@type",statu),
                                      new SqlParameter("@ca",kind),
                                      new SqlParameter("@empOrdept",empOrDept),
                                      new SqlParameter("@edid",edid),
                                      new SqlParameter("@StartDateTime",startDate),
                                      new SqlParameter("@EndDateTime",endDate),
                                      new SqlParameter("@InArea",SqlDbType.Int){Value = 0}
                                  };
            DataTable dt = MultiDBHelperSQL<int>.GetMultiDataTable("Proc_BookDetailReport", city, parms).Tables[0];
            if (dt.Rows.Count > 0)
            {
                TjDetailModel m1;
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    m1 = new TjDetailModel();
                    if (dt.Rows[i]["orderDateTimeEnd"].ToString() == "0")
                    {
                        if (dt.Rows[i]["OrderDateTimeStart"].ToString() == "0")
                        {
                            m1.BookTime = "预约日期【" + dt.Rows[i]["OrderDate"] + "】 时间范围【08:00-12:00】";
                        }
                        else
                        {
                            m1.BookTime = "预约日期【" + dt.Rows[i]["OrderDate"] + "】 时间范围【12:01-18:00】";
                        }
                    }
                    else
                    {
                        m1.BookTime = "预约日期【" + dt.Rows[i]["OrderDate"] + "】 时间范围【"
                                      + dt.Rows[i]["orderDateTimeEnd"] + ":30:00】";
                    }

                    m1.CreateTime = dt.Rows[i]["bookTime"].ToString();
                    m1.CustomerName = dt.Rows[i]["customerName"].ToString();
                    m1.Options = dt.Rows[i]["overDetail"].ToString();
                    m1.Creater = dt.Rows[i]["bookname"].ToString();
                    // Acount is filled only for kinds 3, 4 and 99; for every other kind it is an
                    // empty string, whatever bookMoney holds.
                    if (kind == 3 || kind == 4 || kind == 99)
                    {
                        m1.Acount = dt.Rows[i]["bookMoney"].ToString();
                    }
                    else
                    {
                        m1.Acount = "";
                    }
                    // Same edge-comma trimming of houseInfo as in getSpList.
                    m1.HouseInfo = dt.Rows[i]["houseInfo"].ToString().Trim(',');
                    m1.ManagerStatu = dt.Rows[i]["overStatu"].ToString();
                    // Same status fallbacks as the own-bookings list: a blank overStatu or statu
                    // is replaced by its default label.
                    m1.ManagerStatu = m1.ManagerStatu == "" ? "未管理" : m1.ManagerStatu;
                    m1.Spr = dt.Rows[i]["sprName"].ToString();
                    m1.SpStatu = dt.Rows[i]["statu"].ToString();
                    m1.SpStatu = m1.SpStatu == "" ? "未审批" : m1.SpStatu;
                    m1.SpOptions = dt.Rows[i]["sprOpinion"].ToString();
                    m.Add(m1);
                }
            }
            return m;
        }
        
    }
}
