using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts as a fresh play does in Unity: the scripts' statics back at their initial
// values, an empty host, and the printed output collected.
public abstract class Play
{
	protected readonly StringWriter output = new StringWriter();

	protected Play()
	{
		foreach (Type type in typeof(checkPoint).Assembly.GetTypes())
		{
			foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				if (!field.IsLiteral)
					field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
			if (type.TypeInitializer != null)
				type.TypeInitializer.Invoke(null, null);
		}
		Host.Reset();
		Console.SetOut(output);
	}
}
