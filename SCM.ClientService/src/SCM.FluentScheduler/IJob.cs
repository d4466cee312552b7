namespace SCM.FluentScheduler
{
    /// <summary>
    /// 计划任务
    /// </summary>
    public interface IJob
    {
        void Execute();
    }
}
