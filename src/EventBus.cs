/*
 * Sends any object to Handle<TypeName> methods on this GameObject and its children.
 */
using UnityEngine;

public class EventBus : MonoBehaviour
{
	public void Emit(object input)
	{
		// For example, a string input calls HandleString.
		var eventName = $"Handle{input.GetType().Name}";
		BroadcastMessage(eventName, input);
	}
}
