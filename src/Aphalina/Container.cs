/*
 * Type-keyed registry of single instances. Resolve returns the instance stored under typeof(T), or
 * default, which is null for reference types, when nothing is stored.
 */
using System;
using System.Collections.Generic;

namespace Aphalina
{
	public interface IContainer
	{
		T Resolve<T>();
	}

	public class Container : IContainer
	{
		readonly Dictionary<Type, object> instances = new Dictionary<Type, object>();

		public T RegisterInstance<T>(Type type, T instance)
		{
			// A later registration for the same type replaces the earlier one.
			instances[type] = instance;
			return instance;
		}

		public T Resolve<T>()
		{
			return instances.TryGetValue(typeof(T), out object instance) ? (T)instance : default(T);
		}
	}
}
