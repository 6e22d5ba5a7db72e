/*
 * Two static helpers: one hashes a password to a lowercase hex MD5 digest, and the other reads one
 * version name from the database that the city argument is passed along to.
 */
using SELNONO.APP.DBUtility;
using System;
using System.Security.Cryptography;
using System.Text;

namespace SELNONO.APP.Compoent
{
    /// <summary>
    /// 公共方法
    /// </summary>
    public static class Common
    {
        /// <summary>
        /// 密码 MD5：UTF-8 字节的 MD5，32 位小写十六进制
        /// </summary>
        public static string pwdMd5(string pwd)
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(pwd));
                // The 16-byte hash comes out as "AB-01-…" from BitConverter, so stripping the
                // dashes and lowering it gives 32 hex characters.
                return BitConverter.ToString(hash).Replace("-", "").ToLowerInvariant();
            }
        }

        /// <summary>
        /// 城市数据库的版本名称，没有记录时为空字符串
        /// </summary>
        public static string Getversion(string city)
        {
            // Convert.ToString turns a null scalar into an empty string.
            return Convert.ToString(MultiDBHelperSQL<int>.ExecuteScalar("select top(1) VersionName from SysVersionName", city));
        }
    }
}
