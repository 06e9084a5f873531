namespace GUI.Client
{
    /// <summary>
    /// Стартер-хелпер, вызывается при старте модуля
    /// </summary>
    public interface IStarterHelper
    {
        /// <summary>
        /// Запуск модуля
        /// </summary>
        void Start();
    }
}
