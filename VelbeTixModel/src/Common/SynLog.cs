/*
 * Exposes the LogsMode Add, Update and Delete values as int constants named Insert, Update and
 * Delete.
 */
namespace VelbeTix.Common
{
    /// <summary>
    /// 日志类型(同 VelbeTix.Model.LogsMode)
    /// </summary>
    public class SynLog
    {
        public const int Insert = (int)VelbeTix.Model.LogsMode.Add;
        public const int Update = (int)VelbeTix.Model.LogsMode.Update;
        public const int Delete = (int)VelbeTix.Model.LogsMode.Delete;
    }
}
