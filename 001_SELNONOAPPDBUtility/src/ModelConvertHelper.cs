/*
 * Maps an ADO.NET DataTable, or a single DataRow, onto new instances of T. It matches each public
 * property name to a column of the same name and copies the cell value through reflection. Both
 * converters apply the same per-property rule. When an assignment throws, they write the failing
 * property name to a text file through WriteLog and then rethrow. WriteLog resolves its path
 * through the current ASP.NET request, so this error path depends on running inside a request.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;

namespace SELNONO.APP.DBUtility
{
    /// <summary>
    /// T needs a public parameterless constructor because a fresh instance is built for every row.
    /// Only properties whose names match a column are touched; all others keep the values the
    /// constructor gave them.
    /// </summary>
    public class ModelConvertHelper<T> where T : new()
    {
        /// <summary>
        /// 将DataTable转成列表
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static IList<T> ConvertToModelList(DataTable dt)
        {
            // A null table yields an empty list rather than null, so callers can enumerate the
            // result without checking first.
            if (dt == null)
            {
                return new List<T>();
            }
            IList<T> ts = new List<T>();
            // Holds the name of the last property matched to a column, so the log line written on
            // failure names the field that was being handled.
            string tempName = ""; 
            try
            {
                foreach (DataRow dr in dt.Rows)
                {
                    T t = new T();
                    // 获得此模型的公共属性
                    PropertyInfo[] propertys = t.GetType().GetProperties();
                    foreach (PropertyInfo pi in propertys)
                    {
                        // 检查DataTable是否包含此列
                        if (dt.Columns.Contains(pi.Name))
                        {
                            tempName = pi.Name;
                            // 判断此属性是否有Setter
                            if (pi.CanWrite)
                            {
                                object value = dr[pi.Name];
                                //将值是小数类型的ToString("G0")
                                if (value.GetType().Name == "Decimal")
                                {
                                    // A Decimal cell is replaced by its "G0" string form before
                                    // assignment, so the property receiving it has to accept a
                                    // string value.
                                    value = Convert.ToDecimal(value).ToString("G0");
                                }
                                // DBNull cells are skipped, which leaves the property at whatever
                                // value the new instance already holds.
                                if (value != DBNull.Value)
                                    pi.SetValue(t, value, null);
                            }
                        }
                    }
                    ts.Add(t);
                }
            }
            catch (Exception ex)
            {
                WriteLog(ex.Message + "字段名称:" + tempName);
                // A bare throw rethrows the original exception with its stack trace after the log
                // line is written.
                throw;
            }
            return ts;
        }

        /// <summary>
        /// Appends one line to a file mapped from a site-relative path. Server.MapPath needs
        /// HttpContext.Current, which exists only while an ASP.NET request is being handled, and
        /// that call sits outside the try. Errors while opening or writing the file are swallowed.
        /// </summary>
        public static void WriteLog(string strMemo, string path = "/debug.txt")
        {
            string physicalPath = System.Web.HttpContext.Current.Server.MapPath(path);
            System.IO.StreamWriter sw = null;
            try
            {
                if (!System.IO.File.Exists(physicalPath))
                {
                    sw = System.IO.File.CreateText(physicalPath);
                }
                else
                {
                    sw = System.IO.File.AppendText(physicalPath);
                }
                sw.WriteLine(strMemo);
            }
            catch
            { }
            finally
            {
                // sw stays null when opening the file failed, and this guard keeps finally from
                // throwing a second exception.
                if (sw != null)
                {
                    sw.Close();
                    sw.Dispose();
                }
            }
        }

        /// <summary>
        /// 将DataRow转换为对象
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public static T ConvertToModel(DataRow dr)
        {
            if (dr == null)
            {
                // A null row gives default(T), which is null when T is a reference type;
                // ConvertToModelList returns an empty list instead.
                return default(T);
            }
            string tempName = "";
            T t = new T();
            try
            {
                
                PropertyInfo[] propertys = t.GetType().GetProperties();
                foreach (PropertyInfo pi in propertys)
                {
                    if (dr.Table.Columns.Contains(pi.Name))
                    {
                        object value = dr[pi.Name];
                        tempName = pi.Name;
                        //将值是小数类型的ToString("G0")
                        if (value.GetType().Name == "Decimal")
                        {
                            value = Convert.ToDecimal(value).ToString("G0");
                        }
                        if (value != DBNull.Value)
                        {
                            t.GetType().GetProperty(pi.Name).SetValue(t, value, null);
                        }
                        else
                        {
                            // Here DBNull becomes an explicit null assignment, so a value set by
                            // the constructor is cleared. The list converter leaves such a
                            // property untouched instead.
                            t.GetType().GetProperty(pi.Name).SetValue(t, null, null);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                WriteLog(ex.Message + "字段名称:" + tempName);
                throw;
            }
            return t;
        }
    }
}
