using System;
using System.Collections.Generic;

using GARVOLIX_VSS.Utils.Generics;

using GUI.Client;
using GUI.Client.Commands;

namespace GUI.UiCore
{
    /// <summary>
    ///     Сервис регистра для команд работы с деревом. Регистрация выполняется в следующей последовательности.
    ///     1) SomeCommand, который должен наследоваться от <see cref="Command"/> и реализует предопродительные действия
    ///     2) SomeCommandHandler, который должен реализовывать ICommandHandler и определять условия вызова действий на SomeCommand
    ///     3) SomeObject, который должна реализовывать NodeDataBase и который содержит данные ассоциированные с конкретным узлом дерева
    /// </summary>
    /// <remarks>
    /// Реализация через GenericComplexHolder отставлена как пример трехуровневой обобщенной коллекции
    /// </remarks>
    public class  TreeNodeCommandHolder : GenericComplexHolder<Type, Type, Type>
    {
        /// <summary>
        /// Single shared registry, since the constructor is private.
        /// </summary>
        public static TreeNodeCommandHolder Instance = new TreeNodeCommandHolder();

        TreeNodeCommandHolder()
            : base(true)
        {
        }


        private readonly Dictionary<Type, String> _names = new Dictionary<Type, String>();


        /// <summary>
        /// Each node type can be registered only once, because its command text is stored per node
        /// type.
        /// </summary>
        public void RegisterCommand(string text, Type node, Type command, Type handler)
        {
            if (node == null ||
                command == null ||
                handler == null)
                throw new ArgumentException();

            // IsSubclassOf is false for a type itself, so NodeDataBase and Command themselves are
            // rejected.
            if (!node.IsSubclassOf(typeof (NodeDataBase)))
                throw new ArgumentException("TreeNodeCommandHolder Add NodeDataBase");

            if (!command.IsSubclassOf(typeof (Command)))
                throw new ArgumentException("TreeNodeCommandHolder Add command");

            if (!handler.ImplementsInterface(typeof (ICommandHandler)))
                throw new ArgumentException("TreeNodeCommandHolder Add handler");

            // Dictionary.Add throws on a repeated node type before SetValue runs, so a rejected
            // call never reaches SetValue.
            _names.Add(node, text);

            SetValue(node, command, handler);
        }


        public List<ICommandBase> GetCommands(ItemData data)
        {
            var result = new List<ICommandBase>();

            if (data == null)
                return result;

            var dic = GetValue(data.GetType());

            if (dic == null)
                return result;

            foreach (var item in dic)
            {

                // Command and handler types need public parameterless constructors. Every call
                // creates new instances, each with a new Id.
                var command = (ICommandBase) Activator.CreateInstance(item.Key);

                // The icon is left empty and the text is the one registered for this exact runtime
                // type.
                command.SetData("", _names[data.GetType()], (ICommandHandler) Activator.CreateInstance(item.Value), data);

                result.Add(command);
            }

            return result;
        }


        public void Clear()
        {
            _collection.Clear();
            _names.Clear();
        }
    }
}
