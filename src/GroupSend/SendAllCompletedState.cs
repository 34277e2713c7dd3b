/*
 * Names the three ways a send-to-all run can end.
 */
namespace Melvito.Baihe.Jiaoyou.BLL.GroupSend
{
    public enum SendAllCompletedState
    {
        Completed,
        Cancelled,
        Failed
    }
}
