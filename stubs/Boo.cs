// A plain stand-in for the Boo and UnityScript runtime that the converted scripts call, which no registry
// serves: own code, with the two calls that src/ makes.
using System;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		// Sets a property, or else a field, by name.
		public static void SetProperty(object target, string name, object value)
		{
			System.Reflection.PropertyInfo property = target.GetType().GetProperty(name);
			if (property != null) property.SetValue(target, value);
			else target.GetType().GetField(name).SetValue(target, value);
		}
	}
}

namespace UnityScript.Lang
{
	public static class UnityRuntimeServices
	{
		public static object Invoke(object target, string name, object[] args, Type scriptBaseType)
		{
			return target.GetType().GetMethod(name).Invoke(target, args);
		}
	}
}
