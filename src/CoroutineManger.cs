/// <summary>
/// 常驻对象上的协程宿主: 界面关闭后仍需继续的协程放在这里跑.
/// </summary>
public class CoroutineManger : SingletonManagerBase<CoroutineManger>
{
}
