namespace GUI.UiCore
{
    /// <summary>
    /// Описывает узел, которому не нужны данные о состоянии для свойства NodeData
    /// <remarks>Использование зарезервировать для специальных узлов</remarks>
    /// </summary>
    public class NotDataNodeData : Client.ItemData { }
}
