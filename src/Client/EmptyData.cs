namespace GUI.Client
{
    /// <summary>
    ///     Пустышка для корневого элемента дерева (конкретный смысл определяется поставщиком).
    /// </summary>
    public class EmptyData : ItemData
    {
        EmptyData()
        {
        }


        /// <summary>
        /// The only instance, since the constructor is private.
        /// </summary>
        public static readonly EmptyData Value = new EmptyData();
    }
}
