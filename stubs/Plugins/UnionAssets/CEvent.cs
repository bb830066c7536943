// Stands in for UnionAssets' FLE event object (UnionAssets.FLE.CEvent), the data passed to a
// DataEventHandlerFunction. Nothing in the game raises such an event, so it carries nothing.
namespace UnionAssets.FLE
{
	public class CEvent
	{
	}
}
