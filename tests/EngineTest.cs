using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a reset engine and the project's static state of a fresh start.
/// </summary>
public abstract class EngineTest : IDisposable
{
	protected EngineTest()
	{
		Engine.Reset();
		FreshStart();
	}

	/// <summary>
	/// As a new process would: every static field of the game's own classes back to its first value.
	/// </summary>
	protected static void FreshStart()
	{
		foreach (Type type in typeof(Variables).Assembly.GetTypes().Where(t => t.Namespace == null && !t.ContainsGenericParameters))
		{
			foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
			{
				if (!field.IsLiteral && !field.IsInitOnly)
				{
					field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
				}
			}
			if (type.TypeInitializer != null)
			{
				// Reflection will not run a static constructor twice; its code pointer will.
				unsafe
				{
					((delegate*<void>)type.TypeInitializer.MethodHandle.GetFunctionPointer())();
				}
			}
		}
	}

	public void Dispose()
	{
		Engine.Reset();
	}
}
