using System;
using System.Reflection;

public class StateMachine<T>
{
	private object _owner;
	private T _state;
	private MethodInfo _update;

	public StateMachine(object owner)
	{
		_owner = owner;
	}

	public void SetState(T state)
	{
		_state = state;
		_update = FindMethod("Update_" + state);
		MethodInfo begin = FindMethod("Begin_" + state);
		if (begin != null)
			begin.Invoke(_owner, null);
	}

	public void Update()
	{
		if (_update != null)
			_update.Invoke(_owner, null);
	}

	// Looks through the owner's class and its base classes, private methods included.
	private MethodInfo FindMethod(string name)
	{
		BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		for (Type type = _owner.GetType(); type != null; type = type.BaseType)
		{
			MethodInfo method = type.GetMethod(name, flags, null, Type.EmptyTypes, null);
			if (method != null)
				return method;
		}
		return null;
	}
}
