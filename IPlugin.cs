namespace LANNOTRA
{
    /// <summary>
    /// Contract for plug-ins called to run a scheduled task.
    /// </summary>
    public interface IPlugin
    {
        /// <summary>
        /// 定时任务
        /// </summary>
        /// <param name="io">IO操作对象</param>
        /// <param name="ifOffline">离线操作</param>
        void Execute(CIO io, bool ifOffline);
    }

}
