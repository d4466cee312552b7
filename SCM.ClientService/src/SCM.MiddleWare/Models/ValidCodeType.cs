/*
 * Lists the purposes of SMS verification codes; Login is the default value, zero.
 */
namespace SCM.MiddleWare.Models
{
    /// <summary>
    /// 短信验证码类型
    /// </summary>
    public enum ValidCodeType
    {
        Login,

        Regist,

        AccountModify,

        AccountChanged
    }
}
