using System.Collections.Generic;

namespace GUI.UiCore
{
	/// <summary>
	/// Параметры для создания дерева
	/// </summary>
	public class TreeCreateParameters
	{
		/// <summary>
		/// Параметры
		/// </summary>
		public readonly Dictionary<string, object> Parameters;

		/// <summary>
		/// Параметры для создания дерева
		/// </summary>
		public TreeCreateParameters() : this(new Dictionary<string, object>()) { }

		/// <summary>
		/// Параметры для создания дерева
		/// </summary>
		/// <param name="parameters"></param>
		public TreeCreateParameters(Dictionary<string, object> parameters)
		{
			// The dictionary is kept by reference, not copied, so later changes by the caller show
			// here. A null dictionary makes every lookup throw.
			Parameters = parameters;
		}

		/// <summary>
		/// Получить параметр
		/// </summary>
		/// <param name="key">ключ</param>
		/// <returns>значение</returns>
		public object GetParameter(string key)
		{
			object value;
			if(Parameters.TryGetValue(key, out value))
			return value;
			// A missing key and a key stored with a null value both return null and cannot be told
			// apart.
			return null;
		}

		/// <summary>
		/// Получить параметр
		/// </summary>
		/// <param name="key">ключ</param>
		/// <returns>значение</returns>
		public T GetParameter<T>(string key)
		{
			var value = GetParameter(key);
			// A wrong type gives default(T) instead of throwing. A stored boxed int 5 read as long
			// gives 0, and read as string gives null.
			return value == null || !(value is T) ? default(T) : (T)value;
		}

		/// <summary>
		/// Клонировать
		/// </summary>
		/// <returns>Вернет клон</returns>
		public TreeCreateParameters Clone()
		{
			// Shallow copy: reference-type values are shared with the original. The new dictionary
			// uses the default comparer, so a custom key comparer is not carried over.
			var retVal = new TreeCreateParameters();
			foreach (var parameter in Parameters)
			{
				retVal.Parameters.Add(parameter.Key, parameter.Value);
			}

			return retVal;
		}

		/// <summary>
		/// Обновить параметры
		/// </summary>
		/// <param name="parameters">параметры</param>
		/// <param name="createNew">создать новые</param>
		public void UpdateParameters(Dictionary<string, object> parameters, bool createNew)
		{
			// Existing keys are overwritten; unknown keys are added only when createNew is true
			// and are otherwise dropped. {"a":1} updated with {"a":2,"b":3} and createNew false
			// gives {"a":2}.
			foreach (var parameter in parameters)
			{
				if(Parameters.ContainsKey(parameter.Key))
				{
					Parameters[parameter.Key] = parameter.Value;
				}
				else if (createNew)
				{
					Parameters.Add(parameter.Key, parameter.Value);
				}
			}
		}
	}
}
