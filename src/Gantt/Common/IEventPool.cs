/*
 * Lets a component expose its EventPool through a read-only property.
 */
namespace Core.Mes.Gantt.Common
{
	public interface IEventPool
	{
		EventPool EventPool
		{
			get;
		}
	}
}
