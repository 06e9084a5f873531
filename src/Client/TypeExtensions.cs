/*
 * Reflection helpers that test a type's interfaces or base-class chain, comparing generic types by
 * their open definitions so that typeof(IList<>) matches a type implementing IList<int>.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Reflection;

namespace GUI.Client
{
	public static class TypeExtensions
	{
		public static bool ImplementsInterface(this Type typeToTest, Type interfaceType)
		{
			// Generic interfaces are reduced to their definitions, so passing a closed type such
			// as IList<int> never matches; pass IList<> instead.
			return typeToTest.GetInterfaces().Any(x =>
																						x.IsGenericType
																						? x.GetGenericTypeDefinition() == interfaceType
																						: x == interfaceType);
		}

		public static bool IsDerivedFromGenericType(this Type typeToTest, Type genericType)
		{
			if (typeToTest == typeof(Object)) return false;

			var baseType = typeToTest.BaseType;
			if (baseType == null) return false;
			baseType = baseType.IsGenericType ? baseType.GetGenericTypeDefinition() : baseType;
			if (baseType == genericType)
				return true;

			// Recurses up from the reduced base type; the checks above stop it at object or at a
			// null BaseType, as interfaces have.
			return IsDerivedFromGenericType(baseType, genericType);
		}
	}
}
