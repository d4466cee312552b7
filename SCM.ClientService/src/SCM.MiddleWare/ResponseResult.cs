/*
 * Generic holder for a call's typed Data plus an Args list of strings; the constructor makes Args
 * an empty list rather than null.
 */
using System.Collections.Generic;

namespace SCM.MiddleWare
{
    /// <summary>
    /// 服务调用结果:返回值及ref/out参数(JSON)
    /// </summary>
    public class ResponseResult<T>
    {
        public T Data { get; set; }

        public IList<string> Args { get; set; }

        public ResponseResult()
        {
            Args = new List<string>();
        }
    }
}
