/*
 * Single-method contract the host uses to ask whether an update exists.
 */
namespace AutoUpdateInterface
{
    /// <summary>
    /// 宿主程序调用的更新接口
    /// </summary>
    public interface InterfaceAutoUpdateMng
    {
        bool IsUpdate();
    }
}
