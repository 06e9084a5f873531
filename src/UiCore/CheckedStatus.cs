namespace GUI.UiCore
{
	/// <summary>
	/// состояние чекбокса
	/// </summary>
	public enum CheckedStatus
	{
		/// <summary>
		/// Не отмечен
		/// </summary>
		Unchecked = 1,

		/// <summary>
		/// отмечен
		/// </summary>
		Checked = 0
	}
}
