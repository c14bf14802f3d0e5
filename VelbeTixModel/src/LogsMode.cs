namespace VelbeTix.Model
{
    /// <summary>
    /// 日志类型: 1 添加, 2 修改, 3 删除
    /// </summary>
    public enum LogsMode
    {
        Add = 1,
        Update = 2,
        Delete = 3
    }

    /// <summary>
    /// 网站配置
    /// </summary>
    public class siteconfig
    {
    }
}
