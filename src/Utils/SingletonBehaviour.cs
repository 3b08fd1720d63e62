using UnityEngine;
using System;
using System.Collections.Generic;

namespace Utils
{
	/// <summary>
	/// Base of behaviours that have one registered instance per type. A subclass registers itself
	/// (usually in Awake) and removes itself in OnDestroy; GetInstance returns null while none is
	/// registered.
	/// </summary>
	public abstract class SingletonBehaviour : MonoBehaviour
	{
		private static Dictionary<Type, SingletonBehaviour> instances = new Dictionary<Type, SingletonBehaviour>();

		public static T GetInstance<T>() where T : SingletonBehaviour
		{
			SingletonBehaviour instance;
			if (instances.TryGetValue(typeof(T), out instance))
			{
				return (T)instance;
			}
			return null;
		}

		/// <summary>
		/// A later registration of the same type replaces the earlier one.
		/// </summary>
		protected void RegisterInstance()
		{
			instances[GetType()] = this;
		}

		/// <summary>
		/// Only removes the registration if it is still this object's, so an old instance being
		/// destroyed after a new one registered leaves the new one in place.
		/// </summary>
		protected void RemoveInstance()
		{
			SingletonBehaviour instance;
			if (instances.TryGetValue(GetType(), out instance) && ReferenceEquals(instance, this))
			{
				instances.Remove(GetType());
			}
		}
	}
}
