/*
 * Static helpers that turn loosely typed values, such as database fields, into display strings or
 * typed values. DBNull maps to each type's MinValue. _Data inherits them and adds no members of
 * its own.
 */
using System;

namespace VelbeTix.DAL
{
    /// <summary>
    /// GetSafeData及_Data均为安全过滤处理类
    /// GetSafeData提供静态方法
    /// </summary>
    public class GetSafeData
    {
        #region 类型安全过滤
        /// <summary>
        ///  功能描述： 按参数类型格式化输出值
        /// </summary>
        public static string ValidateData_S(object obj)
        {
            if (obj != null)
            {
                // Types are compared exactly, so null, DBNull, long, decimal and float all give
                // the empty string.
                if (obj.GetType() == typeof(DateTime))
                {
                    DateTime date = Convert.ToDateTime(obj);
                    string str = date.ToString("HH:mm:ss");
                    // A time of exactly 00:00:00 prints as date only ("yyyy-MM-dd"); any other
                    // time keeps hours, minutes and seconds.
                    switch (str)
                    {
                        case "00:00:00":
                            return date.ToString("yyyy-MM-dd");
                    }
                    return date.ToString("yyyy-MM-dd HH:mm:ss");
                }
                else if (obj.GetType() == typeof(double))
                {
                    // Always one decimal place: 3.14159 gives "3.1" and 2 gives "2.0".
                    return Convert.ToDouble(obj).ToString("0.0");
                }
                else if (obj.GetType() == typeof(int))
                {
                    return Convert.ToInt32(obj).ToString();
                }
                else if (obj.GetType() == typeof(string))
                {
                    return obj.ToString();
                }
            }
            return "";
        }
        #endregion
        #region 计算机安全过滤
        /// <summary>
        ///  功能描述： 格式化参数输出值为字符串
        /// </summary>
        public static string String(object obj)
        {
            return ValidateData_S(obj);
        }
        #endregion
        #region 计算机安全过滤
        /// <summary>
        ///  功能描述： 转换为整数，空值返回最小值
        /// </summary>
        public static int Int(object obj)
        {
            // Only DBNull gives int.MinValue. A null reference goes through Convert.ToInt32 and
            // becomes 0.
            if (obj != DBNull.Value) return Convert.ToInt32(obj); else return int.MinValue;
        }
        #endregion
        #region 计算机安全过滤
        /// <summary>
        ///  功能描述： 转换为浮点数，空值返回最小值
        /// </summary>
        public static double Double(object obj)
        {
            if (obj != DBNull.Value) return Convert.ToDouble(obj); else return double.MinValue;
        }
        #endregion
        #region 计算机安全过滤
        /// <summary>
        ///  功能描述： 转换为日期，空值返回最小值
        /// </summary>
        public static DateTime DateTime(object obj)
        {
            // System.DateTime is spelled out because inside this class a bare DateTime in an
            // expression refers to this method.
            if (obj != DBNull.Value) return Convert.ToDateTime(obj); else return System.DateTime.MinValue;
        }
        #endregion
    }
    #region 转换器
    /// <summary>
    ///  功能描述： 用于数据库安全转换操作
    /// </summary>
    public class _Data : GetSafeData
    {
    }
    #endregion
}
