using System;
using System.Collections.Generic;

namespace GUI.UiCore
{
	/// <summary>
	/// Результат обновления узла
	/// </summary>
	public class GetNodeResult
	{
		/// <summary>
		/// Only Succeeded carries a Node; Remove and NotSupported always leave Node null, so check
		/// Type before reading Node.
		/// </summary>
		public enum Result
		{
			Succeeded,
			Remove,
			NotSupported
		}

		/// <summary>
		/// Результат обновления узла
		/// </summary>
		public readonly Result Type;

		/// <summary>
		/// Новый узел
		/// </summary>
		public readonly NodeViewData Node;

		/// <summary>
		/// Результат обновления узла
		/// </summary>
		private GetNodeResult(Result type)
		{
			Type = type;
		}

		/// <summary>
		/// Результат обновления узла
		/// </summary>
		/// <param name="node">новый узел</param>
		public GetNodeResult(NodeViewData node)
		{
			// A null node is accepted and still reported as Succeeded.
			Node = node;
			Type = Result.Succeeded;
		}

		/// <summary>
		/// Результат обновления узла
		/// </summary>
		/// <returns>Remove</returns>
		public static GetNodeResult CreateRemove()
		{
            return new GetNodeResult(Result.Remove);
		}

		/// <summary>
		/// Результат обновления узла
		/// </summary>
		/// <returns>NotSupported</returns>
		public static GetNodeResult CreateNotSupported()
		{
			return new GetNodeResult(Result.NotSupported);
		}
	}
}
