/*
 * One settable static slot per type T, null until assigned; callers do their own lazy creation.
 */
namespace SCM.Core.Utility
{
    /// <summary>
    /// 单例容器
    /// </summary>
    public static class Singleton<T> where T : class
    {
        public static T Instance { get; set; }
    }
}
