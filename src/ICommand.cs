/// <summary>
/// An auction action that Invoker runs.
/// </summary>
public interface ICommand
{
	void Execute();
}
