/// <summary>
/// 命令基类.
/// </summary>
public class Command
{
}
